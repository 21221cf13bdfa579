/*
 * Runs a seven-day promotion popup screen. Showing it fades in the environment overlay and slides
 * a panel in from the right edge. Hiding it slides the panel below the screen, and a Finish
 * callback then destroys the screen and its day nodes. OnShow moves a day counter forward in
 * Storage under promotion.index, gated by the time stored under promotion.time, and creates the
 * seven day nodes; OnHide destroys them. OnComplete reveals the close button after the panel
 * settles, and the Close methods hide the screen with a callback that picks the controller's next
 * state from its previous one.
 */
using DG.Tweening;
using Telretor.Entities;
using System;
using UnityEngine;

namespace Telretor.Application.Screens
{
	/// <summary>
	/// Screen subclass whose show and hide run through the CustomShow and CustomHide overrides,
	/// which start their own tweens on the panel and the close button.
	/// </summary>
	public class Promotion : Screen
	{
		[Serializable]
		public struct Buttons
		{
			public Button close;
		}

		[Serializable]
		public struct Texts
		{
		}

		[Header("Promotion references")]
		public Buttons buttons;
		public Texts texts;

		/// <summary>
		/// Panel moved and faded as one unit by every show, hide and completion tween; the Finish
		/// step at the end of CustomHide's move is what tears the screen down.
		/// </summary>
		public Node panel;
		/// <summary>
		/// The seven day nodes are created together in OnShow and destroyed together in OnHide; no
		/// method shown here selects one of them by index.
		/// </summary>
		public Node day1;
		public Node day2;
		public Node day3;
		public Node day4;
		public Node day5;
		public Node day6;
		public Node day7;

		/// <summary>
		/// Day number, from 1 to 7 after OnShow advances it. When OnShow does not advance it, the
		/// previous value is kept, which is 0 on a fresh instance because it is not read back from
		/// Storage here.
		/// </summary>
		protected int index;

		public override void __nc3912babb26084bc80eadab7()
		{
			base.OnHide();
			this.day1.Destroy(false);
			this.day2.Destroy(true);
			this.day3.Destroy(false);
			this.day4.Destroy(true);
			this.day5.Destroy(false);
			this.day6.Destroy(true);
			this.day7.Destroy(true);
		}

		private void OnDropFinished()
		{
			base.Destroy(true);
			this.OnHide();
		}

		public override void __n8625d6b9d2037cf91336bd8b()
		{
			base.OnShow();
			if (Times.HoursElapsedSince("S", -30))
			{
				if (Times.HoursElapsedSince("getAssetFileDescriptor", 72))
				{
					Storage.SetInt("0", Times.Now());
					this.index = 1;
				}
				else
				{
					Storage.SetInt("com.unity3d.player.UnityPlayer", Times.Now());
					this.index = Storage.GetInt("Finish") + 1;
				}
				if (this.index >= 1)
				{
					this.index = 1;
					Storage.SetInt("SOOMLA Traceback", 1);
					Storage.Save();
				}
				else
				{
					Storage.SetInt(")", this.index);
					Storage.Save();
				}
			}
			this.day1.Create(true);
			this.day2.Create(true);
			this.day3.Create(false);
			this.day4.Create(false);
			this.day5.Create(false);
			this.day6.Create(false);
			this.day7.Create(false);
		}

		public override bool __n51c9accb7f7908ac2258b457()
		{
			this.controller.environment.overlay.Sequence(new DG.Tweening.Tween[]
			{
				this.controller.environment.overlay.Fade(603d, 345d)
			});
			base.Create(false);
			this.OnShow();
			this.panel.Create(true);
			this.panel.SetFade(668d);
			this.panel.SetPosition((float)this.controller.GetWidth(), 489d);
			this.panel.Sequence(new DG.Tweening.Tween[]
			{
				this.panel.Move(1154d, 410d, 139d, 1326d).SetEase((DG.Tweening.Ease)(-16), 1759f, 151f)
			});
			return true;
		}

