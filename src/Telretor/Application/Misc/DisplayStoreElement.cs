using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Telretor.Audio;
using Telretor.Entities;
using DG.Tweening;
using Telretor.Platform;
namespace Telretor.Application.Misc
{
	//	subclass of Button
	//	A button that is used inside the store
	//	to open a link, display a balls, display a platforms
	//	or display a song object
	public class DisplayStoreElement : Telretor.Entities.Button
	{
		#region Structs
		//	List of elements that can be display inside the store
		//	@random:Node
		//	@ball:Node
		//	@plate:Node
		//	@song:DisplaySongElement
		[System.Serializable]
		public struct Elements
		{
			public Node random;
			public Node ball;
			public Node plate;
			public DisplaySongElement song;
		}
		//	List of states that can be display inside the store.
		//	@random:DisplayStoreElementState
		//	@facebook:DisplayStoreElementState
		//	@instagram:DisplayStoreElementState
		//	@twitter:DisplayStoreElementState
		//	@currency:DisplayStoreElementState
		//	@video:DisplayStoreElementState
		//	@flag:DisplayStoreElementState
		//	@normal:DisplayStoreElementState
		//	@select:DisplayStoreElementState
		//	@update:DisplayStoreElementState
		[System.Serializable]
		public struct States
		{
			public DisplayStoreElementState random;
			public DisplayStoreElementState facebook;
			public DisplayStoreElementState instagram;
			public DisplayStoreElementState twitter;
			public DisplayStoreElementState youtube;
			public DisplayStoreElementState currency;
			public DisplayStoreElementState video;
			public DisplayStoreElementState flag;
			public DisplayStoreElementState mission;
			public DisplayStoreElementState normal;
			public DisplayStoreElementState select;
			public DisplayStoreElementState update;
			public DisplayStoreElementState stage;
		}
		//	List of sounds played by the element.
		//	@cancel:AudioSource
		//	@error:AudioSource
		//	@selected:AudioSource
		[System.Serializable]
		public struct Audio
		{
			public AudioSource cancel;
			public AudioSource error;
			public AudioSource selected;
		}
		#endregion

		#region Properties
		//	Entity references
		[Header("Entity references")]
		public Controller controller;
		//	DisplayStoreElement references
		[Header("DisplayStoreElement references")]
		public States states;
		public Elements elements;
		//	DisplayStoreElement audio references
		[Header("DisplayStoreElement audio references")]
		public Audio sounds;
		public Item item;
		#endregion

