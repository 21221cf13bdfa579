using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Application.Screens;
using Telretor.Controllers;
using Telretor.Platform;
using Soomla.Traceback;
using UnityEngine;
using DrawLabelAttribute = UnityEngine.HeaderAttribute;

namespace Telretor.Application
{
    /// <summary>
    /// Central state machine for the game: ir holds the current screen or popup state and it holds
    /// the previous one, and per-frame work and enter actions are dispatched on ir.
    /// </summary>
    public class Controller : global::Telretor.Controllers.Controller
    {
        [DrawLabel("Controller references")]
        public Cameras ie;
        public new Controllers ig;

        public Character ih;
        public Control ii;
        public Counter ij;
        public Generator ik;
        public Environment il;
        public Elements im;

        public new Screens io;
        public Popups ip;

        [DrawLabel("Controller references")]
        public RenderTexture iq;

        /// <summary>
        /// Current state; starts at NONE, so the first ChangeState to any other value always counts
        /// as a change.
        /// </summary>
        [HideInInspector] public e ir;
        /// <summary>
        /// Previous state, recorded by ChangeState. Passing NONE to ChangeState returns to this
        /// state.
        /// </summary>
        [HideInInspector] public e it;

        protected virtual void __n7d5758514e988d68ae62b4a2 (int b)
        {
            il.OnCapture ();
        }

        protected virtual void __n266d517bd3e5428e76a09f54 ()
        {
            il.UpdateCapture ();
        }

        protected override void Update ()
        {
            __n479bb3c6dded7e17cdc00785 ();
        }

        /// <summary>
        /// These getters read straight from ij.lb, so they give whatever the counter holds at call
        /// time, with no caching here.
        /// </summary>
        public override int GetBeginCurrency ()
        {
            return ij.lb.lx;
        }

        protected override void __ne5fd06fed88a3646416a8d85 ()
        {
            il.OnPause ();
        }

        /// <summary>
        /// An open currency present popup overrides every state and returns "Fail" first. The STORE
        /// case also depends on io.store.bna: 0 and 7 have their own returns, and every other value
        /// shares one result.
        /// </summary>
        public override string __n8753ed684b12aa8b32933fe3 ()
        {
            if (ip.currency.present.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f) {
                return "Fail";
            }

            e b = ir;
            switch (b) {
                case e.NONE: return "com.soomla.traceback.unity.SoomlaTraceback";
                case e.STORE:
                    int c = io.store.bna;
                    if (c != 0) {
                        if (c == 7) {
                            return "Unity Audio";
                        }

                        return "com.soomla.traceback.unity.SoomlaTraceback";
                    }

                    return "_EmissionMap";
                case e.MORE: return "getFileDescriptor";
                case e.PROMOTION: return "versionCode";
                case e.FINISH: return ")";
                case e.WHEEL: return "Platform/";
                case e.GAME: return "com.unity3d.player.UnityPlayer";
                default: return ir.ToString ().ToLower ();
            }
        }

        protected virtual void __n53134e1ade34be6d183f9bdd ()
        {
            il.UpdateRent ();
        }

        protected virtual void __nd1b34ecee00ab9632558f2f6 (int b)
        {
            il.OnWheel ();
        }

        protected virtual void __n9958a8fec1c4e61bbd05a6b7 (int b)
        {
            il.OnLose ();
        }

        protected virtual void __n4816a1613c2f394f1add47cf ()
        {
            il.UpdateSong ();
        }

        /// <summary>
        /// Analytics-style screen name. An open currency present popup wins over the state and
        /// gives "gift". Store tabs 0 to 2 map to specific names and any other tab gives "shop".
        /// States with no case fall back to the enum name in lower case, so LOSE gives "lose".
        /// </summary>
        public override string GetScreenName ()
        {
            if (ip.currency.present.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f) {
                return "gift";
            }

            switch (ir) {
                case e.NONE: return "loading";
                case e.STORE:
                    switch (io.store.bna) {
                        case 0: return "shop_ball";
                        case 1: return "shop_platform";
                        case 2: return "shop_song";
                        default: return "shop";
                    }
                case e.MORE: return "settings";
                case e.PROMOTION: return "daily_reward";
                case e.FINISH: return "retry";
                case e.WHEEL: return "spin";
                case e.GAME: return "action_phase";
                default: return ir.ToString ().ToLower ();
            }
        }

