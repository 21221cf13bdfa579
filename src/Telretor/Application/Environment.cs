/*
 * Environment is the scene entity that fans each game-state event out to the character, generator,
 * control, counter, mission and song controllers and the screens. Each On* method handles entering
 * a state, and each Update* method passes a per-frame call to the same parts in a fixed order.
 * Losing a run follows a chain: OnLose, then a 0.1 delay, then HideGame, then CheckConnection,
 * which picks FINISH, REVIVE or the mission reward popup. OnFinish then hands the ad layer
 * RestartAfterAd, which resets everything and re-enters GAME. Colors come from a Scheme picked by
 * the plate counter and the stored skin index, while skin pools come from the indexes struct that
 * UpdateIndexes fills.
 */
using Telretor.Application.Entities;
using Telretor.Platform;
using UnityEngine;

namespace Telretor.Application
{
/// <summary>
/// Most work is delegated through the inherited controller reference, so every handler assumes that
/// controller and its sub-parts are already assigned.
/// </summary>
public class Environment : Entity
{
	[Header("Environment references")]
	public Node overlay;
	public Node curtain;
	/// <summary>
	/// Tinted by UpdateColor with the current scheme's ball color.
	/// </summary>
	public Node background;
	/// <summary>
	/// Moved back to the origin by both OnFinish and OnGame, and Components.State measures heights
	/// relative to it.
	/// </summary>
	public Node tower;
	
	[Header("Environment audio references")]
	public Audio sounds;

	[Header("Environment settings")]
	public Scheme[] firstSkinSchemes;
	public Scheme[] secondSkinSchemes;
	/// <summary>
	/// Filled by UpdateIndexes from OnMenu, OnPrepare and OnGame. GetSkinIndex and GetCurrentSkin
	/// read it, so it must be populated before they run.
	/// </summary>
	public Indexes indexes;

	public virtual void OnCapture()
	{
		// The capture screen is shown with an empty completion callback, so the other parts are
		// notified right away rather than after the screen appears.
		controller.screens.capture.Show(() => {}); controller.character.OnCapture(); controller.controllers.mission.OnCapture(); controller.generator.OnCapture(); controller.control.OnCapture(); controller.counter.OnCapture();
	}

	public virtual void OnStore()
	{
		controller.screens.store.Show(() => {}); controller.character.OnStore(); controller.controllers.mission.OnStore(); controller.controllers.songs.OnStore();
		controller.generator.OnStore(); controller.control.OnStore(); controller.counter.OnStore();
	}
	
