/*
 * A Unity screen that holds six buttons and switches which of them are active as a small settings
 * panel opens and closes. The show overrides call Create on every button with a per-override flag
 * set, then apply one of the fixed layouts. The toggle methods read and set the shared settingOpen
 * flag to move between a toggle-specific layout and a fallback layout. The navigation entry points
 * pass a callback to Hide that calls controller.ChangeState with a target state and page. The hide
 * overrides build a tween sequence with a delay and a finish callback that calls Destroy and then
 * OnHide.
 */
using UnityEngine;
using DG.Tweening;

namespace Telretor.Application.Screens {

	public class Prepare : Screen
	{
		[System.Serializable]
		public struct Buttons
		{
			/// <summary>
			/// None of the layout methods below ever changes the active state of this button; only
			/// the Create calls reach it.
			/// </summary>
			public Telretor.Entities.Button more;
			public Telretor.Entities.Button noads;
			public Telretor.Entities.Button store;
			public Telretor.Entities.Button sound;
			public Telretor.Entities.Button restore;
			public Telretor.Entities.Button leadboard;
		}

		[Header ("Prepare references")]
		public Buttons buttons;

		/// <summary>
		/// Every toggle reads this flag to pick its branch. The layout methods reset it to false,
		/// and each toggle's open branch sets it to true, so it has to match which layout was
		/// applied last.
		/// </summary>
		public bool settingOpen;

		void GoToMore ()
		{
			controller.ChangeState (Controller.State.MORE, 0);
		}

		/// <summary>
		/// HideSetting runs after the Create calls, so the screen opens with only store and noads
		/// active and settingOpen false, whatever a toggle had left behind.
		/// </summary>
		public override bool CustomShow ()
		{
			buttons.noads.Create (true);
			buttons.store.Create (true);
			buttons.more.Create (true);
			buttons.sound.Create (true);
			buttons.restore.Create (true);
			buttons.leadboard.Create (true);
			HideSetting ();
			return false;
		}

		void FinishHidePartial ()
		{
			Destroy (false);
			OnHide ();
		}

		void FinishHideFull ()
		{
			Destroy (true);
			OnHide ();
		}

		/// <summary>
		/// Passing GoToStoreSecondPage to Hide means the state change to STORE with page 1 comes
		/// from the callback handed to Hide, not from this call.
		/// </summary>
		public virtual void OnStoreSecondPage ()
		{
			Hide(GoToStoreSecondPage);
		}

		public void ShowAllButLeaderboard ()
		{
			buttons.store.gameObject.SetActive (true);
			buttons.noads.gameObject.SetActive (true);
			buttons.sound.gameObject.SetActive (true);
			buttons.restore.gameObject.SetActive (true);
			buttons.leadboard.gameObject.SetActive (false);
			
			settingOpen = false;
		}

		void GoToStore ()
		{
			controller.ChangeState (Controller.State.STORE, 0);
		}

		public override void OnShow ()
		{
			base.OnShow();
		}

		public override void __n9d68507b6ba3972d68fe5f39 ()
		{
			base.OnHide();
		}

		void GoToStoreSecondPage ()
		{
			controller.ChangeState (Controller.State.STORE, 1);
		}

		/// <summary>
		/// Only restore gets true here. Then ShowAllButLeaderboard leaves store, noads, sound and
		/// restore active.
		/// </summary>
		public override bool __n160a1bc99bcd6df14f82186f ()
		{
			buttons.noads.Create (false);
			buttons.store.Create (false);
			buttons.more.Create (false);
			buttons.sound.Create (false);
			buttons.restore.Create (true);
			buttons.leadboard.Create (false);
			ShowAllButLeaderboard ();
			return true;
		}

