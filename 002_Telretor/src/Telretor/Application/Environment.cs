using Entity = Telretor.Application.Entities.Entity;
using Popups = Telretor.Application.Popups;
using Internet = Telretor.Platform.Internet;
using Advert = Telretor.Platform.Ad;
using Screens = Telretor.Application.Screens;
using Skin = Telretor.Application.Elements.SkinPool;
using ColorStore = Telretor.Application.Misc.Item;
using UnityEngine;

namespace Telretor.Application
{
public class Environment : Entity
{
	[Header("Environment references")]
	public Node sn;
	public Node so;
	public Node sp;
	public Node sq;
	
	[Header("Environment audio references")]
	public Audio sr;

	[Header("Environment settings")]
	public Scheme[] ss;
	public Scheme[] st;
	public Indexes indexes;

	public virtual void OnCapture()
	{
		var capture = qk.io.capture;
		capture.Show(() => {}); qk.ih.OnCapture(); qk.ig.mission.OnCapture(); qk.ik.OnCapture(); qk.ii.OnCapture(); qk.ij.OnCapture();
	}

	public virtual void OnStore()
	{
		var store = qk.io.store;
		store.Show(() => {}); qk.ih.OnStore(); qk.ig.mission.OnStore(); qk.ig.songs.OnStore();
		qk.ik.OnStore(); qk.ii.OnStore(); qk.ij.OnStore();
	}
	
	public virtual void UpdateMenu()
	{
		qk.ih.UpdateMenu(); qk.ik.UpdateMenu(); qk.ii.UpdateMenu(); qk.ij.UpdateMenu();
	}
	
	protected override void Update()
	{
		base.Update();
	}
	
	private void RestartGame()
	{
		qk.ir = Controller.e.NONE; qk.ChangeState(Controller.e.GAME);
	}
	
	private void RestartAfterAd(bool b)
	{
		qk.ig.songs.Reset(); qk.il.Reset(); qk.ik.Reset(); qk.ir = Controller.e.NONE; qk.ChangeState(Controller.e.GAME);
	}
	
	public virtual void OnWheel()
	{
		var wheel = qk.io.wheel;
		wheel.Show(() => {}); qk.ih.OnWheel(); qk.ig.mission.OnWheel();
		qk.ik.OnWheel(); qk.ii.OnWheel(); qk.ij.OnWheel();
	}
	
	public virtual void UpdateRevive()
	{
		qk.ih.UpdateRevive(); qk.ik.UpdateRevive(); qk.ii.UpdateRevive(); qk.ij.UpdateRevive();
	}
	
	public void UpdateColor(bool b = true)
	{
		if (b) Tweener_Color.Color(sp, 1, qk.il.GetColor().r, qk.il.GetColor().g, qk.il.GetColor().b, 0); else Node_Color.SetColor(sp, qk.il.GetColor().r, qk.il.GetColor().g, qk.il.GetColor().b, 0);
	}
	
	/// <summary>
	/// The game screen is hidden 0.1 after the other parts react, and the hide callback picks
	/// FINISH or REVIVE.
	/// </summary>
	public virtual void OnLose()
	{
		qk.ih.OnLose(); qk.ig.songs.OnLose(); qk.ij.OnLose(); qk.ii.OnLose();
		qk.io.game.OnLose(); qk.ik.OnLose(); Sequence(Tweener_Delay.Delay(this, 0.1), Tweener_Misc.Finish(this, HideGame));
	}
	
	public virtual void UpdateRent()
	{
		qk.ih.UpdateRent(); qk.ik.UpdateRent(); qk.ii.UpdateRent(); qk.ij.UpdateRent();
	}
	
	public virtual void OnMenu()
	{
		UpdateIndexes();
	}
	
	public virtual void OnBest()
	{
		qk.ig.notifications.Show(ControllerNotifications.f.SCORE);
	}
	
	private void OnPromotionShown()
	{
		qk.ih.OnPromotion(); qk.ig.mission.OnPromotion(); qk.ik.OnPromotion(); qk.ii.OnPromotion(); qk.ij.OnPromotion();
	}
	
	public virtual void UpdateMore()
	{
		qk.ih.UpdateMore(); qk.ik.UpdateMore(); qk.ii.UpdateMore(); qk.ij.UpdateMore();
	}
	
	public virtual Color GetColor()
	{
		return GetScheme().ball;
	}
	
	public virtual void OnPromotion()
	{
		qk.ip.process.Show(Popups.Process.Type.PROMOTION, ShowPromotion, string.Empty);
	}
	
	/// <summary>
	/// Wraps the plate counter by the current skin's plate count, e.g. 7 with 5 plates gives 2;
	/// plates must be non-zero.
	/// </summary>
	public int GetCurrentPlateIndex()
	{
		return qk.ij.lb.ly % GetCurrentSkin().plates;
	}
	
	private void HideGame()
	{
		qk.io.game.Hide(CheckConnection);
	}
	