		#region Entity handling
		//	When the element is updated, chance the sprites with the coresspondending information from the store files
		public virtual void OnUpdateData()
		{
			//	Destroy current element
			action_destroyStates();
			//	Verify if element is selected
			if (item.state == Item.State.SELECTED)
			{
				//	Verify if normal sprite is enabled
				if (states.normal.gameObject.activeInHierarchy)
				{
					//	Animate button scale 0
					states.normal.Sequence(new Tween[]
					{
						Tweener_Scale.Scale(states.normal, 0.2, 0).SetEase(Ease.InSine),
						Tweener_Misc.Finish(states.normal, action_destroyNormal)
					});
				}
			}
			else
			{
				//	Verify if select sprite is enabled
				if (states.select.gameObject.activeInHierarchy)
				{
					//	Animate button scale 0
					states.select.Sequence(new Tween[]
					{
						Tweener_Scale.Scale(states.select, 0.2, 0).SetEase(Ease.InSine),
						Tweener_Misc.Finish(states.select, action_destroySelect)
					});
				}
			}
			//	Verify if state type is not selected
			if (item.state != Item.State.SELECTED)
			{
				//	Verify if normal sprite button is off or scale is invalid
				if (!states.normal.gameObject.activeInHierarchy ||
					Node_Scale.GetScale(states.normal) < 1)
				{
					//	Activate normal sprite
					states.normal.Create(true);
					//	Set initial scale
					Node_Scale.SetScale(states.normal, 0);
					//	Set initial fade
					Node_Color.SetFade(states.normal, 0);
					//	Set initial position
					Node_Position.SetPosition(states.normal, 0, 0);
					//	Animate button scale 1
					states.normal.Spawn(new Tween[]
					{
						states.normal.Sequence(new Tween[]
						{
							Tweener_Scale.Scale(states.normal, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						states.normal.Sequence(new Tween[]
						{
							Tweener_Color.Fade(states.normal, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});
				}
				//	Verify if type is random
				if (item.action == Item.Action.RANDOM)
				{
					//	Verify if random sprite button is off or scale is invalid
					if (!states.random.gameObject.activeInHierarchy ||
						Node_Scale.GetScale(states.random) < 1)
					{
						//	Activate ran sprite
						states.random.Create(true);
						//	Stop current animation
						states.random.StopTweens(false);
						//	Set initial scale
						Node_Scale.SetScale(states.random, 0);
						//	Set initial fade
						Node_Color.SetFade(states.random, 0);
						//	Set initial position
						Node_Position.SetPosition(states.random, 0, -100);
						//	Animate random button scale 1
						states.random.Spawn(new Tween[]
						{
							states.random.Sequence(new Tween[]
							{
								Tweener_Scale.Scale(states.random, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
							}),
							states.random.Sequence(new Tween[]
							{
								Tweener_Color.Fade(states.random, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
							})
						});
					}
				}
			}
			//	Verify the element state
			switch (item.state)
			{
				case Item.State.NORMAL:
					// Only the currency badge is faded out here; the other lock badges are removed
					// outright further down. It drifts 100 up over 0.6 seconds and is destroyed
					// when the move ends.
					if (states.currency.gameObject.activeInHierarchy)
					{
						//	Fade out and move the currency state
						states.currency.Spawn(new Tween[]
						{
							states.currency.Sequence(new Tween[]
							{
								Tweener_Color.Fade(states.currency, 0.6, 0).SetEase(Ease.InElastic, 0f, 0.6f)
							}),
							states.currency.Sequence(new Tween[]
							{
								Tweener_Move.MoveBy(states.currency, 0.6, 0, 100).SetEase(Ease.InElastic, 0f, 0.6f),
								Tweener_Misc.Finish(states.currency, action_destroyCurrency)
							})
						});
					}
					break;
				case Item.State.SELECTED:
					//	Activate select spirte
					states.select.Create(true);
					//	Set initial scale
					Node_Scale.SetScale(states.select, 0);
					//	Set initial fade
					Node_Color.SetFade(states.select, 0);
					//	Set initial position
					Node_Position.SetPosition(states.select, 0, 0);
					//	Animate select button scale 1
					states.select.Spawn(new Tween[]
					{
						states.select.Sequence(new Tween[]
						{
							Tweener_Scale.Scale(states.select, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
						}),
						states.select.Sequence(new Tween[]
						{
							Tweener_Color.Fade(states.select, 0.6, 1).SetEase(Ease.OutElastic, 0f, 0.6f)
						})
					});
					break;
				case Item.State.LOCKED:
					//	Destroy current object
					action_destroyStates();
					if (item.type == Item.Type.SONG)
					{
						//	Set song values
						elements.song.Create(item);
					}
					// Each category shows at most one lock badge. When the requirement is already
					// met, it opens the unlock popup instead, and that popup's callback selects
					// the item.
					switch (item.category)
					{
						case Item.Category.SOCIAL:
						{
							switch (item.action)
							{
								case Item.Action.FACEBOOK:
									//	Activate facebook state
									states.facebook.Create(true);
									break;
								case Item.Action.INSTAGRAM:
									//	Activate instagram state
									states.instagram.Create(true);
									break;
								case Item.Action.TWITTER:
									//	Activate twitter state
									states.twitter.Create(true);
									break;
								case Item.Action.YOUTUBE:
									//	Activate youtube state
									states.youtube.Create(true);
									break;
							}
						}
							break;
						case Item.Category.CURRENCY:
							//	Activate currency state
							states.currency.Create(item);
						break;
						case Item.Category.FLAG:
							//	Activate flag state
							states.flag.Create(item);
							break;
						case Item.Category.STAGE:
						{
							//	Verify if the requirement is bellow actual stage
							if (item.stage > controller.counter.data.stage)
							{
								//	Activate stage state
								states.stage.Create(item);
							}
							else
							{
								//	Show unlock animation
								controller.popups.unlock.index.Show
								(
									item.index, item.type, action_selectStage
								);
							}
						}
							break;
						case Item.Category.VIDEO:
						{
							//	Verify required video
							if (item.video > 0)
							{
								//	Activate video state
								states.video.Create(item);
							}
							else
							{
								//	Show unlock animation
								controller.popups.unlock.index.Show
								(
									item.index, item.type, action_selectVideo
								);
							}
						}
							break;
						case Item.Category.MISSION:
						{
							//	Verify if the required missions are completed
							if (item.missions > controller.controllers.mission.GetCompleteMissions())
							{
								//	Activate mission state
								states.mission.Create(item);
							}
							else
							{
								//	Activate currency state
								if (!states.currency.gameObject.activeInHierarchy)
								{
									// A currency badge that is not yet shown starts 100 below
									// centre at full opacity, so Create reveals it from there. A
									// badge that is already visible keeps its place.
									Node_Position.SetPosition(states.currency, 0, -100);
									Node_Color.SetFade(states.currency, 1);
								}
								states.currency.Create(item);
								// The mission badge leaves with the same 0.6-second fade and
								// upward move as the currency badge in the NORMAL case.
								if (states.mission.gameObject.activeInHierarchy)
								{
									//	Fade out and move the mission state
									states.mission.Spawn(new Tween[]
									{
										states.mission.Sequence(new Tween[]
										{
											Tweener_Color.Fade(states.mission, 0.6, 0).SetEase(Ease.InElastic, 0f, 0.6f)
										}),
										states.mission.Sequence(new Tween[]
										{
											Tweener_Move.MoveBy(states.mission, 0.6, 0, 100).SetEase(Ease.InElastic, 0f, 0.6f),
											Tweener_Misc.Finish(states.mission, action_destroyMission)
										})
									});
								}
							}
						}
						break;
					}
					break;
			}
			//	Verify if the state is normal
			switch (item.state)
			{
				// An unselected tile stops the spin loops that the SELECTED pass starts on its
				// element sprites.
				case Item.State.NORMAL:
					//	Stop the random object animation
					elements.random.StopTweens(false);
					//	Stop the ball object animation
					elements.ball.StopTweens(false);
					//	Stop the plate object animation
					elements.plate.StopTweens(false);
					break;
				case Item.State.SELECTED:
					//	Destroy the random state
					states.random.Destroy(true);
					break;
			}
			//	Verify if element is in default state
			switch (item.state)
			{
				// Owned tiles, whether normal or selected, never show a lock or update badge, so
				// every one is destroyed before the owned sprite is built.
				case Item.State.NORMAL:
				case Item.State.SELECTED:
					//	Destroy external states
					states.video.Destroy(true);
					states.flag.Destroy(true);
					states.currency.Destroy(true);
					states.facebook.Destroy(true);
					states.instagram.Destroy(true);
					states.twitter.Destroy(true);
					states.youtube.Destroy(true);
					states.update.Destroy(true);
					states.stage.Destroy(true);
					elements.random.Destroy(true);
					elements.ball.Destroy(true);
					elements.plate.Destroy(true);
					// The song element is checked first because not every tile has one assigned.
					if (elements.song)
						elements.song.Destroy(true);
					//	Set normal sprite original position
					Node_Position.SetPosition(states.normal, 0, 0);
					//	Verify the object type
					if (item.action == Item.Action.RANDOM)
					{
						//	Activate balls sprite
						elements.random.Create(true);
						//	Set current texture
						Node_Misc.SetTexture(elements.random, "Balls/" + item.index);
						//	Set the animation
						elements.random.Sequence(new Tween[]
						{
							Tweener_Rotate.RotateBy(elements.random, 3, 0, -100, 0),
							Tweener_Misc.Loops(elements.random, LoopType.Incremental)
						});
					}
					else
					{
						//	Verify the object type
						switch (item.type)
						{
							case Item.Type.BALL:
								//	Activate balls sprite
								elements.ball.Create(true);
								//	Set current texture
								Node_Misc.SetTexture(elements.ball, "Balls/" + item.index);
								break;
							case Item.Type.SKIN:
								//	Activate plates sprite
								elements.plate.Create(true);
								//	Set the plate index
								int index = item.index - 2002;
								//	Set the plate counter
								int counter = controller.counter.data.plates % controller.elements.skinPools[index].plates;
								//	Set the plate name
								string plate = "Platform/" + item.index + "/" + counter;
								//	Set current texture
								Node_Misc.SetTexture(elements.plate, plate);
								//	Set the rotation
								Node_Rotation.SetRotation(elements.plate, -45, -10, 0);
								break;
							case Item.Type.SONG:
								//	Activate song sprite
								elements.song.Create(item);
								break;
						}
					}
					break;
			}
			//	Update actions after animation.
			//	Verify if element is in the selected element
			switch (item.state)
			{
				case Item.State.SELECTED:
				{
					//	Verify if the element type is random
					if (item.action == Item.Action.RANDOM)
						break;
					//	Verify the object type
					switch (item.type)
					{
						case Item.Type.BALL:
							//	Activate balls sprite
							elements.ball.Create(true);
							//	Set current texture
							Node_Misc.SetTexture(elements.ball, "Balls/" + item.index);
							//	Set the animation
							elements.ball.Sequence(new Tween[]
							{
								Tweener_Rotate.RotateBy(elements.ball, 3, 0, -100, 0),
								Tweener_Misc.Loops(elements.ball, LoopType.Incremental)
							});
							break;
						case Item.Type.SONG:
							//	Activate song sprite
							elements.song.Create(item);
							break;
						case Item.Type.SKIN:
							//	Activate plates sprite
							elements.plate.Create(true);
						
							//	Set the plate index
							int index = item.index - 2002;
							//	Set the plate counter
							int counter = controller.counter.data.plates % controller.elements.skinPools[index].plates;
							//	Set the plate name
							string plate = "Platform/" + item.index + "/" + counter;
							//	Set current texture
							Node_Misc.SetTexture(elements.plate, plate);
							//	Set the animation
							Node_Rotation.SetRotation(elements.plate, -45, -60, 0);
							// The plate swings from -60 to 60 and back, taking 3 seconds each way.
							// It restarts from -60, matching the starting rotation set just above.
							elements.plate.Sequence(new Tween[]
							{
								Tweener_Rotate.Rotate(elements.plate, 3, -45, 60, 0),
								Tweener_Rotate.Rotate(elements.plate, 3, -45, -60, 0),
								Tweener_Misc.Loops(elements.plate, LoopType.Restart)
							});
							break;
					}
				}
					break;
				case Item.State.LOCKED:
					//	Destroy unnecesary buttons
					elements.ball.Destroy(true);
					elements.plate.Destroy(true);
					//	Verify if element has any updates
					if (item.update == 1)
					{
						//	Activate the update sprite
						states.update.Create(true);
					}
					//	Verify the object type
					if (item.type == Item.Type.SONG)
					{
						//	Activate song sprite
						elements.song.Create(item);
					}
					break;
			}
			//	If normal state active, change state
			if (states.normal.gameObject.activeInHierarchy)
				//	Change element position
				Node_Position.SetPosition(states.normal, 0, 0);
		}
		
		/// <summary>
		/// This returns the stored Item reference itself.
		/// </summary>
		public virtual Item GetItem()
		{
			return item;
		}
		
		//	Set the element item and update its data
		public virtual void SetItem(Item newItem)
		{
			// The item must be assigned before OnUpdateData, because the whole redraw reads from
			// it.
			item = newItem;
			OnUpdateData();
		}
		#endregion
		
		#region Receiver
		protected override void OnRelease()
		{
			base.OnRelease();
		}
		//	Verify the button state before calling the base logic
		protected override void OnPress()
		{
			//	Verify the button state
			if (item.state != Item.State.SELECTED)
				//	Call the logic
				base.OnPress();
		}
		//	Change element state and update the store
		protected virtual void SetState(Item.State state)
		{
			//	Change element state
			item.ChangeState(controller, state, false);
			//	Update the store
			controller.screens.store.OnUpdateData(false);
		}
		//	Called when react pointer click
		protected override void OnClick()
		{
			// The base click runs first. The state switch below then reads item.state as it stood
			// before this click, since SetState changes it only afterwards.
			base.OnClick();
			//	Verify the button state
			switch (item.state)
			{
				//	If the button is selected
				case Item.State.SELECTED:
					//	Update the indexes
					controller.environment.UpdateIndexes();
					//	Verify if the element needs a song download
					if (item.type == Item.Type.SONG || item.type == Item.Type.SKIN)
					{
						// Songs and platforms need their song downloaded before play, so the home
						// screen is torn down and the game starts only in the download callback.
						controller.screens.store.Hide(null);
						controller.character.Destroy(true);
						controller.controllers.songs.DownloadSong(action_startGame);
					}
					else
					{
						controller.screens.store.OnClose();
					}
					break;
				//	If the button is normal
				case Item.State.NORMAL:
					//	Push normal button
					SetState(Item.State.SELECTED);
					//	Play sound inside data class
					Sound.Play(sounds.selected, -1, -1);
					break;
				//	If the button is locked
				case Item.State.LOCKED:
					//	Verify the category
					switch (item.category)
					{
						case Item.Category.SOCIAL:
							switch (item.action)
							{
								case Item.Action.FACEBOOK:
									//	Open facebook link
									Media.OpenPublisherFacebook();
								break;
								case Item.Action.INSTAGRAM:
									//	Open instagram link
									Media.OpenPublisherInstagram();
									break;
								case Item.Action.TWITTER:
									//	Open twitter link
									Media.OpenPublisherTwitter();
									break;
								case Item.Action.YOUTUBE:
									//	Open youtube link
									Media.OpenPublisherYoutube();
									break;
								default:
									break;
							}
							//	Delay function
							controller.Sequence(new Tween[]
							{
								Tweener_Delay.Delay(controller, 0.5),
								Tweener_Misc.Finish(controller, action_unlockSocial)
							});
						break;
						default:
							//	Verify if videos are required
							if (item.video > 0)
							{
								//	Show video for reward
								Ad.Show(Ad.Type.INCENTIVIZED, action_videoWatched, action_videoProcess);
								
								//	Return logic
								return;
							}
							//	Verify if the actual missions are fulfilled
							if (item.missions > controller.controllers.mission.GetCompleteMissions())
							{
								//	Return automaticly
								return;
							}
							//	Verify if the actual stage reaches the requirement, as the tile's draw does
							else if (item.category == Item.Category.STAGE && item.stage <= controller.counter.data.stage)
							{
								//	Show unlock animation for pass to store
								controller.popups.unlock.index.Show
								(
									item.index, item.type, action_selectUnlocked
								);
								//	Update widget
								OnUpdateData();
								return;
							}
							else if (item.category == Item.Category.STAGE)
								return;
							//	Verify if user have enough currency
							if (controller.counter.data.currency >= item.price)
							{
								//	Substract to currency
								controller.counter.OnCurrency(-item.price);
								//	Show unlock animation for pass to store
								controller.popups.unlock.index.Show
								(
									item.index, item.type, action_selectPurchased
								);
								//	Save to file
								controller.counter.Save();
							}
							else
							{
								//	Animate buy request
								Sequence(new Tween[]
								{
									Tweener_Move.MoveBy(this, 0.1, 10, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(this, 0.1, -20, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(this, 0.1, 20, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(this, 0.1, -10, 0).SetEase(Ease.InSine)
								});
								// The currency label starts shaking 0.4 seconds later, just as the
								// tile's shake ends, pointing the player at the balance.
								controller.counter.currencyLabel.Sequence(new Tween[]
								{
									Tweener_Delay.Delay(controller.counter.currencyLabel, 0.4),
									Tweener_Move.MoveBy(controller.counter.currencyLabel, 0.1, 10, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(controller.counter.currencyLabel, 0.1, -20, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(controller.counter.currencyLabel, 0.1, 20, 0).SetEase(Ease.InSine),
									Tweener_Move.MoveBy(controller.counter.currencyLabel, 0.1, -10, 0).SetEase(Ease.InSine)
								});
								//	Delay fail sound
								Sequence(new Tween[]
								{
									Tweener_Delay.Delay(this, 0.5),
									Tweener_Misc.Finish(this, action_playCancel)
								});
								//	Set sound
								Sound.Play(sounds.error, -1, -1);
							}
							break;
					}
					break;
			}
		}
		protected override void OnRemove()
		{
			// Removal runs the base destroy logic.
			base.OnDestroy();
		}
		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
		#endregion
		
		#region Callback
		//	Destroy normal sprite
		private void action_destroyNormal() { states.normal.Destroy(true); }
		//	Destroy select sprite
		private void action_destroySelect() { states.select.Destroy(true); }
		//	Destroy currency sprite
		private void action_destroyCurrency() { states.currency.Destroy(true); }
		//	Destroy mission sprite
		private void action_destroyMission() { states.mission.Destroy(true); }
		//	Update selected
		private void action_selectStage() { SetState(Item.State.SELECTED); }
		//	Update selected
		private void action_selectVideo() { SetState(Item.State.SELECTED); }
		//	Update selected
		private void action_selectUnlocked() { SetState(Item.State.SELECTED); }
		//	Update selected
		private void action_selectPurchased() { SetState(Item.State.SELECTED); }
		//	Update selected
		private void action_selectSocial() { SetState(Item.State.SELECTED); }
		//	Show unlock animation after opening a social link
		private void action_unlockSocial()
		{
			controller.popups.unlock.index.Show(item.index, item.type, action_selectSocial);
		}
		//	Destroy all external states.
		private void action_destroyStates()
		{
			states.video.Destroy(true);
			states.flag.Destroy(true);
			states.currency.Destroy(true);
			states.facebook.Destroy(true);
			states.instagram.Destroy(true);
			states.twitter.Destroy(true);
			states.youtube.Destroy(true);
			states.random.Destroy(true);
			states.mission.Destroy(true);
			states.stage.Destroy(true);
			elements.random.Destroy(true);
			elements.ball.Destroy(true);
			elements.plate.Destroy(true);
			if (elements.song)
				elements.song.Destroy(true);
		}
		//	Play cancel sound
		private void action_playCancel()
		{
			Sound.Play(sounds.cancel, -1, -1);
		}
		//	Change scene and start the game
		private void action_startGame()
		{
			// The counter's started flag is cleared and the state is set to NONE before switching,
			// so the game state is entered with NONE as its previous state.
			controller.counter.started = false;
			controller.state = Controller.State.NONE;
			controller.ChangeState(Controller.State.GAME, 0);
		}
		/// <summary>
		/// A false result, such as a skipped or failed ad, leaves the count and the save untouched.
		/// Each successful view takes one video off and redraws the tile.
		/// </summary>
		private void action_videoWatched(bool result)
		{
			//	Verify the valid returned value
			if (result)
			{
				//	Subtract a video
				item.video--;
				//	Save change
				item.Save(false);
				//	Update element data
				OnUpdateData();
			}
		}
		//	Show or hide the process popup
		private void action_videoProcess(bool loading)
		{
			// True shows the process popup while the ad is in progress; false hides it.
			if (loading)
				controller.popups.process.Show(null);
			else
				controller.popups.process.Hide(null);
		}
		#endregion
	}
}
