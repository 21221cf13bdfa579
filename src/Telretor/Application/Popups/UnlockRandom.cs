/*
 * Shows a reward popup for a store item of type ball, skin or song, and animates it in and out.
 * Show and ShowUnselected get an index from the store's GetRandomIndex and change that item's
 * state. When their flag is set, they also take the item's price off the counter and save, then
 * store the hide callback, show the popup and play a sound. CustomShow builds the intro from the
 * stored itemType and itemIndex, and the close button only takes input after 1 s. The hide entry
 * points all call base.Hide with the stored callback, and CustomHide plays the exit tweens and
 * then, after 0.5 s, calls OnHidden to destroy the popup and run OnHide.
 */
namespace Telretor.Application.Popups
{
	using DG.Tweening;
	using Telretor.Application.Misc;
	using Telretor.Audio;
	using Telretor.Entities;
	using System;
	using UnityEngine;

	public class UnlockRandom : Popup
	{
		[Header("UnlockRandom references")]
		public Buttons buttons;

		public Texts texts;

		[Header("UnlockRandom references")]
		public Node overlay;

		public Node rays;

		public Node ball;

		public Node[] platforms;

		public Node song;

		[Header("UnlockIndex audio references")]
		public Audio sounds;

		/// <summary>
		/// Set together with itemIndex by Show or ShowUnselected before base.Show(); CustomShow
		/// reads both to decide what to build, so they must be set before it runs.
		/// </summary>
		protected Item.Type itemType;

		protected int itemIndex;

		/// <summary>
		/// Runs the base OnHide and then destroys the close button with false; the next method
		/// differs only in passing true.
		/// </summary>
		public override void __ncc607d8663a58db89ef08121()
		{
			base.OnHide();
			this.buttons.close.Destroy(false);
		}

		public override void __n6bceda16ac5ac8365bbdc0eb()
		{
			base.OnHide();
			this.buttons.close.Destroy(true);
		}

		public virtual void OnClose()
		{
			base.Hide(this.hideCallback);
		}

		/// <summary>
		/// Differs from Show in three ways: it calls the one-argument GetRandomIndex, it sets the
		/// item to NONE instead of SELECTED, and it plays the sound with 8 and 4 instead of -1 and
		/// -1.
		/// </summary>
		public virtual void ShowUnselected(Item.Type b, Action c, bool g = true)
		{
			this.hideCallback = c;
			this.itemIndex = this.controller.controllers.store.GetRandomIndex(b);
			this.itemType = b;
			this.controller.controllers.store.GetItemByIndex(b, this.itemIndex).ChangeState(this.controller, Item.State.NONE, false);
			if (g)
			{
				// Same negated price deduction and save as in Show, done only when g is true.
				this.controller.counter.OnCurrency(-this.controller.controllers.store.GetItemByIndex(b, this.itemIndex).price);
				this.controller.counter.Save();
			}
			base.Show();
			Sound.Play(this.sounds.action, 8, 4);
		}