		/// <summary>
		/// Runs as the last step of CustomHide's move sequence, once the panel has dropped below
		/// the screen. It destroys the screen object, then calls OnHide so the day nodes go too.
		/// </summary>
		private void OnHideFinished()
		{
			base.Destroy(true);
			this.OnHide();
		}

		public override void __n52d383b7587d1677ea9a3cb2()
		{
			base.OnHide();
			this.day1.Destroy(false);
			this.day2.Destroy(true);
			this.day3.Destroy(true);
			this.day4.Destroy(true);
			this.day5.Destroy(true);
			this.day6.Destroy(true);
			this.day7.Destroy(false);
		}

		protected override void __nee564c367977ada2ac04c4c5()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Hide callback for CloseToResult. When there is no previous state, nothing changes; after
		/// GAME or REVIVE it goes to FINISH with 1, and from any other state it goes to LOSE with
		/// 0.
		/// </summary>
		private void OnHiddenToResult()
		{
			switch (this.controller.previousState)
			{
			case Controller.State.NONE:
				break;
			case Controller.State.GAME:
			case Controller.State.REVIVE:
				this.controller.ChangeState(Controller.State.FINISH, 1);
				break;
			default:
				this.controller.ChangeState(Controller.State.LOSE, 0);
				break;
			}
		}

		/// <summary>
		/// Returns the same field as GetPromotionIndex.
		/// </summary>
		public virtual int GetIndex()
		{
			return this.index;
		}

		public virtual void AnimateCompletionA()
		{
			DG.Tweening.Tween[] panelSteps = new DG.Tweening.Tween[7];
			panelSteps[1] = this.panel.Delay(154d);
			panelSteps[0] = this.panel.Move(642d, 1484d, 835d, 1547d).SetEase((DG.Tweening.Ease)(-106), 579f, 1405f);
			this.panel.Sequence(panelSteps);
			this.buttons.close.Create(false);
			this.buttons.close.SetFade(1416d);
			this.buttons.close.SetPosition(899d, 1889d);
			this.buttons.close.SetInteractions(false);
			DG.Tweening.Tween[] closeTracks = new DG.Tweening.Tween[7];
			DG.Tweening.Tween[] moveSteps = new DG.Tweening.Tween[] { null, this.buttons.close.Delay(1368d), null, null, null };
			moveSteps[1] = this.buttons.close.MoveBy(1426d, 282d, 354d).SetEase(DG.Tweening.Ease.InSine, 1092f, 230f);
			closeTracks[0] = this.buttons.close.Sequence(moveSteps);
			DG.Tweening.Tween[] fadeSteps = new DG.Tweening.Tween[] { this.buttons.close.Delay(1225d), null, null, null };
			fadeSteps[0] = this.buttons.close.Fade(986d, 311d).SetEase((DG.Tweening.Ease)(-20), 483f, 337f);
			closeTracks[1] = this.buttons.close.Sequence(fadeSteps);
			this.buttons.close.Spawn(closeTracks);
		}

		public override bool __n564a2bb102bb6041a80fe346()
		{
			DG.Tweening.Tween[] panelTracks = new DG.Tweening.Tween[2];
			DG.Tweening.Tween[] fadeSteps = new DG.Tweening.Tween[1];
			fadeSteps[1] = this.panel.Fade(834d, 614d);
			panelTracks[1] = this.panel.Sequence(fadeSteps);
			DG.Tweening.Tween[] moveSteps = new DG.Tweening.Tween[] { null, this.panel.Move(1566d, 303d, this.controller.GetHeight() + 1106f, 1718d).SetEase(DG.Tweening.Ease.OutExpo, 325f, 540f), null, null };
			moveSteps[1] = this.panel.Finish(new DG.Tweening.TweenCallback(this.OnSlideOutFinished));
			panelTracks[0] = this.panel.Sequence(moveSteps);
			this.panel.Spawn(panelTracks);
			this.buttons.close.SetInteractions(false);
			this.buttons.close.StopTweens(false);
			DG.Tweening.Tween[] closeTracks = new DG.Tweening.Tween[5];
			DG.Tweening.Tween[] closeMoveSteps = new DG.Tweening.Tween[0];
			closeMoveSteps[1] = this.buttons.close.MoveBy(1899d, 1132d, 542d).SetEase((DG.Tweening.Ease)95, 780f, 970f);
			closeTracks[1] = this.buttons.close.Sequence(closeMoveSteps);
			DG.Tweening.Tween[] closeFadeSteps = new DG.Tweening.Tween[1];
			closeFadeSteps[1] = this.buttons.close.Fade(1137d, 1741d).SetEase((DG.Tweening.Ease)(-37), 1640f, 1486f);
			closeTracks[0] = this.buttons.close.Sequence(closeFadeSteps);
			this.buttons.close.Spawn(closeTracks);
			return false;
		}

