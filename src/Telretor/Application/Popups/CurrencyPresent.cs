/*
 * Runs a popup that awards 50 currency with an animated present, coin, shine and particle burst.
 * Callers pick a Types value through Show or one of the On…Close methods, which store it in type
 * before calling base.Show. CustomShow reads type to decide whether action and close buttons
 * appear (FIRST) or the popup closes itself after two seconds (SECOND). The coin's entrance
 * sequence calls SpawnParticles, which credits and saves the 50 currency, once per run of
 * CustomShow. A successful incentivized ad from OnAction or OnActionPositive tears the popup down
 * and reopens it as SECOND, which awards another 50; CustomHide animates everything out and ends
 * in OnHideComplete.
 */
namespace Telretor.Application.Popups
{
	using Telretor.Entities;
	using Telretor.Platform;
	using UnityEngine;
	using Ease = DG.Tweening.Ease;
	using LoopType = DG.Tweening.LoopType;
	using Tween = DG.Tweening.Tween;
	using TweenSettingsExtensions = DG.Tweening.TweenSettingsExtensions;

	public partial class CurrencyPresent : Telretor.Application.Popups.Popup
	{
		/// <summary>
		/// Header only labels this group of references in the Unity inspector.
		/// </summary>
		[Header("CurrencyPresent references")]
		public Buttons buttons;
		public Texts texts;
		public Node coin;
		public Node blackZone;
		public Node shine;
		public Node present;
		[Header("CurrencyPresent audio references")]
		public Audio audios;
		/// <summary>
		/// Written by every entry point before base.Show and read by CustomShow's switch; NONE
		/// matches no case, so neither buttons nor the automatic hide are set up.
		/// </summary>
		protected Types type;

		public override void AlwaysPerform() 
		{
			base.OnHide();
			this.buttons.action.Destroy(true);
			this.buttons.close.Destroy(false);
		}

		/// <summary>
		/// Finish callback of the SECOND-type timer in CustomShow, closing the popup two seconds
		/// after it opens without any tap.
		/// </summary>
		private void HideDelayed()
		{
			base.Hide(null);
		}

		public virtual void OnActionClose()
		{
			base.Hide(() => { });
		}

		public override void OnShow()
		{
			base.OnShow();
		}

		/// <summary>
		/// Starts an incentivized ad; OnRewarded receives whether it paid out and OnPositiveProcess
		/// toggles the process popup while the ad is busy.
		/// </summary>
		public virtual void OnActionPositive()
		{
			Ad.Show(Ad.Type.INCENTIVIZED, this.OnRewarded, this.OnPositiveProcess);
		}

		public virtual void OnActionMainBtn()
		{
			base.Hide(() => { });
		}

		private void OnRewarded(bool isSuccess)
		{
			// Only a successful reward acts; on failure the popup stays open as it was.
			if (isSuccess)
			{
				// Destroying and running OnHide first removes the FIRST-type buttons, then
				// reopening as SECOND replays the animation without buttons and credits another 50
				// through SpawnParticles.
				base.Destroy(true);
				this.OnHide();
				this.Show(Types.SECOND);
			}
		}

		public virtual void Show(Types type)
		{
			this.type = type;
			base.Show(null);
		}