	public int GetPlateIndex()
	{
		return qk.ij.lb.ly % GetCurrentSkin().plates;
	}
	
	public virtual void RandomColor()
	{
		
	}
	
	/// <summary>
	/// Every part is paused, but the game screen and pause popup only react when ir is GAME.
	/// </summary>
	public virtual void OnPause()
	{
		Node_Pause.Pause(qk.ie.main); Node_Pause.Pause(qk.ih); qk.im.Pause(); qk.ii.UpdateGame(); qk.ig.songs.OnPause();
		switch (qk.ir)
		{
			case Controller.e.GAME:
				qk.io.game.OnPause(); qk.ip.pause.Show(); break;
		}
	}
	
	public virtual void UpdateStore()
	{
		qk.ih.UpdateStore(); qk.ik.UpdateStore(); qk.ii.UpdateStore(); qk.ij.UpdateStore();
	}
	
	public virtual void UpdatePromotion()
	{
		qk.ih.UpdatePromotion(); qk.ik.UpdatePromotion(); qk.ii.UpdatePromotion(); qk.ij.UpdatePromotion();
	}
	
	/// <summary>
	/// When qk.it is GAME or REVIVE, the ad layer gets RestartAfterAd to restart and ShowProcess to
	/// toggle the process popup; otherwise the finish screen shows.
	/// </summary>
	public virtual void OnFinish()
	{
		Node_Position.SetPosition(sq, 0f, 0f, 0f); qk.ie.main.StopTweens(); qk.ii.OnFinish(); qk.ij.OnFinish();
		
		switch (qk.it)
		{
			case Controller.e.REVIVE: case Controller.e.GAME:
				Advert.OnFinish(RestartAfterAd, ShowProcess); break;
				
			default:
				qk.io.finish.Show(); break;
		}
	}
	
	public virtual void UpdatePrepare()
	{
		qk.ih.UpdatePrepare(); qk.ik.UpdatePrepare(); qk.ii.UpdatePrepare(); qk.ij.UpdatePrepare();
	}
	
	/// <summary>
	/// Clamps the stored skin index to 0 or 1, then forces 0 unless the test case is TEST_3. The
	/// plate counter wraps by the pool's plate count and then by the scheme array, so ly 7 with 5
	/// plates and 3 schemes gives scheme 2. Both counts must be non-zero.
	/// </summary>
	public virtual Scheme GetScheme()
	{
		var plate = qk.ij.lb.ly; var skinIndex = Storage.GetInt("skinIndex");
		
		if (skinIndex < 0) skinIndex = 0; if (skinIndex > 1) skinIndex = 1;
		
		if (Settings.GetInstance().testCase != Settings.TestCase.TEST_3) skinIndex = 0;
		
		Skin pool = qk.im.mf[skinIndex]; plate %= pool.plates;
		
		if (skinIndex == 0) {plate %= ss.Length; return ss[plate];}
		
		else {plate %= st.Length; return st[plate];}
	}
	
	/// <summary>
	/// temp is not read; the result keeps the ball colour's hue and saturation with lightness set
	/// to 1.
	/// </summary>
	public virtual Color GetColor(float temp)
	{
		var hsl = ColorHSL.FromColor(GetColor()); hsl.l = 1f;
		
		return ColorHSL.ToColor(hsl);
	}
	
	private void StartGame()
	{
		Advert.OnGame(); qk.ih.OnGame(); qk.io.game.OnStageFinish();
	}
	
	protected override void OnStart()
	{
		UpdateColor(false);
	}
	
	public Skin GetCurrentSkin()
	{
		return qk.im.mf[GetSkinIndex()];
	}
	
	/// <summary>
	/// A selection of 2001 is swapped for a random store index. Outside TEST_3 the skin becomes
	/// 2002, which GetSkinIndex maps to pool 0, matching GetScheme.
	/// </summary>
	public virtual void UpdateIndexes()
	{
		indexes.selectedBall = qk.ig.store.GetCurrentIndex(ColorStore.Type.BALL); indexes.selectedSkin = qk.ig.store.GetCurrentIndex(ColorStore.Type.SKIN);
		indexes.selectedSong = qk.ig.store.GetCurrentIndex(ColorStore.Type.SONG); indexes.song = indexes.selectedSong;
		
		switch (indexes.selectedBall) {
			case 2001:
				indexes.ball = qk.ig.store.GetRandomIndex(ColorStore.Type.BALL, true); break;
				
			default:
				indexes.ball = indexes.selectedBall; break;
		}
		
		switch (indexes.selectedSkin) {
			case 2001:
				indexes.skin = qk.ig.store.GetRandomIndex(ColorStore.Type.SKIN, true); break;
				
			default:
				indexes.skin = indexes.selectedSkin; break;
		}
		
		if (Settings.GetInstance().testCase != Settings.TestCase.TEST_3) indexes.skin = 2002;
	}
	