		/// <summary>
		/// A second call undoes the first. Closed gives sound, restore and leaderboard; open falls
		/// back to the HideSetting layout.
		/// </summary>
		public void ShowSetting ()
		{
			if(settingOpen)
				HideSetting();
			else
			{
				buttons.store.gameObject.SetActive (false);
				buttons.noads.gameObject.SetActive (false);
				buttons.sound.gameObject.SetActive (true);
				buttons.restore.gameObject.SetActive (true);
				buttons.leadboard.gameObject.SetActive (true);
	
				settingOpen = true;
			}
		}

		public override bool __n935811e10db4b6444fe2f70b ()
		{
			buttons.noads.Create (true);
			buttons.store.Create (false);
			buttons.more.Create (true);
			buttons.sound.Create (false);
			buttons.restore.Create (true);
			buttons.leadboard.Create (false);
			HideSetting ();
			return false;
		}

		public override bool __n90364d9df11e229a007d279e ()
		{
			// Finish is placed before the delay here, while CustomHide puts the delay first.
			Sequence(new Tween[] { Tweener_Misc.Finish (this, FinishHideFull), Tweener_Delay.Delay(this, 1825) });
			return false;
		}

		void FinishHideFullAlt ()
		{
			Destroy (true);
			OnHide ();
		}

		/// <summary>
		/// From the HideSetting layout, this call shows noads and sound and sets the flag. The next
		/// call goes to ShowAllButLeaderboard, not back to the starting layout.
		/// </summary>
		public void ToggleNoAdsSound ()
		{
			if(settingOpen) { 
				ShowAllButLeaderboard ();
			}
			else
			{
				buttons.store.gameObject.SetActive (false);
				buttons.noads.gameObject.SetActive (true);
				buttons.sound.gameObject.SetActive (true);
				buttons.restore.gameObject.SetActive (false);
				buttons.leadboard.gameObject.SetActive (false);
				
				settingOpen = true;
			}
		}

		void GoToMoreAlt ()
		{
			controller.ChangeState (Controller.State.MORE, 0);
		}

		public void ToggleNoAdsRestore ()
		{
			if(settingOpen) { 
				ShowAllButLeaderboard ();
			}
			else
			{
				buttons.store.gameObject.SetActive (false);
				buttons.noads.gameObject.SetActive (true);
				buttons.sound.gameObject.SetActive (false);
				buttons.restore.gameObject.SetActive (true);
				buttons.leadboard.gameObject.SetActive (false);
				
				settingOpen = true;
			}
		}

		/// <summary>
		/// Example: from HideSetting (store and noads on, flag false), the first call leaves only
		/// store active and sets the flag. The second call shows store, noads, sound and restore
		/// and clears the flag.
		/// </summary>
		public void ToggleStoreOnly ()
		{
			if(settingOpen) { 
				ShowAllButLeaderboard ();
			}
			else
			{
				buttons.store.gameObject.SetActive (true);
				buttons.noads.gameObject.SetActive (false);
				buttons.sound.gameObject.SetActive (false);
				buttons.restore.gameObject.SetActive (false);
				buttons.leadboard.gameObject.SetActive (false);
				
				settingOpen = true;
			}
		}

		/// <summary>
		/// Unlike most toggles, the open branch falls back to HideSetting. The two states differ
		/// only in whether leaderboard is active.
		/// </summary>
		public void ToggleLeaderboard ()
		{
			if(settingOpen) 
                HideSetting ();
			else
			{
				buttons.store.gameObject.SetActive (true);
				buttons.noads.gameObject.SetActive (true);
				buttons.sound.gameObject.SetActive (false);
				buttons.restore.gameObject.SetActive (false);
				buttons.leadboard.gameObject.SetActive (true);

				settingOpen = true;
			}
		}