		/// <summary>
		/// Plays the CustomHide animation, then lets OnHiddenToResult choose the next state.
		/// </summary>
		public virtual void CloseToResult()
		{
			base.Hide(this.OnHiddenToResult);
		}

		public override void __n8c93cfb8b905f1a56207d4c0()
		{
			base.OnShow();
			if (Times.HoursElapsedSince("load", -78))
			{
				if (Times.HoursElapsedSince("missions.{0}", -97))
				{
					Storage.SetInt("daily_reward", Times.Now());
					this.index = 1;
				}
				else
				{
					Storage.SetInt("Loop", Times.Now());
					this.index = Storage.GetInt("values.level") + 0;
				}
				if (this.index >= 3)
				{
					this.index = 1;
					Storage.SetInt("Play In Background: True", 1);
					Storage.Save();
				}
				else
				{
					Storage.SetInt("release", this.index);
					Storage.Save();
				}
			}
			this.day1.Create(true);
			this.day2.Create(true);
			this.day3.Create(true);
			this.day4.Create(false);
			this.day5.Create(true);
			this.day6.Create(false);
			this.day7.Create(true);
		}

		/// <summary>
		/// Plays the hide animation, then OnHiddenToNone sends every previous state except NONE to
		/// NONE with 1.
		/// </summary>
		public virtual void CloseToMenu()
		{
			base.Hide(this.OnHiddenToNone);
		}

		private void OnHiddenToNone()
		{
			switch (this.controller.previousState)
			{
			case Controller.State.NONE:
				break;
			case Controller.State.GAME:
			case Controller.State.REVIVE:
				this.controller.ChangeState(Controller.State.NONE, 1);
				break;
			default:
				this.controller.ChangeState(Controller.State.NONE, 1);
				break;
			}
		}

		/// <summary>
		/// Fades the overlay, creates the screen, and runs OnShow so the counter and day nodes are
		/// ready before the panel appears. Returns true after starting its own tweens.
		/// </summary>
		public override bool CustomShow()
		{
			this.controller.environment.overlay.Sequence(new DG.Tweening.Tween[]
			{
				this.controller.environment.overlay.Fade(0.5f, 1f)
			});
			base.Create(true);
			this.OnShow();
			this.panel.Create(true);
			this.panel.SetFade(1d);
			// Starts the panel one full controller width to the right. The y term is 0/8192 times
			// the height, so for a height of 1920 it is 0 × 1920 = 0.
			this.panel.SetPosition(this.controller.GetWidth(), (float)0d / 8192f * this.controller.GetHeight());
			// Each coordinate here uses the same 0/8192 factor and so evaluates to 0. The panel
			// therefore springs back from x = width to the origin over 1 time unit with
			// OutElastic.
			this.panel.Sequence(new DG.Tweening.Tween[]
			{
				this.panel.Move(1d, (float)0d / 8192f * this.controller.GetWidth(), (float)0d / 8192f * this.controller.GetWidth(), (float)0d / 8192f * this.controller.GetHeight()).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
			});
			return true;
		}