	public virtual void OnMore()
	{
		var more = qk.io.more;
		
		more.Show(() => {}); qk.ih.OnMore(); qk.ig.mission.OnMore();
		qk.ik.OnMore(); qk.ii.OnMore(); qk.ij.OnMore();
	}
	
	public virtual void UpdateCapture()
	{
		qk.ih.UpdateCapture(); qk.ik.UpdateCapture(); qk.ii.UpdateCapture(); qk.ij.UpdateCapture();
	}
	
	/// <summary>
	/// Skin values start at 2002, so 2003 gives pool index 1; the result must be a valid index into
	/// mf.
	/// </summary>
	public int GetSkinIndex()
	{
		return indexes.skin - 2002;
	}

	private void ShowProcess(bool b) {if (b) qk.ip.process.Show(); else qk.ip.process.Hide();}
	
	/// <summary>
	/// For example, skin 2002 gives code 2133.
	/// </summary>
	public int GetSkinCode()
	{
		return indexes.skin + 131;
	}
	
	public virtual void OnResume()
	{
		Node_Pause.Resume(qk.ie.main); Node_Pause.Resume(qk.ih); qk.im.Resume(); qk.ig.songs.Resume();
		
		switch (qk.ir)
		{
			case Controller.e.GAME:
				qk.io.game.OnResume(); break;
		}
	}
	
	private void ShowPromotion(bool b)
	{
		qk.io.promotion.Show(OnPromotionShown);
	}
	
	public virtual void OnEndLess()
	{
		
	}
	
	public virtual void OnGame()
	{
		qk.ik.OnLose(); Node_Position.SetPosition(sq, 0f, 0f, 0f); Node_Position.SetPositionY(qk.ie.parent, 0f);
		
		// Position resets still run when paused; only the fade and the start of play are skipped.
		if (qk.IsPause()) return;
		
		qk.il.sn.Sequence(Tweener_Color.Fade(qk.il.sn, 0.5f, 0f));
		
		// REVIVE continues the current run without Reset and re-enables the plate; any other state
		// starts fresh, recolouring without a tween.
		switch (qk.it)
		{
			case Controller.e.REVIVE:
				qk.ih.OnContinual(); qk.ig.songs.OnGame(); qk.ik.uc.plate.uf = true; break;
				
			default:
				Reset(); UpdateColor(false); UpdateIndexes();
				qk.ii.OnGame(); qk.ij.OnGame(); qk.ik.OnGame(); break;
		}
		
		qk.io.game.Show(StartGame);
	}
	
	public virtual void Reset()
	{
		qk.Reset();
	}
	
	public virtual void OnRent()
	{
		qk.ih.OnRent(); qk.ig.mission.OnRent(); qk.ik.OnRent(); qk.ii.OnRent(); qk.ij.OnRent();
	}
	
	public virtual void UpdateSong()
	{
		
	}
	
	public virtual void OnPrepare()
	{
		UpdateIndexes();
	}

	/// <summary>
	/// Status 0 clears ld and goes straight to FINISH; any other status offers the revive screen.
	/// A completed mission instead shows its reward popup, whose close goes to FINISH.
	/// </summary>
	private void CheckConnection()
	{
		if (qk.ig.mission.GetCurrentMission().state == Misc.Mission.State.COMPLETE) {qk.ij.ld = false; qk.ip.currency.mission.Show(); return;}
		var status = Internet.Status(); switch (status) {case 0: qk.ij.ld = false; qk.ChangeState(Controller.e.FINISH); break; default: qk.ChangeState(Controller.e.REVIVE); break;}
	}
	
	public virtual void OnSong()
	{
		
	}

	public virtual void UpdateGame()
	{
		qk.ih.UpdateGame(); qk.ik.UpdateGame(); qk.ii.UpdateGame(); qk.ij.UpdateGame();
	}
	
	public virtual void UpdateWheel()
	{
		qk.ih.UpdateWheel(); qk.ik.UpdateWheel(); qk.ii.UpdateWheel(); qk.ij.UpdateWheel();
	}
	
	public virtual void UpdateFinish()
	{
		qk.ih.UpdateFinish(); qk.ik.UpdateFinish(); qk.ii.UpdateFinish(); qk.ij.UpdateFinish();
	}
	
	public virtual void OnRevive()
	{
		var revive = qk.io.revive;
		
		revive.Show(() => {}); qk.ih.OnRevive(); qk.ig.mission.OnRevive(); qk.ik.OnRevive(); qk.ii.OnRevive(); qk.ij.OnRevive();
	}
	
	/// <summary>
	/// RestartGame runs only once the game screen has finished hiding.
	/// </summary>
	public virtual void OnRestart()
	{
		qk.ig.songs.Reset(); qk.il.Reset(); qk.ik.Reset(); qk.io.game.Hide(RestartGame);
	}
	
	public virtual void OnMissionComplete()
	{
		qk.ig.notifications.Show(ControllerNotifications.f.MISSION);
	}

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
