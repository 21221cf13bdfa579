using Telretor.Entities;
using Telretor.Screens;
using Telretor.Audio;
using DG.Tweening;
using System;
using Telretor.Base;
using Telretor.Platform;
using Text = Telretor.Entities.Text;

namespace Telretor.Application.Screens
{
	public class Revive : Screen
	{
		#region #declaration#
		[System.Serializable]
		public struct Buttons
		{
			public Button action;
			public Button close;
		}

		[System.Serializable]
		public struct Texts
		{
			public Text score;
			public Text decoration;
		}

		[System.Serializable]
		public struct Audio
		{
			public UnityEngine.AudioSource revive;
		}
		#endregion

        [UnityEngine.Header("Revive references")]
        public Buttons bll;

        public Texts blm;

        public Node bln;

        public Node blo;

        public Node blp;

        [UnityEngine.Header("Revive audio references")]
        public Audio blq;

        #region #creator#
		public virtual void OnAction()
		{
			// Stopping the countdown first keeps its Finish from calling OnClose while the video
			// is showing.
			blp.StopTweens(false);

			//SHOW AD REWARDED
			Ad.rewardType = RewardType.Revive;
			Ad.Show(Ad.Type.INCENTIVIZED, OnRewardedComplete, OnAdLoading);
		}

		/// <summary>
		/// A failed or skipped video ends the round the same way as Close.
		/// </summary>
		private void OnRewardedComplete(bool result)
		{
			if(result)
			{
				//continue
				bmo.il.so.Create(true);

				// Stopping running curtain tweens keeps an earlier fade from fighting this one.
				bmo.il.so.StopTweens(false);

				// The curtain reaches full opacity before Hide runs, so the screen change happens
				// behind it.
				bmo.il.so.Sequence(
				bmo.il.so.Fade(0.2, 1),
				bmo.il.so.Finish(() => Hide(ResumeGame)));
			}
			else
			{
				OnClose();
			}
		}

		private void OnAdLoading(bool loading)
		{
			if (loading)
			{
				bmo.ip.process.Show(null);
			}
			else
			{
				bmo.ip.process.Hide(null);
				// Close becomes usable again once loading ends, even if its own 2 s unlock has not
				// run yet.
				bll.close.SetInteractions(true);
			}
		}

		public virtual void OnClose()
		{
			bmo.il.so.Create(true);

			bmo.il.so.StopTweens(false);

			bmo.il.so.Sequence(
			bmo.il.so.Fade(0.2, 1),
			bmo.il.so.Finish(() => Hide(FinishGame)));
		}

		private void ResumeGame()
		{
			// The curtain fades back to 0 and is destroyed only after that fade, uncovering the
			// resumed game.
			bmo.il.so.Sequence(
			bmo.il.so.Fade(0.2, 0),
			bmo.il.so.Finish(() => bmo.il.so.Destroy(true)));

			// The game is marked started before the state changes back to GAME.
			bmo.ij.ld = true;

			bmo.ChangeState(Controller.e.GAME, 0);

			bmo.il.sn.StopTweens(false);

			// Undoes the 0.8 dim applied in CustomShow.
			bmo.il.sn.Sequence(bmo.il.sn.Fade(0.2, 0));
		}

		private void FinishGame()
		{
			bmo.il.so.Sequence(
			bmo.il.so.Fade(0.2, 0),
			bmo.il.so.Finish(() => bmo.il.so.Destroy(true)));

			// Cleared before the game logic is destroyed and the FINISH state is entered.
			bmo.ij.ld = false;

			bmo.ig.songs.ResetTimeSong();

			//deactive game logic
			bmo.ih.Destroy(true);

			//change state finish
			bmo.ChangeState(Controller.e.FINISH, 0);
		}