        protected virtual void __n1386d885dc82cce908aa714f (int b)
        {
            il.OnPrepare ();
        }

        protected virtual void __n3783f3886304c11e678aba37 ()
        {
            il.UpdateMore ();
        }

        protected override void __n9096e8a0b7656588105d69c8 ()
        {
            il.OnResume ();
        }

        protected virtual void __nb61cb255f8326aebed4392f6 (int b)
        {
            il.OnEndLess ();
        }

        protected virtual void __n87d3dfa03196a0aca79be0a1 (int b)
        {
            il.OnPromotion ();
        }

        public override void __n68d7aa22da06477df9991c97 (string b)
        { }

        protected virtual void __nca887a3d8de43b5efff27b29 ()
        {
            il.UpdateSong ();
        }

        protected virtual void __n1a441a548bdbd2f2108f3905 (int b)
        {
            il.OnMore ();
        }

        protected virtual void __nb91e5171be7e39def09e7b85 ()
        {
            il.UpdateRent ();
        }

        protected virtual void __n845c8e436d970d086d510c7a (int b)
        {
            il.OnRestart ();
        }

        /// <summary>
        /// Runs as the song-download callback. Before the "tutorial" flag is set, an Ad event is
        /// sent and ij.le is raised on every call, because the flag is only read here and never
        /// written.
        /// </summary>
        private void StartGame ()
        {
            ChangeState (e.GAME);
            if (!Storage.GetBool ("tutorial")) {
                Tracker.Core.Send (FireEvent.Ad, string.Empty);
                ij.le = true;
            }
        }

        protected virtual void __n8310fa26db7af29ef450d3f9 (int b)
        {
            il.OnRevive ();
        }

        protected virtual void __n6c3bc1b84d799157699c7cca ()
        {
            il.UpdateMore ();
        }

        /// <summary>
        /// Calling with no argument (NONE) swaps back to the previous state. A call that matches
        /// the current state does nothing: no enter action and no tracker send. c is passed through
        /// to the enter action.
        /// </summary>
        public virtual void ChangeState (e b = e.NONE, int c = 0)
        {
            if (b == e.NONE) {
                b = it;
            }

            // Assign it before ir so that it keeps the state being left. Swapping the order would
            // make "back" point at the new state.
            if (ir != b) {
                it = ir;
                ir = b;

                // GAME, FINISH and similar states have enter actions here. NONE and PAUSE have
                // none, so entering them only records the change and sends the tracker event.
                switch (ir) {
                    case e.LOSE: __n8f6061cefae0e18c0ef0db0a (c); break;
                    case e.GAME: __n4b2890e60432c10cbe21629d (c); break;
                    case e.FINISH: __n2f892adee62628e7f76c9e33 (c); break;
                    case e.REVIVE: __ncc0629e7ac3021cda5eb21c4 (c); break;
                    case e.STORE: __n2514f58fcb4a5b7b34cd5141 (c); break;
                    case e.SONG: __n771f2df3ed46f744f6d3d2fb (c); break;
                    case e.RENT: __nb251b723bb72260c0cfcd7a5 (c); break;
                    case e.MORE: __n1a441a548bdbd2f2108f3905 (c); break;
                    case e.WHEEL: __n7b4d2f65161cce9ffb2aeaef (c); break;
                    case e.CAPTURE: __n7d5758514e988d68ae62b4a2 (c); break;
                    case e.PROMOTION: __n87d3dfa03196a0aca79be0a1 (c); break;
                }

                Tracker.ScreenView.Send ();
            }
        }

        protected virtual void __n1aaa73ea514dd7045c58c54b ()
        {
            il.UpdateRent ();
        }

        protected virtual void __n0ee2437bddba7e56af07d858 ()
        {
            il.UpdateMore ();
        }

        protected virtual void __nb251b723bb72260c0cfcd7a5 (int b)
        {
            il.OnRent ();
        }

        protected virtual void __n01a3ad61b40f4126d23af78a (int b)
        {
            il.OnPromotion ();
        }