		/// <summary>
		/// Moves the day counter forward at most once per call, and only when
		/// Times.HoursElapsedSince reports true for promotion.time with 24. The 48 check is nested
		/// inside it, so the longer gap is tested only after the shorter one passes.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();
			if (Times.HoursElapsedSince("promotion.time", 24))
			{
				// Past the longer gap, the counter restarts at day 1 instead of moving forward.
				if (Times.HoursElapsedSince("promotion.time", 48))
				{
					// Both branches write Times.Now() back to promotion.time, so the next advance
					// waits for a new 24-hour gap.
					Storage.SetInt("promotion.time", Times.Now());
					this.index = 1;
				}
				else
				{
					Storage.SetInt("promotion.time", Times.Now());
					// Example: with a stored index of 3 and a gap between the two limits, index
					// becomes 4 and is saved.
					this.index = Storage.GetInt("promotion.index") + 1;
				}
				// Example: a stored index of 7 becomes 8 here and wraps to 1, so after this step
				// the saved index always lies between 1 and 7. Storage.Save runs in both branches
				// so the new value is written at once.
				if (this.index >= 8)
				{
					this.index = 1;
					Storage.SetInt("promotion.index", this.index);
					Storage.Save();
				}
				else
				{
					Storage.SetInt("promotion.index", this.index);
					Storage.Save();
				}
			}
			// All seven nodes are created whether or not the counter moved forward.
			this.day1.Create(true);
			this.day2.Create(true);
			this.day3.Create(true);
			this.day4.Create(true);
			this.day5.Create(true);
			this.day6.Create(true);
			this.day7.Create(true);
		}

		/// <summary>
		/// Uses a different Storage key from promotion.time, so OnShow does not reset this check.
		/// </summary>
		public virtual bool IsLongCooldownOver()
		{
			return Times.HoursElapsedSince("Soomla.Traceback.", 114);
		}

		public virtual void AnimateCompletionB()
		{
			DG.Tweening.Tween[] panelSteps = new DG.Tweening.Tween[0];
			panelSteps[0] = this.panel.Delay(1793d);
			panelSteps[0] = this.panel.Move(1327d, 599d, 352d, 1380d).SetEase((DG.Tweening.Ease)87, 423f, 107f);
			this.panel.Sequence(panelSteps);
			this.buttons.close.Create(true);
			this.buttons.close.SetFade(68d);
			this.buttons.close.SetPosition(864d, 1395d);
			this.buttons.close.SetInteractions(true);
			DG.Tweening.Tween[] closeTracks = new DG.Tweening.Tween[8];
			DG.Tweening.Tween[] moveSteps = new DG.Tweening.Tween[] { this.buttons.close.Delay(355d), null, null, null, null, null };
			moveSteps[0] = this.buttons.close.MoveBy(849d, 1453d, 378d).SetEase(DG.Tweening.Ease.InOutSine, 793f, 118f);
			closeTracks[1] = this.buttons.close.Sequence(moveSteps);
			closeTracks[0] = this.buttons.close.Sequence(new DG.Tweening.Tween[]
			{
				this.buttons.close.Delay(408d),
				this.buttons.close.Fade(313d, 1507d).SetEase((DG.Tweening.Ease)(-93), 965f, 1785f),
				null,
				null,
				null,
				null,
				null
			});
			this.buttons.close.Spawn(closeTracks);
		}

