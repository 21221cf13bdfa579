/*
 * Shows a revive offer after a run ends, with the score, a decoration, the bln node, rotating
 * rays, two buttons and a countdown, and then either resumes play or finishes the game. The action
 * button stops the countdown and asks for a rewarded ad. A granted reward passes ResumeGame to
 * Hide. A refused reward, the close button or the countdown running out all go through OnClose,
 * which passes FinishGame instead. Both paths fade the curtain fully in before hiding, and the
 * callbacks fade it back out and destroy it. CustomHide animates the elements out and, after 0.3
 * seconds, destroys the screen and calls OnHide.
 */
using Telretor.Entities;
using Telretor.Audio;
using DG.Tweening;
using System;
using Telretor.Platform;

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
        public Buttons buttons;

        public Texts texts;

        public Node bln;

        public Node rays;

        public Node countdown;

        [UnityEngine.Header("Revive audio references")]
        public Audio sounds;

        #region #creator#
		public virtual void OnAction()
		{
			// The countdown's sequence ends by calling OnClose, so its tweens are stopped first to
			// keep the run from finishing while the ad is on screen.
			countdown.StopTweens(false);

			//SHOW AD REWARDED
			Ad.rewardType = RewardType.Revive;
			Ad.Show(Ad.Type.INCENTIVIZED, OnRewardedComplete, OnAdLoading);
		}

		/// <summary>
		/// Only a true result revives. A false result takes the same route as the close button.
		/// </summary>
		private void OnRewardedComplete(bool result)
		{
			if(result)
			{
				//continue
				controller.environment.curtain.Create(true);

				// Stopping leftover tweens on the freshly created curtain lets this fade to 1 over
				// 0.2 seconds run alone, so Hide only happens once the screen is covered.
				controller.environment.curtain.StopTweens(false);

				controller.environment.curtain.Sequence(
				controller.environment.curtain.Fade(0.2, 1),
				controller.environment.curtain.Finish(() => Hide(ResumeGame)));
			}
			else
			{
				OnClose();
			}
		}

		/// <summary>
		/// While the ad loads, the process popup is shown. When loading ends, the close button is
		/// enabled even if its own 2-second fade-in has not finished yet.
		/// </summary>
		private void OnAdLoading(bool loading)
		{
			if (loading)
			{
				controller.popups.process.Show(null);
			}
			else
			{
				controller.popups.process.Hide(null);
				buttons.close.SetInteractions(true);
			}
		}

		/// <summary>
		/// Besides the close button, this is reached from the countdown's Finish and from a refused
		/// reward.
		/// </summary>
		public virtual void OnClose()
		{
			controller.environment.curtain.Create(true);

			controller.environment.curtain.StopTweens(false);

			controller.environment.curtain.Sequence(
			controller.environment.curtain.Fade(0.2, 1),
			controller.environment.curtain.Finish(() => Hide(FinishGame)));
		}

		/// <summary>
		/// Runs as the Hide callback behind an opaque curtain. It fades the curtain out and
		/// destroys it, restarts the counter, switches to GAME, and fades out the overlay that
		/// CustomShow raised to 0.8.
		/// </summary>
		private void ResumeGame()
		{
			controller.environment.curtain.Sequence(
			controller.environment.curtain.Fade(0.2, 0),
			controller.environment.curtain.Finish(() => controller.environment.curtain.Destroy(true)));

			controller.counter.started = true;

			controller.ChangeState(Controller.State.GAME, 0);

			controller.environment.overlay.StopTweens(false);

			controller.environment.overlay.Sequence(controller.environment.overlay.Fade(0.2, 0));
		}

		/// <summary>
		/// The counter is stopped, the song time is reset and the character is destroyed before the
		/// state changes to FINISH.
		/// </summary>
		private void FinishGame()
		{
			controller.environment.curtain.Sequence(
			controller.environment.curtain.Fade(0.2, 0),
			controller.environment.curtain.Finish(() => controller.environment.curtain.Destroy(true)));

			controller.counter.started = false;

			controller.controllers.songs.ResetTimeSong();

			//deactive game logic
			controller.character.Destroy(true);

			//change state finish
			controller.ChangeState(Controller.State.FINISH, 0);
		}

        /// <summary>
        /// Timeline from the call: the score drops from y -300 to -400 over 0.6 s, bln and the
        /// action button enter at 0.5 s, and the decoration scales in at 0.7 s. The close button
        /// fades in from 2 s and becomes clickable only at 2.6 s. The countdown fades in for 0.6 s
        /// and then drains progress from 1 to 0 over 4 s, calling OnClose at about 4.6 s.
        /// </summary>
        public override bool CustomShow()
        {
            controller.environment.overlay.Sequence(controller.environment.overlay.Fade(0.25, 0.8));

            Create(true);

            OnShow();

            //SOUND PLAY
            Sound.Play(sounds.revive, -1, -1);

            texts.score.Create(true);

            // The current score is passed as a one-element array.
            texts.score.SetData(new int[] { controller.counter.data.score.current });

            texts.score.SetFade(1);

            texts.score.SetPosition(0, -300);

            texts.score.Spawn(texts.score.Sequence(texts.score.Delay(0), texts.score.MoveBy(0.6, 0, -100).SetEase(Ease.OutElastic, 0f, 0.6f)));

            texts.decoration.Create(true);

            texts.decoration.SetFade(1);

            texts.decoration.SetScale(0);

            texts.decoration.Spawn(texts.decoration.Sequence(texts.decoration.Delay(0.7), texts.decoration.Scale(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            bln.Create(true);

            bln.SetFade(0);

            bln.SetPosition(0, -700);

            bln.Spawn(bln.Sequence(bln.Delay(0.5), bln.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0f, 0.6f)), bln.Sequence(bln.Delay(0.5), bln.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            buttons.action.Create(true);

            buttons.action.SetFade(0);

            buttons.action.SetPosition(0, 350);

            buttons.action.SetInteractions(true);

            buttons.action.Spawn(buttons.action.Sequence(buttons.action.Delay(0.5), buttons.action.MoveBy(0.3, 0, 200).SetEase(Ease.OutElastic, 0f, 0.6f)), buttons.action.Sequence(buttons.action.Delay(0.5), buttons.action.Fade(0.3, 1).SetEase(Ease.OutElastic, 0f, 0.6f)));

            buttons.close.Create(true);

            buttons.close.SetFade(0);

            buttons.close.SetPosition(0, 400);

            buttons.close.SetInteractions(false);

            buttons.close.Spawn(buttons.close.Sequence(buttons.close.Delay(2), buttons.close.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f), buttons.close.Finish(() => { buttons.close.SetInteractions(true); })));

            rays.Create(true);

            rays.SetFade(0);

            rays.SetRotation(0);

            // The second sequence adds 10 degrees of rotation each second and loops without end
            // until CustomHide stops the rays' tweens.
            rays.Spawn(rays.Sequence(rays.Delay(0.5), rays.Fade(0.6, 0.3).SetEase(Ease.OutElastic, 0f, 0.6f)), rays.Sequence(rays.RotateBy(1, 0, 0, 10), rays.Loops(LoopType.Incremental)));

            countdown.Create(true);

            countdown.SetFade(0);

            countdown.SetProgress(1);

            countdown.Spawn(countdown.Sequence(countdown.Fade(0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f), countdown.Progress(4, 0), countdown.Finish(OnClose)));

            return true;
        }

        public override void OnShow()
        {
            base.OnShow();
        }
		#endregion

		#region #hider#
        /// <summary>
        /// Both buttons lose interaction before their exit tweens, so neither can be pressed again
        /// while leaving. The action button waits 0.1 s and then takes 0.2 s, ending at 0.3 s,
        /// which matches the delay before Destroy.
        /// </summary>
        public override bool CustomHide()
        {
            texts.decoration.StopTweens(false);

            texts.decoration.Sequence(texts.decoration.Fade(0.2, 0));

            rays.StopTweens(false);

            rays.Sequence(rays.Fade(0.2, 0));

            countdown.StopTweens(false);

            countdown.Sequence(countdown.Fade(0.2, 0));

            buttons.close.SetInteractions(false);

            buttons.close.StopTweens(false);

            buttons.close.Spawn(buttons.close.Sequence(buttons.close.Delay(0), buttons.close.MoveBy(0.2, 0, -100).SetEase(Ease.InElastic, 0f, 0.6f)), buttons.close.Sequence(buttons.close.Delay(0), buttons.close.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));

            buttons.action.SetInteractions(false);

            buttons.action.StopTweens(false);

            buttons.action.Spawn(buttons.action.Sequence(buttons.action.Delay(0.1), buttons.action.MoveBy(0.2, 0, -100).SetEase(Ease.InElastic, 0f, 0.6f)), buttons.action.Sequence(buttons.action.Delay(0.1), buttons.action.Fade(0.2, 0).SetEase(Ease.InElastic, 0f, 0.6f)));

            //EFFECT
            Sound.Stop(sounds.revive);

            // The 0.3 s delay lets every exit fade finish before the screen is destroyed and
            // OnHide runs.
            this.Sequence(this.Delay(0.3), this.Finish(() =>
            {
                Destroy(true);

                OnHide();
            }));

            return true;
        }

        /// <summary>
        /// Destroys bln and both buttons after the base handling.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();

            bln.Destroy(true);

            buttons.action.Destroy(true);

            buttons.close.Destroy(true);
        }
        #endregion
	}
}