		public override bool CustomShow()
		{
			base.Create(true);
			this.OnShow();
			// An item type other than the three cases adds nothing here, but the overlay, rays and
			// close button below are still built.
			switch (this.itemType)
			{
				case Item.Type.BALL:
					this.ball.Create(true);
					// The texture path is "Balls/" plus the index, so index 5 loads "Balls/5".
					Node_Misc.SetTexture(this.ball, string.Concat("Balls", "/", this.itemIndex));
					Node_Color.SetFade(this.ball, 0d);
					Node_Scale.SetScale(this.ball, 0d);
					
					// The first two sequences each wait 0.2 s, then grow the ball from 0 to 300
					// and fade it in over 0.6 s. The third turns it by -90 on y every 3 s, and the
					// incremental loop keeps it turning instead of snapping back.
					this.ball.Spawn(new Tween[]
					{
						this.ball.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.ball, 0.2d),
							Tweener_Scale.Scale(this.ball, 0.6d, 300d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.ball.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.ball, 0.2d),
							Tweener_Color.Fade(this.ball, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.ball.Sequence(new Tween[]
						{
							Tweener_Rotate.RotateBy(this.ball, 3d, 0d, -90d, 0d),
							Tweener_Misc.Loops(this.ball, LoopType.Incremental)
						})
					});
					
					this.texts.title1.Create(true);
					Node_Color.SetFade(this.texts.title1, 0d);
					// The title starts at y = -300, and the move by -200 leaves it at y = -500
					// after 0.6 s; title2 and title3 follow the same pattern.
					Node_Position.SetPosition(this.texts.title1, 0d, -300d);
					
					this.texts.title1.Spawn(new Tween[]
					{
						this.texts.title1.Sequence(new Tween[]
						{
							Tweener_Move.MoveBy(this.texts.title1, 0.6d, 0d, -200d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.texts.title1.Sequence(new Tween[]
						{
							Tweener_Color.Fade(this.texts.title1, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});
					break;
				case Item.Type.SKIN:
					// Skin indices start at 2002, so this maps an item index onto the platforms
					// array and onto skinPools. For example, item 2004 uses platforms[2]. The result must
					// be a valid index in both, or this line throws.
					int skinIndex = this.itemIndex - 2002;
					// Picks which plate texture of the skin to show. For example, data.plates = 7 with 3
					// plates gives variant 1, so the texture is "Platform/2004/1". A skin with 0
					// plates makes the modulo throw.
					int plate = base.controller.counter.data.plates % base.controller.elements.skinPools[skinIndex].plates;
					string texture = string.Concat(new object[]
					{
						"Platform",
						"/",
						this.itemIndex,
						"/",
						plate
					});
					this.platforms[skinIndex].Create(true);
					Node_Misc.SetTexture(this.platforms[skinIndex], texture);
					Node_Scale.SetScale(this.platforms[skinIndex], 0d);
					// This start rotation equals the end of the sway loop below (60 to -60 on y),
					// so each restart continues without a jump.
					Node_Rotation.SetRotation(this.platforms[skinIndex], -45d, -60d, 0d);
					this.platforms[skinIndex].Spawn(new Tween[]
					{
						this.platforms[skinIndex].Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.platforms[skinIndex], 0.2d),
							Tweener_Scale.Scale(this.platforms[skinIndex], 0.6d, 20d, 20d, 20d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.platforms[skinIndex].Sequence(new Tween[]
						{
							this.platforms[skinIndex].Sequence(new Tween[]
							{
								Tweener_Rotate.Rotate(this.platforms[skinIndex], 3d, -45d, 60d, 0d),
								Tweener_Rotate.Rotate(this.platforms[skinIndex], 3d, -45d, -60d, 0d), 
								Tweener_Misc.Loops(this.platforms[skinIndex], LoopType.Restart)
							})
						})
					});
					this.texts.title2.Create(true);
					Node_Color.SetFade(this.texts.title2, 0d);
					Node_Position.SetPosition(this.texts.title2, 0d, -300d);
					this.texts.title2.Spawn(new Tween[]
					{
						this.texts.title2.Sequence(new Tween[]
						{
							Tweener_Move.MoveBy(this.texts.title2, 0.6d, 0d, -200d).SetEase(Ease.OutElastic, 0f, 0.6f)	
						}),
						this.texts.title2.Sequence(new Tween[]
						{
							Tweener_Color.Fade(this.texts.title2, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});
					break;
				case Item.Type.SONG:
					this.song.Create(true);
					Text text = this.song.GetComponentInChildren<Text>();
					// itemIndex indexes the song levels directly, so it must be in range of that
					// list or this throws.
					LevelData levelData = base.controller.controllers.songs.levels[this.itemIndex];
					text.SetData(new string[] { levelData.title });
					Node_Color.SetFade(this.song, 0d);
					 
					this.song.Spawn(new Tween[]
					{
						this.song.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.song, 0.2d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.song.Sequence(new Tween[]
						{
							Tweener_Delay.Delay(this.song, 0.2d),
							Tweener_Color.Fade(this.song, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});

					this.texts.title3.Create(true);
					Node_Color.SetFade(this.texts.title3, 0d);
					Node_Position.SetPosition(this.texts.title3, 0d, -300d);
					this.texts.title3.Spawn(new Tween[]
					{
						this.texts.title3.Sequence(new Tween[]
						{
							Tweener_Move.MoveBy(this.texts.title3, 0.6d, 0d, -200d).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						this.texts.title3.Sequence(new Tween[]
						{
							Tweener_Color.Fade(this.texts.title3, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});
					break;
			}
			this.overlay.Create(true);
			// The overlay starts as opaque white, then after 0.05 s darkens to grey 0.12 over 0.3
			// s, giving a short flash behind the reward.
			Node_Color.SetColor(this.overlay, 1d, 1d, 1d, 1d);
			
			this.overlay.Sequence(new Tween[]
			{
				Tweener_Delay.Delay(this.overlay, 0.05d),
				Tweener_Color.Color(this.overlay, 0.3d, 0.12d, 0.12d, 0.12d, 1d)
			});
			
			this.rays.Create(true);
			Node_Color.SetFade(this.rays, 0d);
			Node_Scale.SetScale(this.rays, 0d);
			Node_Rotation.SetRotation(this.rays, 0d);
			
			// Rays fade only to 0.4 and grow to scale 1 after a 0.3 s delay, while turning 10 on z
			// each second in an endless incremental loop.
			this.rays.Spawn(new Tween[]
			{
				this.rays.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.rays, 0.3d),
					Tweener_Color.Fade(this.rays, 0.6d, 0.4d).SetEase(Ease.OutElastic, 0f, 0.6f)
				}),
				this.rays.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.rays, 0.3d),
					Tweener_Scale.Scale(this.rays, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
				}),
				this.rays.Sequence(new Tween[]
				{
					Tweener_Rotate.RotateBy(this.rays, 1d, 0d, 0d, 10d),
					Tweener_Misc.Loops(this.rays, LoopType.Incremental)
				})
			});
			this.buttons.close.Create(true);
			Node_Color.SetFade(this.buttons.close, 0d);
			Node_Scale.SetScale(this.buttons.close, 1d);
			// The close button starts at y = 300 and moves to y = 500. Its input, fade and move wait
			// 1 s, so it appears after the reward has arrived.
			Node_Position.SetPosition(this.buttons.close, 0d, 300d);
			// Input stays off until the Finish step in the first sequence turns it back on after
			// the 1 s delay.
			this.buttons.close.SetInteractions(false);
			this.buttons.close.Spawn(new Tween[]
			{
				this.buttons.close.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.close, 1d),
					Tweener_Misc.Finish(this.buttons.close, () => this.buttons.close.SetInteractions(true)),
					Tweener_Color.Fade(this.buttons.close, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f)
				}),
				this.buttons.close.Sequence(new Tween[]
				{
					Tweener_Delay.Delay(this.buttons.close, 1d),
					Tweener_Move.MoveBy(this.buttons.close, 0.6d, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)
				})
			});
			return true;
		}

		public override void OnShow()
		{
			base.OnShow();
		}

		public virtual void Dismiss()
		{
			base.Hide(this.hideCallback);
		}

		public virtual void Show(Item.Type type, Action callback, bool charge = true)
		{
			this.hideCallback = callback;
			this.itemIndex = this.controller.controllers.store.GetRandomIndex(type, false);
			this.itemType = type;
			// The item is marked as chosen before any charge, and this happens even when charge is
			// false.
			this.controller.controllers.store.GetItemByIndex(type, this.itemIndex).ChangeState(this.controller, Item.State.SELECTED, false);
			if (charge)
			{
				// The price is negated, so OnCurrency takes it off the balance. This and the save
				// happen only when charge is true.
				this.controller.counter.OnCurrency(-this.controller.controllers.store.GetItemByIndex(type, this.itemIndex).price);
				this.controller.counter.Save();
			}
			base.Show();
			Sound.Play(this.sounds.action, -1d, -1d);
		}

		public virtual void Cancel()
		{
			base.Hide(this.hideCallback);
		}

		public virtual void Skip()
		{
			base.Hide(this.hideCallback);
		}

		public virtual void Leave()
		{
			base.Hide(this.hideCallback);
		}

		/// <summary>
		/// Every element is animated out whatever type was shown, including all platforms and all
		/// three titles.
		/// </summary>
		public override bool CustomHide()
		{
			// This 0.3 s delay plus the 0.2 s fade makes 0.5 s, the longest exit here, which
			// matches the 0.5 s wait before OnHidden below.
			this.overlay.Sequence(new Tween[]
			{
				this.overlay.Delay(0.3d),
				this.overlay.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
			});
			// Stopping first halts the looping rotation started in CustomShow, which would
			// otherwise keep running alongside the fade.
			this.rays.StopTweens(false);
			this.rays.Sequence(new Tween[]
			{
				this.rays.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
			});
			this.texts.title1.StopTweens(false);
			// Titles move up by 800 while fading out over 0.2 s, with no delay, so they leave
			// before the item.
			this.texts.title1.Spawn(new Tween[]
			{
				this.texts.title1.Sequence(new Tween[]
				{
					this.texts.title1.MoveBy(0.2d, 0d, 800d).SetEase(Ease.InElastic, 0f, 0.6f)
				}),
				this.texts.title1.Sequence(new Tween[]
				{
					this.texts.title1.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				})
			});
			this.texts.title2.StopTweens(false);
			this.texts.title2.Spawn(new Tween[]
			{
				this.texts.title2.Sequence(new Tween[]
				{
					this.texts.title2.MoveBy(0.2d, 0d, 800d).SetEase(Ease.InElastic, 0f, 0.6f)
				}),
				this.texts.title2.Sequence(new Tween[]
				{
					this.texts.title2.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				})
			});
			this.ball.StopTweens(false);
			this.ball.Spawn(new Tween[]
			{
				this.ball.Sequence(new Tween[]
				{
					this.ball.Delay(0.2d),
					this.ball.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				}),
				this.ball.Sequence(new Tween[]
				{
					this.ball.Delay(0.2d),
					this.ball.Scale(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				})
			});
			// Each platform gets the same 0.2 s delay, fade and shrink to 0, not only the one
			// picked by skinIndex.
			foreach (Node node in this.platforms)
			{
				node.StopTweens(false);
				node.Spawn(new Tween[]
				{
					node.Sequence(new Tween[]
					{
						node.Delay(0.2d),
						node.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
					}),
					node.Sequence(new Tween[]
					{
						node.Delay(0.2d),
						node.Scale(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
					})
				});
			}
			this.song.StopTweens(false);
			this.song.Sequence(new Tween[]
			{
				this.song.Delay(0.2d),
				this.song.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
			});
			this.texts.title3.StopTweens(false);
			this.texts.title3.Spawn(new Tween[]
			{
				this.texts.title3.Sequence(new Tween[]
				{
					this.texts.title3.MoveBy(0.2d, 0d, 800d).SetEase(Ease.InElastic, 0f, 0.6f)
				}),
				this.texts.title3.Sequence(new Tween[]
				{
					this.texts.title3.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				})
			});
			// Input is turned off before the exit tweens, so the button can't be pressed while it
			// moves down by 100 and fades.
			this.buttons.close.SetInteractions(false);
			this.buttons.close.StopTweens(false);
			this.buttons.close.Spawn(new Tween[]
			{
				this.buttons.close.Sequence(new Tween[]
				{
					this.buttons.close.Delay(0d),
					this.buttons.close.MoveBy(0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
				}),
				this.buttons.close.Sequence(new Tween[]
				{
					this.buttons.close.Delay(0d),
					this.buttons.close.Fade(0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
				})
			});
			// After 0.5 s, when the overlay fade ends, OnHidden destroys the popup and runs
			// OnHide.
			base.Sequence(new Tween[]
			{
				this.Delay(0.5d),
				this.Finish(this.OnHidden)
			});
			return true;
		}

		/// <summary>
		/// Runs the base OnHide, then destroys the close button with true.
		/// </summary>
		public override void OnHide()
		{
			base.OnHide();
			this.buttons.close.Destroy(true);
		}

	/// <summary>
	/// Destroys the popup first, then calls OnHide, which also destroys the close button.
	/// </summary>
	private void OnHidden()
	{
			base.Destroy(true);
			this.OnHide();
	}

		[Serializable]
		public struct Audio
		{
			public AudioSource action;
		}

		[Serializable]
		public struct Buttons
		{
			public Button close;
		}

		/// <summary>
		/// title1, title2 and title3 are the headings shown with the ball, skin and song cases in
		/// that order.
		/// </summary>
		[Serializable]
		public struct Texts
		{
			public Text title1;

			public Text title2;

			public Text title3;
		}
	}
}