        /// <summary>
        /// Only the "noads" id is handled. It turns ads off and refreshes the settings buttons so a
        /// hidden remove-ads option disappears. A null id or any other id is ignored.
        /// </summary>
        public override void OnPurchaseRestore (string b)
        {
            if (b != null) {
                switch (b) {
                    case "noads":
                        Ad.Disable ();
                        io.more.UpdateButtons ();
                        break;
                }
            }
        }

        public override int GetPlayTime ()
        {
            return ij.lb.lw;
        }

        /// <summary>
        /// Opens settings with argument 1 and shares StartGame's tutorial-gated Ad event.
        /// </summary>
        public void OpenSettings ()
        {
            ChangeState (e.MORE, 1);
            if (!Storage.GetBool ("tutorial")) {
                Tracker.Core.Send (FireEvent.Ad, string.Empty);
                ij.le = true;
            }
        }

        protected virtual void __n8a7182dd45e0670f34645631 ()
        {
            il.UpdateMore ();
        }

        public override int GetCurrency ()
        {
            return ij.lb.lt;
        }

        protected virtual void __nb59842278e0158c3f66ce7dc ()
        {
            il.UpdateStore ();
        }

        protected virtual void __n1fe088c85595a0718e55f6be ()
        {
            il.UpdateStore ();
        }

        protected virtual void __n8f6061cefae0e18c0ef0db0a (int b)
        {
            il.OnLose ();
        }

        protected virtual void __n9097ed88f9484d3ee7fbbd3f ()
        {
            il.UpdateCapture ();
        }

        protected virtual void __n2514f58fcb4a5b7b34cd5141 (int b)
        {
            il.OnStore ();
        }

        protected override void __nec5377058ddb9afa579ca112 ()
        {
            __n479bb3c6dded7e17cdc00785 ();
        }

        protected virtual void __n71d63173858af576e748e64e (int b)
        {
            il.OnMenu ();
        }

        protected virtual void __n183220dff84d6a7cdae191a8 ()
        {
            il.UpdateWheel ();
        }

        public virtual void Reset ()
        {
            im.Clear ();
        }

        protected virtual void __neec87e8d257164106729d382 ()
        {
            il.UpdateSong ();
        }

        protected override void OnStart ()
        {
            base.OnStart ();

            // InitializeServices runs after a 0.1-second delay instead of directly in OnStart.
            Sequence (new Tween[] {
                Tweener_Delay.Delay (this, 0.1),
                Tweener_Misc.Finish (this, InitializeServices)
            });
        }

        protected virtual void __n3e87a88ca2d954d2c880e62b ()
        {
            il.UpdateGame ();
        }

        protected virtual void __n0ebb16e1e8fa3c1eb306726f ()
        {
            il.UpdateRevive ();
        }

        public override Camera GetCamera ()
        {
            return ie.main.GetComponent<Camera> ();
        }

        /// <summary>
        /// Pauses only while in GAME. Other states ignore both backgrounding and returning to the
        /// app.
        /// </summary>
        protected void OnApplicationPause (bool b)
        {
            e c = ir;
            if (c != e.GAME) {
            } else {
                Pause ();
            }
        }

        public override void OnPurchaseReady (string b)
        { }

        protected virtual void __n9572f83f6bfe553dd184b8f3 ()
        {
            il.UpdateMenu ();
        }

        protected virtual void __nc5e29e99c1843678ab0086bf ()
        {
            il.UpdatePromotion ();
        }

        /// <summary>
        /// Per-frame update for the current state. It is called from both Update and another
        /// override, and states without a case get no per-frame work.
        /// </summary>
        protected virtual void __n479bb3c6dded7e17cdc00785 ()
        {
            switch (ir) {
                case e.GAME: __n3e87a88ca2d954d2c880e62b (); break;
                case e.FINISH: __nd30fe7b89c41e6b568b7951d (); break;
                case e.REVIVE: __n0ebb16e1e8fa3c1eb306726f (); break;
                case e.STORE: __nb59842278e0158c3f66ce7dc (); break;
                case e.SONG: __neec87e8d257164106729d382 (); break;
                case e.RENT: __nb91e5171be7e39def09e7b85 (); break;
                case e.MORE: __n0ee2437bddba7e56af07d858 (); break;
                case e.WHEEL: __n183220dff84d6a7cdae191a8 (); break;
                case e.CAPTURE: __n9097ed88f9484d3ee7fbbd3f (); break;
                case e.PROMOTION: __nc5e29e99c1843678ab0086bf (); break;
            }
        }