	public virtual void UpdateMenu()
	{
		controller.character.UpdateMenu(); controller.generator.UpdateMenu(); controller.control.UpdateMenu(); controller.counter.UpdateMenu();
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	private void RestartGame()
	{
		// Setting the state to NONE first means ChangeState sees a move from NONE to GAME rather
		// than from the current state.
		controller.state = Controller.State.NONE; controller.ChangeState(Controller.State.GAME);
	}
	
	private void RestartAfterAd(bool result)
	{
		// The result flag is not read. This does the same resets as OnRestart but switches state
		// directly, without first hiding the game screen.
		controller.controllers.songs.Reset(); controller.environment.Reset(); controller.generator.Reset(); controller.state = Controller.State.NONE; controller.ChangeState(Controller.State.GAME);
	}
	
	public virtual void OnWheel()
	{
		controller.screens.wheel.Show(() => {}); controller.character.OnWheel(); controller.controllers.mission.OnWheel();
		controller.generator.OnWheel(); controller.control.OnWheel(); controller.counter.OnWheel();
	}
	
	public virtual void UpdateRevive()
	{
		controller.character.UpdateRevive(); controller.generator.UpdateRevive(); controller.control.UpdateRevive(); controller.counter.UpdateRevive();
	}
	
	public void UpdateColor(bool animate = true)
	{
		// The animated path tweens over 1 second, and the immediate path sets the color at once.
		// Both pass 0 as the last component, and GetColor recomputes the scheme on each of its
		// three calls.
		if (animate) Tweener_Color.Color(background, 1, controller.environment.GetColor().r, controller.environment.GetColor().g, controller.environment.GetColor().b, 0); else Node_Color.SetColor(background, controller.environment.GetColor().r, controller.environment.GetColor().g, controller.environment.GetColor().b, 0);
	}
	
	public virtual void OnLose()
	{
		controller.character.OnLose(); controller.controllers.songs.OnLose(); controller.counter.OnLose(); controller.control.OnLose();
		// After every part is told of the loss, a 0.1 second delay runs before HideGame. HideGame
		// hides the game screen and then calls CheckConnection.
		controller.screens.game.OnLose(); controller.generator.OnLose(); Sequence(Tweener_Delay.Delay(this, 0.1), Tweener_Misc.Finish(this, HideGame));
	}
	
	public virtual void UpdateRent()
	{
		controller.character.UpdateRent(); controller.generator.UpdateRent(); controller.control.UpdateRent(); controller.counter.UpdateRent();
	}
	
	public virtual void OnMenu()
	{
		UpdateIndexes();
	}
	
	public virtual void OnBest()
	{
		controller.controllers.notifications.Show(ControllerNotifications.Kind.SCORE);
	}
	
	private void OnPromotionShown()
	{
		controller.character.OnPromotion(); controller.controllers.mission.OnPromotion(); controller.generator.OnPromotion(); controller.control.OnPromotion(); controller.counter.OnPromotion();
	}
	
	public virtual void UpdateMore()
	{
		controller.character.UpdateMore(); controller.generator.UpdateMore(); controller.control.UpdateMore(); controller.counter.UpdateMore();
	}
	
	public virtual Color GetColor()
	{
		return GetScheme().ball;
	}
	
	public virtual void OnPromotion()
	{
		// Opens the process popup as PROMOTION. Its callback, ShowPromotion, opens the promotion
		// screen, and that screen's callback, OnPromotionShown, notifies the parts.
		controller.popups.process.Show(Popups.Process.Type.PROMOTION, ShowPromotion, string.Empty);
	}
	
	public int GetCurrentPlateIndex()
	{
		// Wraps the plate counter by the current pool's plate count. For example, 7 plates counted
		// with a 5-plate pool gives 2. The pool here comes from indexes.skin, not from the stored
		// skinIndex that GetScheme reads.
		return controller.counter.data.plates % GetCurrentSkin().plates;
	}
	
	private void HideGame()
	{
		controller.screens.game.Hide(CheckConnection);
	}
	
	public int GetPlateIndex()
	{
		// Same computation as GetCurrentPlateIndex.
		return controller.counter.data.plates % GetCurrentSkin().plates;
	}
	
	public virtual void RandomColor()
	{
		
	}
	
	/// <summary>
	/// Every part is paused, but the game screen and pause popup only react when the state is GAME.
	/// </summary>
	public virtual void OnPause()
	{
		// All parts are paused in every state, and control.UpdateGame is called once here as part
		// of pausing.
		Node_Pause.Pause(controller.cameras.main); Node_Pause.Pause(controller.character); controller.elements.Pause(); controller.control.UpdateGame(); controller.controllers.songs.OnPause();
		switch (controller.state)
		{
			case Controller.State.GAME:
				controller.screens.game.OnPause(); controller.popups.pause.Show(); break;
		}
	}
	
	public virtual void UpdateStore()
	{
		controller.character.UpdateStore(); controller.generator.UpdateStore(); controller.control.UpdateStore(); controller.counter.UpdateStore();
	}
	
	public virtual void UpdatePromotion()
	{
		controller.character.UpdatePromotion(); controller.generator.UpdatePromotion(); controller.control.UpdatePromotion(); controller.counter.UpdatePromotion();
	}
	
	/// <summary>
	/// When the previous state is GAME or REVIVE, the ad layer gets RestartAfterAd to restart and
	/// ShowProcess to toggle the process popup; otherwise the finish screen shows.
	/// </summary>
	public virtual void OnFinish()
	{
		// The tower is reset and camera tweens are stopped before the control and counter finish
		// handlers run, whatever state came before.
		Node_Position.SetPosition(tower, 0f, 0f, 0f); controller.cameras.main.StopTweens(); controller.control.OnFinish(); controller.counter.OnFinish();
		
		switch (controller.previousState)
		{
			case Controller.State.REVIVE: case Controller.State.GAME:
				Ad.OnFinish(RestartAfterAd, ShowProcess); break;
				
			default:
				controller.screens.finish.Show(); break;
		}
	}
	
	public virtual void UpdatePrepare()
	{
		controller.character.UpdatePrepare(); controller.generator.UpdatePrepare(); controller.control.UpdatePrepare(); controller.counter.UpdatePrepare();
	}
	
	/// <summary>
	/// Clamps the stored skin index to 0 or 1, then forces 0 unless the test case is TEST_3. The
	/// plate counter wraps by the pool's plate count and then by the scheme array, so a counter of
	/// 7 with 5 plates and 3 schemes gives scheme 2. Both counts must be non-zero.
	/// </summary>
	public virtual Scheme GetScheme()
	{
		var plate = controller.counter.data.plates; var skinIndex = Storage.GetInt("skinIndex");
		
		if (skinIndex < 0) skinIndex = 0; if (skinIndex > 1) skinIndex = 1;
		
		if (Settings.GetInstance().testCase != Settings.TestCase.TEST_3) skinIndex = 0;
		
		// Because the pool's plate count wraps first, schemes at positions at or above pool.plates
		// are never returned.
		Elements.SkinPool pool = controller.elements.skinPools[skinIndex]; plate %= pool.plates;
		
		if (skinIndex == 0) {plate %= firstSkinSchemes.Length; return firstSkinSchemes[plate];}
		
		else {plate %= secondSkinSchemes.Length; return secondSkinSchemes[plate];}
	}
	
	public virtual Color GetColor(float temp)
	{
		// Converts the ball color to HSL and sets lightness to 1 before converting back.
		var hsl = ColorHSL.FromColor(GetColor()); hsl.l = 1f;
		
		return ColorHSL.ToColor(hsl);
	}
	
	private void StartGame()
	{
		// Runs as the game screen's show callback, so the ad hook, the character start and the
		// stage-finish notice happen only after the screen appears.
		Ad.OnGame(); controller.character.OnGame(); controller.screens.game.OnStageFinish();
	}
	
	protected override void OnStart()
	{
		// Sets the color without animation, so the background starts in its scheme color instead
		// of tweening into it.
		UpdateColor(false);
	}
	
	public Elements.SkinPool GetCurrentSkin()
	{
		// Relies on GetSkinIndex, so indexes.skin must already hold a value of 2002 or more that
		// maps into skinPools.
		return controller.elements.skinPools[GetSkinIndex()];
	}
	
	public virtual void UpdateIndexes()
	{
		// Each selected* field holds the store's current choice. A selection of 2001 is replaced
		// by a random index from the store, and any other value is used as it is. Songs are never
		// randomised.
		indexes.selectedBall = controller.controllers.store.GetCurrentIndex(Misc.Item.Type.BALL); indexes.selectedSkin = controller.controllers.store.GetCurrentIndex(Misc.Item.Type.SKIN);
		indexes.selectedSong = controller.controllers.store.GetCurrentIndex(Misc.Item.Type.SONG); indexes.song = indexes.selectedSong;
		
		switch (indexes.selectedBall) {
			case 2001:
				indexes.ball = controller.controllers.store.GetRandomIndex(Misc.Item.Type.BALL, true); break;
				
			default:
				indexes.ball = indexes.selectedBall; break;
		}
		
		switch (indexes.selectedSkin) {
			case 2001:
				indexes.skin = controller.controllers.store.GetRandomIndex(Misc.Item.Type.SKIN, true); break;
				
			default:
				indexes.skin = indexes.selectedSkin; break;
		}
		
		// Outside TEST_3 the skin is pinned to 2002, which GetSkinIndex maps to pool 0. This
		// matches GetScheme forcing skin index 0 in the same case.
		if (Settings.GetInstance().testCase != Settings.TestCase.TEST_3) indexes.skin = 2002;
	}
	
	public virtual void OnMore()
	{
		controller.screens.more.Show(() => {}); controller.character.OnMore(); controller.controllers.mission.OnMore();
		controller.generator.OnMore(); controller.control.OnMore(); controller.counter.OnMore();
	}
	
	public virtual void UpdateCapture()
	{
		controller.character.UpdateCapture(); controller.generator.UpdateCapture(); controller.control.UpdateCapture(); controller.counter.UpdateCapture();
	}
	
	/// <summary>
	/// Skin values start at 2002, so 2003 gives pool index 1; the result must be a valid index into
	/// elements.skinPools.
	/// </summary>
	public int GetSkinIndex()
	{
		return indexes.skin - 2002;
	}

	/// <summary>
	/// Given to the ad layer in OnFinish. True shows the process popup, and false hides it.
	/// </summary>
	private void ShowProcess(bool loading) {if (loading) controller.popups.process.Show(); else controller.popups.process.Hide();}
	
	public int GetSkinCode()
	{
		// Skin 2002 gives 2133.
		return indexes.skin + 131;
	}
	
	public virtual void OnResume()
	{
		Node_Pause.Resume(controller.cameras.main); Node_Pause.Resume(controller.character); controller.elements.Resume(); controller.controllers.songs.Resume();
		
		switch (controller.state)
		{
			case Controller.State.GAME:
				controller.screens.game.OnResume(); break;
		}
	}
	
	private void ShowPromotion(bool confirmed)
	{
		controller.screens.promotion.Show(OnPromotionShown);
	}
	
	public virtual void OnEndLess()
	{
		
	}
	
	public virtual void OnGame()
	{
		// The generator's lose handler, the tower reset and the camera-parent reset run before the
		// pause check, so they happen even when OnGame returns early.
		controller.generator.OnLose(); Node_Position.SetPosition(tower, 0f, 0f, 0f); Node_Position.SetPositionY(controller.cameras.parent, 0f);
		
		// While paused, the overlay fade, the state branch and showing the game screen are all
		// skipped.
		if (controller.IsPause()) return;
		
		controller.environment.overlay.Sequence(Tweener_Color.Fade(controller.environment.overlay, 0.5f, 0f));
		
		switch (controller.previousState)
		{
			case Controller.State.REVIVE:
				// Coming from REVIVE, the run continues without a reset: the character resumes,
				// songs restart and the plate part is reactivated.
				controller.character.OnContinual(); controller.controllers.songs.OnGame(); controller.generator.parts.plate.active = true; break;
				
			default:
				// Any other previous state gets a full reset, an immediate color update and fresh
				// indexes before control, counter and generator start.
				Reset(); UpdateColor(false); UpdateIndexes();
				controller.control.OnGame(); controller.counter.OnGame(); controller.generator.OnGame(); break;
		}
		
		controller.screens.game.Show(StartGame);
	}
	
	public virtual void Reset()
	{
		// RestartAfterAd and OnRestart reach this through controller.environment, so the whole
		// controller resets along with the generator and songs.
		controller.Reset();
	}
	
	public virtual void OnRent()
	{
		controller.character.OnRent(); controller.controllers.mission.OnRent(); controller.generator.OnRent(); controller.control.OnRent(); controller.counter.OnRent();
	}
	
	public virtual void UpdateSong()
	{
		
	}
	
	public virtual void OnPrepare()
	{
		UpdateIndexes();
	}

	/// <summary>
	/// Status 0 clears counter.started and goes straight to FINISH; any other status offers the
	/// revive screen. A completed mission instead shows its reward popup, whose close goes to
	/// FINISH.
	/// </summary>
	private void CheckConnection()
	{
		// The mission check comes first, so a completed mission shows its reward popup and never
		// reaches the network check or REVIVE.
		if (controller.controllers.mission.GetCurrentMission().state == Misc.Mission.State.COMPLETE) {controller.counter.started = false; controller.popups.currency.mission.Show(); return;}
		switch (Internet.Status()) {case 0: controller.counter.started = false; controller.ChangeState(Controller.State.FINISH); break; default: controller.ChangeState(Controller.State.REVIVE); break;}
	}
	
	public virtual void OnSong()
	{
		
	}

	public virtual void UpdateGame()
	{
		controller.character.UpdateGame(); controller.generator.UpdateGame(); controller.control.UpdateGame(); controller.counter.UpdateGame();
	}
	
	public virtual void UpdateWheel()
	{
		controller.character.UpdateWheel(); controller.generator.UpdateWheel(); controller.control.UpdateWheel(); controller.counter.UpdateWheel();
	}
	
	public virtual void UpdateFinish()
	{
		controller.character.UpdateFinish(); controller.generator.UpdateFinish(); controller.control.UpdateFinish(); controller.counter.UpdateFinish();
	}
	
	public virtual void OnRevive()
	{
		controller.screens.revive.Show(() => {}); controller.character.OnRevive(); controller.controllers.mission.OnRevive(); controller.generator.OnRevive(); controller.control.OnRevive(); controller.counter.OnRevive();
	}
	
	public virtual void OnRestart()
	{
		// Resets happen before the game screen hides, and RestartGame re-enters GAME only once the
		// hide finishes.
		controller.controllers.songs.Reset(); controller.environment.Reset(); controller.generator.Reset(); controller.screens.game.Hide(RestartGame);
	}
	
	public virtual void OnMissionComplete()
	{
		controller.controllers.notifications.Show(ControllerNotifications.Kind.MISSION);
	}

	/// <summary>
	/// The selected* fields hold store choices, while ball and skin hold the resolved values after
	/// random picks and the TEST_3 override.
	/// </summary>
	public struct Indexes
	{
		public int selectedBall;
		public int selectedSkin;
		public int ball;
		public int skin;
		public int selectedSong;
		public int song;
	}
	
	[System.Serializable]
	public struct Audio
	{
		public AudioSource menu;
	}

	[System.Serializable]
	public struct Scheme
	{
		public Color ball;
		public Color ballEmission;
		public Color collision;
		public Color effect;
	}
}
}
