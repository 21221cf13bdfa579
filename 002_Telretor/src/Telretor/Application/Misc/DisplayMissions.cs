using DG.Tweening;
using Telretor.Application.Popups;
using Telretor.Application.Entities;
using Telretor.Platform;
using Telretor.Base;
using Telretor.Entities;
using Telretor;
using System;
using UnityEngine;

namespace Telretor.Application.Misc
{
	public class DisplayMissions : Entity
	{
		[Serializable]
		public struct Buttons
		{
			public Telretor.Entities.Button skip;
		}

		[Serializable]
		public struct Texts
		{
			public Telretor.Entities.Text title;
			public Telretor.Entities.Text description;
		}

		[Header("DisplayMissions references")]
		public Buttons yk;
		public Texts yl;
		[Header("DisplayMissions references")]
		public Node ym;
		private void RecreateWithNextMission()
		{
			// The mission must be skipped between Destroy and Create so the rebuilt panel reads
			// the next mission's index and description.
			base.Destroy(true);
			qk.ig.mission.SkipMission();
			base.Create(true);
			base.Spawn(new DG.Tweening.Tween[]
			{
				base.Sequence(new DG.Tweening.Tween[]
				{
					Tweener_Move.Move(this, 0.6, 0.0, -60.0, 0.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				})
			});
		}
		private static void EmptyCallback()
		{
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.ym.Destroy(true);
			// The skip button may be unassigned, so it is destroyed only when set.
			bool flag = this.yk.skip != null;
			if (flag)
			{
				this.yk.skip.Destroy(true);
			}
		}
		public virtual void OnSkip()
		{
			global::Telretor.Platform.Ad.Show(global::Telretor.Platform.Ad.Type.INTERSTITIAL, new Action<bool>(this.OnAdResult), new Action<bool>(this.OnAdLoading));
		}
		private void CollapseAndSkip()
		{
			// The button is removed before the panel collapses back to 550, matching its height
			// without the button.
			this.yk.skip.Destroy(true);
			base.Sequence(new DG.Tweening.Tween[]
			{
				Tweener_Size.Size(this, 0.6, 1000.0, 550.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
				Tweener_Move.Move(this, 0.6, 0.0, -550.0, 0.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
				Tweener_Misc.Finish(this, new DG.Tweening.TweenCallback(this.RecreateWithNextMission))
			});
		}
		private void OnAdLoading(bool b)
		{
			if (b)
			{
				// True shows the loading indicator while the ad loads; false hides it.
				qk.ip.process.Show(null);
			}
			else
			{
				qk.ip.process.Hide(null);
			}
		}
		private void ShowSkipButton()
		{
			this.yk.skip.Create(true);
			Node_Color.SetFade(this.yk.skip, 0.0);
			Node_Scale.SetScale(this.yk.skip, 0.0);
			// The button starts invisible at scale 0, 160 below centre, then scales and fades in
			// after 0.2 seconds.
			Node_Position.SetPosition(this.yk.skip, 0.0, -160.0);
			this.yk.skip.SetInteractions(true);
			this.yk.skip.Spawn(new DG.Tweening.Tween[]
			{
				this.yk.skip.Sequence(new DG.Tweening.Tween[]
				{
					this.yk.skip.Delay(0.2),
					Tweener_Scale.Scale(this.yk.skip, 0.6, 1.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				}),
				this.yk.skip.Sequence(new DG.Tweening.Tween[]
				{
					this.yk.skip.Delay(0.2),
					Tweener_Color.Fade(this.yk.skip, 0.6, 1.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				})
			});
		}
		private void OnAdResult(bool b)
		{
			if (b)
			{
				// Interactions go off first so a second tap cannot start another ad while the
				// button shrinks away.
				this.yk.skip.SetInteractions(false);
				// Earlier spawn tweens are stopped so they cannot fight the shrink to scale 0.
				this.yk.skip.StopTweens(false);
				this.yk.skip.Spawn(new DG.Tweening.Tween[]
				{
					this.yk.skip.Sequence(new DG.Tweening.Tween[]
					{
						this.yk.skip.Delay(0.5),
						Tweener_Scale.Scale(this.yk.skip, 0.2, 0.0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f),
						Tweener_Misc.Finish(this.yk.skip, new DG.Tweening.TweenCallback(this.CollapseAndSkip))
					})
				});
			}
			else
			{
				// A failed or declined ad only shakes the button by 10, -20, 20, -10, which sums
				// to zero and leaves it where it started.
				this.yk.skip.Sequence(new DG.Tweening.Tween[]
				{
					Tweener_Move.MoveBy(this.yk.skip, 0.1, 10.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.yk.skip, 0.1, -20.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.yk.skip, 0.1, 20.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.yk.skip, 0.1, -10.0, 0.0).SetEase(DG.Tweening.Ease.InSine)
				});
			}
		}
		protected override void __n7d6209bf69cac27641d58d59()
		{
			base.__n7d6209bf69cac27641d58d59();
			Node_Size.SetSize(this, 0.0, 550.0);
			this.ym.Create(true);
			this.yl.description.SetText(qk.ig.mission.GetCurrentMissionDescription());
			this.yl.title.SetData(new int[]
			{
				qk.ig.mission.GetCurrentMissionIndex(),
				100
			});
			Controller.e e = qk.ir;
			switch (e)
			{
			case Controller.e.NONE:
			case Controller.e.GAME:
			case Controller.e.MORE:
			case Controller.e.WHEEL:
			case Controller.e.REVIVE:
			case Controller.e.PAUSE:
			case Controller.e.LOSE:
				break;
			case Controller.e.FINISH:
				// Only attempts above 4 widen the panel from 550 to 650 high and reveal the skip
				// button; fewer attempts keep the plain panel.
				bool flag = qk.ig.mission.GetCurrentMission().values.attempts > 4;
				if (flag)
				{
					base.Spawn(new DG.Tweening.Tween[]
					{
						base.Sequence(new DG.Tweening.Tween[]
						{
							Tweener_Delay.Delay(this, 1.0),
							Tweener_Misc.Finish(this, new DG.Tweening.TweenCallback(DisplayMissions.EmptyCallback)),
							Tweener_Size.Size(this, 0.6, 1000.0, 650.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
							Tweener_Misc.Finish(this, new DG.Tweening.TweenCallback(this.ShowSkipButton))
						})
					});
				}
				break;
			default:
				return;
			}
		}
	}
}