        protected override void OnApplicationFocus ()
        { }
        protected virtual void __nb8399d31cffffa4f0314a1f8 ()
        {
            il.UpdatePrepare ();
        }

        protected virtual void __ncc0629e7ac3021cda5eb21c4 (int b)
        {
            il.OnRevive ();
        }

        protected virtual void __n8a25f27eb33475446c452ecf (int b)
        {
            il.OnMore ();
        }

        protected virtual void __nbaf1a9d13227da19b25331c3 ()
        {
            il.UpdateSong ();
        }

        protected virtual void __n466dae5b474d2146caf75cc7 ()
        {
            il.UpdateMenu ();
        }

        protected override void __nc48bcc2a644367fcb7cee865 ()
        { }

        protected virtual void __n4b2890e60432c10cbe21629d (int b)
        {
            il.OnGame ();
        }

        protected virtual void __n10672a625c0261badcdd5b09 ()
        {
            il.UpdateCapture ();
        }

        protected virtual void __n9875a6b96896d7b12a4dc962 ()
        {
            il.UpdateCapture ();
        }

        private void InitializeServices ()
        {
            Platform.Tracker.ScreenView.Send ();
            Platform.Ad.Connect ();
            // The advertiser id is preferred. An empty or null id falls back to Unity's device
            // identifier, so Traceback always receives a non-empty key.
            string keyword = global::IronSource.Agent.getAdvertiserId ();
            if (string.IsNullOrEmpty (keyword)) {
                keyword = SystemInfo.deviceUniqueIdentifier;
            }

            SoomlaTraceback.Initialize (Settings.GetInstance ().soomlaID, keyword, false);
            // Order matters: the song list and store data load before saving and before the
            // download. The download's callback is StartGame, which only enters GAME once that
            // step finishes.
            ig.songs.LoadListSong ();
            ig.store.LoadData ();
            ij.Save ();
            ig.songs.DownloadSong (StartGame);
            io.store.OnContent ();
        }

        protected virtual void __nc7829f09ae41265056118fa7 ()
        {
            il.UpdateRevive ();
        }

        protected virtual void __nd30fe7b89c41e6b568b7951d ()
        {
            il.UpdateFinish ();
        }

        protected virtual void __n771f2df3ed46f744f6d3d2fb (int b)
        {
            il.OnSong ();
        }

        public override int GetSessionCount ()
        {
            return ij.lb.ls;
        }

        protected virtual void __n2f892adee62628e7f76c9e33 (int b)
        {
            il.OnFinish ();
        }

        protected override void __n569094e0401d0517ba7e08e8 ()
        {
            il.OnResume ();
        }

        protected virtual void __n7b4d2f65161cce9ffb2aeaef (int b)
        {
            il.OnWheel ();
        }

        [System.Serializable]
        public class Screens
        {
            public Game game;
            public Finish finish;
            public Revive revive;
            public Rent rent;
            public More more;
            public Wheel wheel;
            public Capture capture;
            public Promotion promotion;
            public Store store;
        }

        [System.Serializable]
        public class Popups
        {
            public Process process;
            public Pause pause;
            public Currency currency;
            public Unlock unlock;

            [System.Serializable]
            public class Currency
            {
                public CurrencyMission mission;
                public CurrencyPresent present;
                public CurrencyPromotion promotion;
            }

            [System.Serializable]
            public class Unlock
            {
                public UnlockIndex index;
                public UnlockRandom random;
            }
        }

        [System.Serializable]
        public class Cameras
        {
            public Node parent;
            public Node main;
            public Node share;
            public Node ui;
        }

        [System.Serializable]
        public class Controllers
        {
            public ControllerStore store;
            public ControllerMissions mission;
            public ControllerApplications applications;
            public ControllerNotifications notifications;
            public ControllerSongs songs;
        }

        /// <summary>
        /// Screen and popup states. NONE means "no state" in ChangeState, and there it means "go
        /// back to the previous state".
        /// </summary>
        public enum e
        {
            NONE,
            LOSE,
            GAME,
            FINISH,
            REVIVE,
            STORE,
            SONG,
            RENT,
            MORE,
            WHEEL,
            CAPTURE,
            PROMOTION,
            PAUSE
        }
    }
}