        public override bool CustomShow()
        {
            // Dims the background to 0.8 behind the screen.
            bmo.il.sn.Sequence(bmo.il.sn.Fade(0.25, 0.8));

            Create(true);

            OnShow();

            //SOUND PLAY
            Sound.Play(blq.revive, -1, -1);

            blm.score.Create(true);

            blm.score.SetData(new int[] { bmo.ij.lb.lp.lk });

            blm.score.SetFade(1);

            blm.score.SetPosition(0, -300);

            // The score starts at y = -300 and moves by -100, ending at -400.
            blm.score.Spawn(blm.score.Sequence(blm.score.Delay(0), blm.score.MoveBy(0.6, 0, -100).SetEase(Ease.OutElastic, 0f, 0.6f)));

            blm.decoration.Create(true);

            blm.decoration.SetFade(1);

            blm.decoration.SetScale(0);

            blm.decoration.Spawn(blm.decoration.Sequence(blm.decoration.Delay(0.7), blm.decoration.Scale(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            bln.Create(true);

            bln.SetFade(0);

            bln.SetPosition(0, -700);

            // Ends at y = -600 (-700 + 100).
            bln.Spawn(bln.Sequence(bln.Delay(0.5), bln.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0f, 0.6f)), bln.Sequence(bln.Delay(0.5), bln.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            bll.action.Create(true);

            bll.action.SetFade(0);

            bll.action.SetPosition(0, 350);

            bll.action.SetInteractions(true);

            // Ends at y = 550 (350 + 200).
            bll.action.Spawn(bll.action.Sequence(bll.action.Delay(0.5), bll.action.MoveBy(0.3, 0, 200).SetEase(Ease.OutElastic, 0f, 0.6f)), bll.action.Sequence(bll.action.Delay(0.5), bll.action.Fade(0.3, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            bll.close.Create(true);

            bll.close.SetFade(0);

            bll.close.SetPosition(0, 400);

            bll.close.SetInteractions(false);

            // Close stays disabled until its 2 s delay and 0.6 s fade finish, so it cannot be hit
            // before it is visible.
            bll.close.Spawn(bll.close.Sequence(bll.close.Delay(2), bll.close.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f), bll.close.Finish(() => { bll.close.SetInteractions(true); })));

            blo.Create(true);

            blo.SetFade(0);

            blo.SetRotation(0);

            // Rotates 10 degrees per second with no end; only StopTweens in CustomHide stops it.
            blo.Spawn(blo.Sequence(blo.Delay(0.5), blo.Fade(0.6, 0.3).SetEase(Ease.OutElastic, 0f, 0.6f)), blo.Sequence(blo.RotateBy(1, 0, 0, 10), blo.Loops(LoopType.Incremental)));

            blp.Create(true);

            blp.SetFade(0);

            blp.SetProgress(1);

            // The countdown runs from 1 to 0 over 4 seconds once the 0.6 s fade-in ends; if it
            // completes, the round ends exactly as if Close were pressed.
            blp.Spawn(blp.Sequence(blp.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f), blp.Progress(4, 0), blp.Finish(OnClose)));

            return true;
        }

        public override void OnShow()
        {
            base.OnShow();
        }
		#endregion

		#region #hider#
        public override bool CustomHide()
        {
            blm.decoration.StopTweens(false);

            blm.decoration.Sequence(blm.decoration.Fade(0.2, 0));

            blo.StopTweens(false);

            blo.Sequence(blo.Fade(0.2, 0));

            blp.StopTweens(false);

            blp.Sequence(blp.Fade(0.2, 0));

            bll.close.SetInteractions(false);

            bll.close.StopTweens(false);

            bll.close.Spawn(bll.close.Sequence(bll.close.Delay(0), bll.close.MoveBy(0.2, 0, -100).SetEase(Ease.InElastic, 0f, 0.6f)), bll.close.Sequence(bll.close.Delay(0), bll.close.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));

            bll.action.SetInteractions(false);

            bll.action.StopTweens(false);

            bll.action.Spawn(bll.action.Sequence(bll.action.Delay(0.1), bll.action.MoveBy(0.2, 0, -100).SetEase(Ease.InElastic, 0f, 0.6f)), bll.action.Sequence(bll.action.Delay(0.1), bll.action.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));

            //EFFECT
            Sound.Stop(blq.revive);

            // The 0.3 s wait covers the longest hide tween (action: 0.1 s delay plus 0.2 s), so
            // nodes are destroyed only after they fade out.
            this.Sequence(this.Delay(0.3), this.Finish(() =>
            {
                Destroy(true);

                OnHide();
            }));

            return true;
        }

        public override void OnHide()
        {
            base.OnHide();

            bln.Destroy(true);

            bll.action.Destroy(true);

            bll.close.Destroy(true);
        }
        #endregion
	}
}