		private void SpawnParticles()
		{
			for (int i = 0; i < 50; i++)
			{
				Particle particle = new Particle();
				particle.node = this.controller.elements.particlePool.Create();
				Node_Misc.SetParent(particle.node, this.blackZone, false);
				Node_Color.SetFade(particle.node, 1.0);
				Node_Scale.SetScale(particle.node, 0.0);
				Node_Rotation.SetRotation(particle.node, 0.0, 0.0, 0.0);
				Node_Position.SetPosition(particle.node, Math.Random(-400.0, 400.0), Math.Random(-600.0, 600.0), 0.0);
				particle.node.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(particle.node, 0.0, 0.1),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(particle.node, 0.6, 1.0), Ease.OutElastic, 3f, 0f),
					Tweener_Delay.Delay(particle.node, 0.0, 0.2),
					Tweener_Misc.Finish(particle.node, particle.OnComplete)
				});
			}
			this.controller.counter.OnCurrency(50);
			this.controller.counter.Save();
			Telretor.Audio.Sound.Play(this.audios.action, -1.0, -1.0);
		}

		public override void HideAnimation()
		{
			base.OnHide();
			this.buttons.action.Destroy(false);
			this.buttons.close.Destroy(false);
		}

		protected override void DestroyWindow()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Like Show, stores type so CustomShow can branch on it, then opens the popup; the other
		/// On…Close variants below do the same.
		/// </summary>
		public virtual void OnClose(Types type)
		{
			this.type = type;
			base.Show(null);
		}

		/// <summary>
		/// isActive is true while the ad is running, showing the shared process popup, and false
		/// hides it again.
		/// </summary>
		private void OnPositiveProcess(bool isActive)
		{
			if (isActive)
			{
				this.controller.popups.process.Show(null);
			}
			else
			{
				this.controller.popups.process.Hide(null);
			}
		}

		/// <summary>
		/// Runs when the 0.5 s exit timer from CustomHide ends, destroying the popup and then its
		/// buttons through OnHide.
		/// </summary>
		private void OnHideComplete()
		{
			base.Destroy(true);
			this.OnHide();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}

		public override bool CustomHide()
		{
			// blackZone waits 0.3 s, then fades for 0.2 s, finishing at 0.5 s, the longest exit
			// animation, which is why the final timer below waits 0.5 s before OnHideComplete.
			this.blackZone.Sequence(new Tween[]
			{
				Tweener_Delay.Delay(this.blackZone, 0.3),
				TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.blackZone, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
			});
			// StopTweens before each exit sequence halts entrance tweens still running, including
			// shine's endless rotation, so they do not fight the fade-out.
			this.shine.StopTweens(false);
			this.shine.Sequence(new Tween[]
			{
				TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.shine, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
			});
			this.present.StopTweens(false);
			this.present.Spawn(new Tween[]
			{
				this.present.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.present, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.present, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				}),
				this.present.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.present, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(this.present, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				})
			});
			this.coin.StopTweens(false);
			this.coin.Spawn(new Tween[]
			{
				this.coin.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.coin, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.coin, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				}),
				this.coin.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.coin, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(this.coin, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				})
			});
			// Buttons lose interaction first, so a tap during their 0.2 s fade and 100-unit slide
			// down cannot trigger an action on a closing popup.
			this.buttons.close.SetInteractions(false);
			this.buttons.close.StopTweens(false);
			this.buttons.close.Spawn(new Tween[]
			{
				this.buttons.close.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.close, 0.0),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(this.buttons.close, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f)
				}),
				this.buttons.close.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.close, 0.0),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.buttons.close, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				})
			});
			this.buttons.action.SetInteractions(false);
			this.buttons.action.StopTweens(false);
			this.buttons.action.Spawn(new Tween[]
			{
				this.buttons.action.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.action, 0.1),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(this.buttons.action, 0.2, 0.0, -100.0), Ease.InElastic, 0f, 0.6f)
				}),
				this.buttons.action.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.action, 0.1),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.buttons.action, 0.2, 0.0), Ease.InElastic, 0f, 0.6f)
				})
			});
			this.Sequence(new Tween[]
			{
				Tweener_Delay.Delay(this, 0.5),
				Tweener_Misc.Finish(this, this.OnHideComplete)
			});
			return true;
		}

		/// <summary>
		/// Destroys both buttons with true; used by OnHideComplete and by OnRewarded before the
		/// SECOND reshow.
		/// </summary>
		public override void OnHide()
		{
			base.OnHide();
			this.buttons.action.Destroy(true);
			this.buttons.close.Destroy(true);
		}

		private void EnableClose()
		{
			this.buttons.close.SetInteractions(true);
		}

		public virtual void OnX2Close(Types type)
		{
			this.type = type;
			base.Show(null);
		}

		public virtual void OnX2Complete()
		{
			base.Hide(() => { });
		}

		public override void HideAnimationAndDestroy()
		{
			base.OnHide();
			this.buttons.action.Destroy(true);
			this.buttons.close.Destroy(false);
		}

		public override bool CustomShow()
		{
			base.Create(true);
			this.OnShow();
			// blackZone starts white and, after 0.05 s, shifts over 0.3 s to the colour (0.12,
			// 0.12, 0.12, 1.0).
			this.blackZone.Create(true);
			Node_Color.SetColor(this.blackZone, 1.0, 1.0, 1.0, 1.0);
			this.blackZone.Sequence(new Tween[]
			{
				Tweener_Delay.Delay(this.blackZone, 0.05),
				Tweener_Color.Color(this.blackZone, 0.3, 0.12, 0.12, 0.12, 1.0)
			});
			// The shown amount matches the 50 credited in SpawnParticles.
			this.texts.currency.SetData(new int[] { 50 });
			this.coin.Create(true);
			Node_Color.SetFade(this.coin, 0.0);
			Node_Scale.SetScale(this.coin, 0.0);
			// The coin grows and fades in after 0.5 s; the Finish step sits between delay and
			// scale, so SpawnParticles fires as the coin starts growing, not after it lands.
			this.coin.Spawn(new Tween[]
			{
				this.coin.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.coin, 0.5),
					Tweener_Misc.Finish(this.coin, this.SpawnParticles),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(this.coin, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
				}),
				this.coin.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.coin, 0.5),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.coin, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
				})
			});
			// Shine fades only to 0.4, staying translucent; its third sequence rotates it by 10 on
			// the last axis per second and loops with LoopType.Incremental, so each pass continues
			// from the last angle until CustomHide stops it.
			this.shine.Create(true);
			Node_Color.SetFade(this.shine, 0.0);
			Node_Scale.SetScale(this.shine, 0.0);
			Node_Rotation.SetRotation(this.shine, 0.0);
			this.shine.Spawn(new Tween[]
			{
				this.shine.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.shine, 0.3),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.shine, 0.6, 0.4), Ease.OutElastic, 0f, 0.6f)
				}),
				this.shine.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.shine, 0.3),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(this.shine, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
				}),
				this.shine.Sequence(new Tween[]
				{
					Tweener_Rotate.RotateBy(this.shine, 1.0, 0.0, 0.0, 10.0),
					Tweener_Misc.Loops(this.shine, LoopType.Incremental)
				})
			});
			// The present enters first, at 0.2 s, ahead of the shine at 0.3 s and the coin at 0.5
			// s.
			this.present.Create(true);
			Node_Color.SetFade(this.present, 0.0);
			Node_Scale.SetScale(this.present, 0.0);
			this.present.Spawn(new Tween[]
			{
				this.present.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.present, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Scale.Scale(this.present, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
				}),
				this.present.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.present, 0.2),
					TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.present, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
				})
			});
			switch (this.type)
			{
				case Types.FIRST:
					// Action starts at y 250 and, after a 1.5 s delay, slides up 200 to end at y
					// 450; it is interactive from the start although still invisible until its
					// fade runs.
					this.buttons.action.Create(true);
					Node_Color.SetFade(this.buttons.action, 0.0);
					Node_Scale.SetScale(this.buttons.action, 1.0);
					Node_Position.SetPosition(this.buttons.action, 0.0, 250.0);
					this.buttons.action.SetInteractions(true);
					this.buttons.action.Spawn(new Tween[]
					{
						this.buttons.action.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.buttons.action, 1.5),
							TweenSettingsExtensions.SetEase<Tween>(Tweener_Move.MoveBy(this.buttons.action, 0.6, 0.0, 200.0), Ease.OutElastic, 0f, 0.6f)
						}),
						this.buttons.action.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.buttons.action, 1.5),
							TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.buttons.action, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f)
						})
					});
					this.buttons.close.Create(true);
					Node_Color.SetFade(this.buttons.close, 0.0);
					Node_Scale.SetScale(this.buttons.close, 1.0);
					Node_Position.SetPosition(this.buttons.close, 0.0, 300.0);
					// Close stays non-interactive until EnableClose runs at the end of its
					// sequence, after a 2.0 s delay plus a 0.6 s fade, so it cannot be tapped
					// before it is visible.
					this.buttons.close.SetInteractions(false);
					this.buttons.close.Spawn(new Tween[]
					{
						this.buttons.close.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.buttons.close, 2.0),
							TweenSettingsExtensions.SetEase<Tween>(Tweener_Color.Fade(this.buttons.close, 0.6, 1.0), Ease.OutElastic, 0f, 0.6f),
							Tweener_Misc.Finish(this.buttons.close, this.EnableClose)
						})
					});
					break;

				case Types.SECOND:
					// SECOND creates no buttons; the popup closes itself through HideDelayed two
					// seconds in.
					this.Sequence(new Tween[]
					{
						Tweener_Delay.Delay(this, 2.0),
						Tweener_Misc.Finish(this, this.HideDelayed)
					});
					break;
			}
			return true;
		}

		public virtual void OnPresentClose(Types type)
		{
			this.type = type;
			base.Show(null);
		}

		public virtual void OnPresentX2Close(Types type)
		{
			this.type = type;
			base.Show(null);
		}

		public virtual void OnAction()
		{
			Ad.Show(Ad.Type.INCENTIVIZED, this.OnRewarded, this.OnProcess);
		}

		public virtual void OnClose()
		{
			base.Hide(() => { });
		}

		private void OnProcess(bool isActive)
		{
			if (isActive)
			{
				this.controller.popups.process.Show(null);
			}
			else
			{
				this.controller.popups.process.Hide(null);
			}
		}

		public override void AlwaysShow()
		{
			base.OnShow();
		}

		protected override void Instance()
		{
			base.Instance();
			// Picks a present sprite named "present." plus the value Math.Random(1, 6) returns,
			// once per instance rather than once per showing.
			Node_Misc.SetSprite(this.present, string.Format("present.{0}", Math.Random(1, 6)));
		}

		private sealed partial class Particle
		{
			/// <summary>
			/// Pooled node for one burst particle, set up and animated in SpawnParticles.
			/// </summary>
			internal Node node;
		}

		/// <summary>
		/// FIRST shows action and close buttons, SECOND closes itself after two seconds, NONE shows
		/// only the shared animation.
		/// </summary>
		public enum Types
		{
			NONE = 0,
			FIRST = 1,
			SECOND = 2
		}

		/// <summary>
		/// Serializable so Unity shows these grouped fields in the inspector and fills them from
		/// the scene.
		/// </summary>
		[System.Serializable]
		public struct Audio
		{
			public AudioSource action;
		}

		[System.Serializable]
		public struct Buttons
		{
			public Button action;
			public Button close;
		}

		[System.Serializable]
		public struct Texts
		{
			public Text currency;
		}
	}
}