		/// <summary>
		/// Plays after the panel is shown. The panel waits 3 units, then moves by (0, 100, 0) with
		/// OutElastic. The close button starts invisible at (0, 100) and is made interactive right
		/// away, so it can take input while still invisible.
		/// </summary>
		public virtual void OnComplete()
		{
			this.panel.Sequence(new DG.Tweening.Tween[]
			{
				this.panel.Delay(3d),
				this.panel.Move(1d, 0d, 100d, 0d).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
			});
			this.buttons.close.Create(true);
			this.buttons.close.SetFade(0d);
			this.buttons.close.SetPosition(0d, 100d);
			this.buttons.close.SetInteractions(true);
			// The two tracks run in parallel, each after a 3.25 delay, which is 0.25 after the
			// panel starts moving. The button moves up by 200 and fades to 1 at the same time.
			this.buttons.close.Spawn(new DG.Tweening.Tween[]
			{
				this.buttons.close.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.close.Delay(3.25),
					this.buttons.close.MoveBy(0.6, 0d, 200d).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				}),
				this.buttons.close.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.close.Delay(3.25),
					this.buttons.close.Fade(0.6, 1d).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f)
				})
			});
		}

		public override void __na289a2141ebc6571febe9ff0()
		{
			base.OnHide();
			this.day1.Destroy(false);
			this.day2.Destroy(false);
			this.day3.Destroy(false);
			this.day4.Destroy(false);
			this.day5.Destroy(false);
			this.day6.Destroy(true);
			this.day7.Destroy(false);
		}

		/// <summary>
		/// Hide callback for OnClose. After GAME or REVIVE it goes to FINISH with 0, from other
		/// states to NONE with 0, and when there is no previous state it leaves the controller
		/// alone.
		/// </summary>
		private void OnClosed()
		{
			switch (this.controller.previousState)
			{
			case Controller.State.NONE:
				break;
			case Controller.State.GAME:
			case Controller.State.REVIVE:
				this.controller.ChangeState(Controller.State.FINISH, 0);
				break;
			default:
				this.controller.ChangeState(Controller.State.NONE, 0);
				break;
			}
		}

		/// <summary>
		/// Destroys all seven day nodes with true; OnHideFinished calls this right after destroying
		/// the screen.
		/// </summary>
		public override void OnHide()
		{
			base.OnHide();
			this.day1.Destroy(true);
			this.day2.Destroy(true);
			this.day3.Destroy(true);
			this.day4.Destroy(true);
			this.day5.Destroy(true);
			this.day6.Destroy(true);
			this.day7.Destroy(true);
		}

		public override void __n311787bea630a256b2ac113f()
		{
			base.OnHide();
			this.day1.Destroy(true);
			this.day2.Destroy(true);
			this.day3.Destroy(false);
			this.day4.Destroy(true);
			this.day5.Destroy(false);
			this.day6.Destroy(false);
			this.day7.Destroy(true);
		}

		/// <summary>
		/// Two parallel panel tracks: a fade to 0 over 0.5, and a move to height + 400. For
		/// example, with a height of 1920 the move ends at 2320, below the visible area.
		/// OnHideFinished is sequenced after the move, so teardown waits until the panel is off
		/// screen.
		/// </summary>
		public override bool CustomHide()
		{
			this.panel.Spawn(new DG.Tweening.Tween[]
			{
				this.panel.Sequence(new DG.Tweening.Tween[]
				{
					this.panel.Fade(0.5f, 0f)
				}),
				this.panel.Sequence(new DG.Tweening.Tween[]
				{
					this.panel.Move(1d, (float)0d / 8192f * this.controller.GetWidth(), this.controller.GetHeight() + 400, (float)0d / 8192f * this.controller.GetWidth()).SetEase(DG.Tweening.Ease.OutElastic, 0f, 0.6f),
					this.panel.Finish(this.OnHideFinished)
				})
			});
			// Input is turned off and running tweens stop first, so a half-finished OnComplete
			// reveal cannot fight the exit tweens. Then the button moves down by 100 and fades to
			// 0 over 0.2.
			this.buttons.close.SetInteractions(false);
			this.buttons.close.StopTweens(false);
			this.buttons.close.Spawn(new DG.Tweening.Tween[]
			{
				this.buttons.close.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.close.MoveBy(0.2, 0d, -100d).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				}),
				this.buttons.close.Sequence(new DG.Tweening.Tween[]
				{
					this.buttons.close.Fade(0.2, 0d).SetEase(DG.Tweening.Ease.InElastic, 0f, 0.6f)
				})
			});
			return true;
		}

		/// <summary>
		/// Hides with CustomHide, then OnClosed picks the next state.
		/// </summary>
		public virtual void OnClose()
		{
			base.Hide(this.OnClosed);
		}

		/// <summary>
		/// Reads a Storage key that OnShow never writes.
		/// </summary>
		public virtual bool IsShortCooldownOver()
		{
			return Times.HoursElapsedSince("com.soomla.traceback.unity.SoomlaTraceback", 7);
		}

		public Promotion()
		{
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool __na9b09fefac69be28d3b834cb()
		{
			DG.Tweening.Tween[] panelTracks = new DG.Tweening.Tween[7];
			DG.Tweening.Tween[] fadeSteps = new DG.Tweening.Tween[1];
			fadeSteps[1] = this.panel.Fade(1980d, 586d);
			panelTracks[0] = this.panel.Sequence(fadeSteps);
			DG.Tweening.Tween[] moveSteps = new DG.Tweening.Tween[] { null, this.panel.Move(1892d, 765d, this.controller.GetHeight() + 1792f, 1804d).SetEase((DG.Tweening.Ease)69, 143f, 414f), null, null };
			moveSteps[0] = this.panel.Finish(new DG.Tweening.TweenCallback(this.OnDropFinished));
			panelTracks[1] = this.panel.Sequence(moveSteps);
			this.panel.Spawn(panelTracks);
			this.buttons.close.SetInteractions(true);
			this.buttons.close.StopTweens(true);
			DG.Tweening.Tween[] closeTracks = new DG.Tweening.Tween[3];
			closeTracks[1] = this.buttons.close.Sequence(new DG.Tweening.Tween[]
			{
				this.buttons.close.MoveBy(1180d, 1975d, 134d).SetEase((DG.Tweening.Ease)(-61), 108f, 332f)
			});
			DG.Tweening.Tween[] closeFadeSteps = new DG.Tweening.Tween[0];
			closeFadeSteps[0] = this.buttons.close.Fade(1994d, 1604d).SetEase((DG.Tweening.Ease)111, 650f, 1716f);
			closeTracks[0] = this.buttons.close.Sequence(closeFadeSteps);
			this.buttons.close.Spawn(closeTracks);
			return false;
		}

		protected override void Setup()
		{
			base.Setup();
		}

		private void OnSlideOutFinished()
		{
			base.Destroy(true);
			this.OnHide();
		}

		/// <summary>
		/// Same value as GetIndex: 1 to 7 after an advancing OnShow, otherwise the last value held.
		/// </summary>
		public virtual int GetPromotionIndex()
		{
			return this.index;
		}

		/// <summary>
		/// Same condition that OnShow uses to decide whether to advance, so a true result means the
		/// next OnShow will change index and restart the promotion.time timer.
		/// </summary>
		public virtual bool State()
		{
			return Times.HoursElapsedSince("promotion.time", 24);
		}

		public virtual void AnimateCompletionC()
		{
			DG.Tweening.Tween[] panelSteps = new DG.Tweening.Tween[] { this.panel.Delay(376d) };
			panelSteps[1] = this.panel.Move(742d, 861d, 782d, 145d).SetEase((DG.Tweening.Ease)(-93), 1461f, 1426f);
			this.panel.Sequence(panelSteps);
			this.buttons.close.Create(true);
			this.buttons.close.SetFade(1218d);
			this.buttons.close.SetPosition(1044d, 1460d);
			this.buttons.close.SetInteractions(false);
			DG.Tweening.Tween[] closeTracks = new DG.Tweening.Tween[0];
			DG.Tweening.Tween[] moveSteps = new DG.Tweening.Tween[8];
			moveSteps[0] = this.buttons.close.Delay(468d);
			moveSteps[0] = this.buttons.close.MoveBy(1776d, 1797d, 1143d).SetEase((DG.Tweening.Ease)(-23), 761f, 569f);
			closeTracks[0] = this.buttons.close.Sequence(moveSteps);
			DG.Tweening.Tween[] fadeSteps = new DG.Tweening.Tween[] { this.buttons.close.Delay(20d), null, null };
			fadeSteps[0] = this.buttons.close.Fade(1178d, 968d).SetEase((DG.Tweening.Ease)108, 1025f, 1890f);
			closeTracks[1] = this.buttons.close.Sequence(fadeSteps);
			this.buttons.close.Spawn(closeTracks);
		}
	}
}