		/// <summary>
		/// Same closed layout as ToggleNoAdsRestore, but the open branch falls back to
		/// ShowStoreLeaderboard instead of ShowAllButLeaderboard.
		/// </summary>
		public void ToggleNoAdsRestoreAlt ()
		{
			if(settingOpen) {
				ShowStoreLeaderboard ();
			}
			else
			{
				buttons.store.gameObject.SetActive (false);
				buttons.noads.gameObject.SetActive (true);
				buttons.sound.gameObject.SetActive (false);
				buttons.restore.gameObject.SetActive (true);
				buttons.leadboard.gameObject.SetActive (false);
				
				settingOpen = true;
			}
		}

		public void ShowStoreLeaderboard ()
		{
			buttons.store.gameObject.SetActive (true);
			buttons.noads.gameObject.SetActive (false);
			buttons.sound.gameObject.SetActive (false);
			buttons.restore.gameObject.SetActive (false);
			buttons.leadboard.gameObject.SetActive (true);
			
			settingOpen = false;
		}

		/// <summary>
		/// Used as the default layout by CustomShow, by the override at 118 and as the fallback for
		/// ShowSetting and ToggleLeaderboard.
		/// </summary>
		public void HideSetting ()
		{
			buttons.store.gameObject.SetActive (true);
			buttons.noads.gameObject.SetActive (true);
			buttons.sound.gameObject.SetActive (false);
			buttons.restore.gameObject.SetActive (false);
			buttons.leadboard.gameObject.SetActive (false);

            settingOpen = false;
		}

		public override void __n7f9a22815fa4b6dc44a9ad5f ()
		{
			base.OnHide();
		}

		public override bool __n3f8dd9d9956cb56088e6d414 ()
		{
			Sequence(new Tween[] { Tweener_Misc.Finish (this, FinishHideFullAlt), Tweener_Delay.Delay(this, 136) });
			return true;
		}

		public override void __n633592f6df5035e40c42f4fa ()
		{
			base.OnShow();
		}

		public override bool __n0c0669404e9e85671ff28f0d ()
		{
			Sequence(new Tween[] { Tweener_Delay.Delay(this, 1840), Tweener_Misc.Finish (this, FinishHideFullAlt), null });
			return true;
		}

		public override bool __nfd1c65bce8dce7371f2f3a1b ()
		{
			// Its callback calls Destroy with false, where the other hide overrides go through a
			// callback that passes true.
			Sequence(new Tween[] { Tweener_Misc.Finish (this, FinishHidePartialAlt), Tweener_Delay.Delay(this, 272) });
			return false;
		}

		public virtual void OnMore ()
		{
			Hide(GoToMore);
		}

		public override bool __n956028551c68819fc67c491a ()
		{
			Sequence(new Tween[] { Tweener_Misc.Finish (this, FinishHideFull), Tweener_Delay.Delay(this, 8) });
			return false;
		}

		public void ToggleRestoreOnly ()
		{
			if(settingOpen) { 
				ShowAllButLeaderboard ();
			}
			else
			{
				buttons.store.gameObject.SetActive (false);
				buttons.noads.gameObject.SetActive (false);
				buttons.sound.gameObject.SetActive (false);
				buttons.restore.gameObject.SetActive (true);
				buttons.leadboard.gameObject.SetActive (false);

				settingOpen = true;
			}
		}

		public virtual void OnStore()
		{
			Hide (GoToStore);
		}

		/// <summary>
		/// FinishHideFull runs as the last element, after the delay, so Destroy(true) and then
		/// OnHide come at the end of the sequence.
		/// </summary>
		public override bool CustomHide ()
		{
			Sequence(new Tween[] { Tweener_Delay.Delay(this, 0.01), Tweener_Misc.Finish (this, FinishHideFull) });
			return true;
		}

		public override void OnHide ()
		{
			base.OnHide ();
		}

		/// <summary>
		/// Destroy comes before OnHide, as in every finish callback here, so the base hide handling
		/// runs after the buttons are destroyed.
		/// </summary>
		void FinishHidePartialAlt ()
		{
			Destroy (false);
			OnHide ();
		}

		public virtual void OnMoreAlt ()
		{
			Hide(GoToMore);
		}
	}
}
