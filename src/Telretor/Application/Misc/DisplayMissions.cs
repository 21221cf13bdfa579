/*
 * Shows the current mission's description, title and progress node in a panel. After a finished
 * game, if the mission has more than 4 attempts, the panel grows and a skip button appears.
 * Pressing skip shows an interstitial ad, with the process popup up while the ad loads. A
 * successful ad shrinks the button, collapses the panel, skips the mission and rebuilds the panel.
 * A failed ad shakes the button in place.
 */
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
		public Buttons buttons;
		public Texts texts;
		[Header("DisplayMissions references")]
		public Node progress;
		/// <summary>
		/// The mission is skipped between Destroy and Create, so anything the rebuilt panel reads
		/// from the mission controller refers to the next mission. The panel then plays a 0.6 s
		/// elastic move to y -60.
		/// </summary>
		private void RecreateWithNextMission()
		{
			base.Destroy(true);
			controller.controllers.mission.SkipMission();
			base.Create(true);
			base.Spawn(new DG.Tweening.Tween[]
			{
				base.Sequence(new DG.Tweening.Tween[]
				{
					Tweener_Move.Move(this, 0.6, 0.0, -60.0, 0.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				})
			});
		}
		/// <summary>
		/// Does nothing; it serves as a placeholder Finish step in the delayed sequence built in
		/// Setup.
		/// </summary>
		private static void EmptyCallback()
		{
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
			this.progress.Destroy(true);
			// The skip button is null-checked here but progress is not.
			if (this.buttons.skip != null)
			{
				this.buttons.skip.Destroy(true);
			}
		}
		public virtual void OnSkip()
		{
			// OnAdResult receives whether the ad succeeded, and OnAdLoading toggles the process
			// popup while it loads.
			Ad.Show(Ad.Type.INTERSTITIAL, this.OnAdResult, this.OnAdLoading);
		}
		/// <summary>
		/// Resizes the panel back to 1000 by 550 and moves it to y -550, then calls
		/// RecreateWithNextMission from the sequence's Finish step.
		/// </summary>
		private void CollapseAndSkip()
		{
			this.buttons.skip.Destroy(true);
			base.Sequence(new DG.Tweening.Tween[]
			{
				Tweener_Size.Size(this, 0.6, 1000.0, 550.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
				Tweener_Move.Move(this, 0.6, 0.0, -550.0, 0.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
				Tweener_Misc.Finish(this, this.RecreateWithNextMission)
			});
		}
		private void OnAdLoading(bool loading)
		{
			if (loading)
			{
				controller.popups.process.Show(null);
			}
			else
			{
				controller.popups.process.Hide(null);
			}
		}
		private void ShowSkipButton()
		{
			this.buttons.skip.Create(true);
			Node_Color.SetFade(this.buttons.skip, 0.0);
			Node_Scale.SetScale(this.buttons.skip, 0.0);
			// The button starts fully faded, at zero scale and at (0, -160). Two parallel
			// sequences then scale and fade it to 1 over 0.6 s after a 0.2 s delay.
			Node_Position.SetPosition(this.buttons.skip, 0.0, -160.0);
			this.buttons.skip.SetInteractions(true);
			this.buttons.skip.Spawn(new DG.Tweening.Tween[]
			{
				this.buttons.skip.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.skip.Delay(0.2),
					Tweener_Scale.Scale(this.buttons.skip, 0.6, 1.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				}),
				this.buttons.skip.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.skip.Delay(0.2),
					Tweener_Color.Fade(this.buttons.skip, 0.6, 1.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				})
			});
		}
		private void OnAdResult(bool result)
		{
			if (result)
			{
				// Interaction is disabled and running tweens are stopped first, so a second tap or
				// an unfinished shake cannot interfere. The button then waits 0.5 s, shrinks to 0
				// in 0.2 s and calls CollapseAndSkip.
				this.buttons.skip.SetInteractions(false);
				this.buttons.skip.StopTweens(false);
				this.buttons.skip.Spawn(new DG.Tweening.Tween[]
				{
					this.buttons.skip.Sequence(new DG.Tweening.Tween[]
					{
						this.buttons.skip.Delay(0.5),
						Tweener_Scale.Scale(this.buttons.skip, 0.2, 0.0).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f),
						Tweener_Misc.Finish(this.buttons.skip, this.CollapseAndSkip)
					})
				});
			}
			else
			{
				// The offsets +10, -20, +20 and -10 sum to 0, so the shake ends at the button's
				// starting x.
				this.buttons.skip.Sequence(new DG.Tweening.Tween[]
				{
					Tweener_Move.MoveBy(this.buttons.skip, 0.1, 10.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.buttons.skip, 0.1, -20.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.buttons.skip, 0.1, 20.0, 0.0).SetEase(DG.Tweening.Ease.InSine),
					Tweener_Move.MoveBy(this.buttons.skip, 0.1, -10.0, 0.0).SetEase(DG.Tweening.Ease.InSine)
				});
			}
		}
		protected override void Setup()
		{
			base.Setup();
			// The panel starts at width 0 and height 550.
			Node_Size.SetSize(this, 0.0, 550.0);
			this.progress.Create(true);
			this.texts.description.SetText(controller.controllers.mission.GetCurrentMissionDescription());
			this.texts.title.SetData(new int[]
			{
				controller.controllers.mission.GetCurrentMissionIndex(),
				100
			});
			switch (controller.state)
			{
			// In every state except FINISH the panel stays as set up, with no skip button.
			case Controller.State.NONE:
			case Controller.State.GAME:
			case Controller.State.MORE:
			case Controller.State.WHEEL:
			case Controller.State.REVIVE:
			case Controller.State.PAUSE:
			case Controller.State.LOSE:
				break;
			case Controller.State.FINISH:
				// Only attempts above 4 widen the panel from 550 to 650 high and reveal the skip
				// button; fewer attempts keep the plain panel.
				if (controller.controllers.mission.GetCurrentMission().values.attempts > 4)
				{
					// Waits 1 s, grows the panel to 1000 by 650 over 0.6 s, then shows the skip
					// button.
					base.Spawn(new DG.Tweening.Tween[]
					{
						base.Sequence(new DG.Tweening.Tween[]
						{
							Tweener_Delay.Delay(this, 1.0),
							Tweener_Misc.Finish(this, DisplayMissions.EmptyCallback),
							Tweener_Size.Size(this, 0.6, 1000.0, 650.0).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
							Tweener_Misc.Finish(this, this.ShowSkipButton)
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
