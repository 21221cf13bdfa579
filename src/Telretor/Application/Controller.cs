/*
 * Drives the game as a state machine. ChangeState stores the state being left in previousState,
 * sets state, runs the matching On* enter method and sends a screen-view event. Each frame, Update
 * calls UpdateState, which runs the matching Update* method. Almost every enter and update method
 * forwards to the method of the same name on environment. OnStart waits through a short tween
 * sequence before InitializeServices, which connects ads, initializes SoomlaTraceback, loads songs
 * and store data and starts the song download; that download's callback, StartGame, switches to
 * GAME.
 */
using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Application.Screens;
using Telretor.Controllers;
using Telretor.Platform;
using Soomla.Traceback;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// Central state machine for the game: state holds the current screen or popup state and
    /// previousState holds the previous one, and per-frame work and enter actions are dispatched
    /// on state.
    /// </summary>
    public class Controller : global::Telretor.Controllers.Controller
    {
        /// <summary>
        /// Header only groups the fields that follow under a label in the Unity Inspector; it has
        /// no effect at run time.
        /// </summary>
        [Header("Controller references")]
        public Cameras cameras;
        /// <summary>
        /// new hides the base class's member of the same name. Code typed as this Controller
        /// reaches this nested set (store, mission, applications, notifications, songs), while code
        /// typed as the base class still sees the base member.
        /// </summary>
        public new Controllers controllers;

        public Character character;
        public Control control;
        public Counter counter;
        public Generator generator;
        public Environment environment;
        public Elements elements;

        /// <summary>
        /// Also declared with new, so the same hiding rule applies: only references typed as this
        /// Controller see this nested Screens group.
        /// </summary>
        public new Screens screens;
        public Popups popups;

        [Header("Controller references")]
        public RenderTexture renderTexture;

        /// <summary>
        /// HideInInspector keeps this out of the Inspector. As an enum field it starts at 0, which
        /// is NONE, until ChangeState moves it.
        /// </summary>
        [HideInInspector] public State state;
        /// <summary>
        /// Also starts at NONE. A ChangeState() with no argument before any real change therefore
        /// resolves to NONE, equals state, and does nothing.
        /// </summary>
        [HideInInspector] public State previousState;

        /// <summary>
        /// Enter methods take the argument passed to ChangeState so that they share one signature,
        /// but this one and its siblings do not read it; the work is left to environment.
        /// </summary>
        protected virtual void OnCapture (int argument)
        {
            environment.OnCapture ();
        }

        protected virtual void __n266d517bd3e5428e76a09f54 ()
        {
            environment.UpdateCapture ();
        }

        /// <summary>
        /// Unity calls Update once per frame, and all per-frame work goes through UpdateState. To
        /// change frame behaviour for one state, override its Update* method.
        /// </summary>
        protected override void Update ()
        {
            UpdateState ();
        }

        /// <summary>
        /// These getters read straight from counter.data, so they give whatever the counter holds
        /// at call time, with no caching here.
        /// </summary>
        public override int GetBeginCurrency ()
        {
            // counter and counter.data must be assigned before any of these getters runs, or the
            // field access throws.
            return counter.data.beginCurrency;
        }

        protected override void OnPause ()
        {
            environment.OnPause ();
        }

        /// <summary>
        /// An open currency present popup overrides every state and returns "Fail" first. The STORE
        /// case also depends on screens.store.tabIndex: 0 and 7 have their own returns, and every
        /// other value shares one result.
        /// </summary>
        public override string __n8753ed684b12aa8b32933fe3 ()
        {
            if (popups.currency.present.status.shown) {
                return "Fail";
            }

            // The default branch lowers the enum name, so LOSE gives "lose" and PAUSE gives
            // "pause".
            State b = state;
            switch (b) {
                case State.NONE: return "com.soomla.traceback.unity.SoomlaTraceback";
                case State.STORE:
                    // Trace: tabIndex 0 skips the outer if and reaches the last return of this
                    // case; 7 returns inside the inner if; 3 or -1 reach the shared return after
                    // it.
                    int c = screens.store.tabIndex;
                    if (c != 0) {
                        if (c == 7) {
                            return "Unity Audio";
                        }

                        return "com.soomla.traceback.unity.SoomlaTraceback";
                    }

                    return "_EmissionMap";
                case State.MORE: return "getFileDescriptor";
                case State.PROMOTION: return "versionCode";
                case State.FINISH: return ")";
                case State.WHEEL: return "Platform/";
                case State.GAME: return "com.unity3d.player.UnityPlayer";
                default: return state.ToString ().ToLower ();
            }
        }

        protected virtual void __n53134e1ade34be6d183f9bdd ()
        {
            environment.UpdateRent ();
        }

        protected virtual void __nd1b34ecee00ab9632558f2f6 (int b)
        {
            environment.OnWheel ();
        }

        protected virtual void __n9958a8fec1c4e61bbd05a6b7 (int b)
        {
            environment.OnLose ();
        }

        protected virtual void __n4816a1613c2f394f1add47cf ()
        {
            environment.UpdateSong ();
        }

        /// <summary>
        /// The shown present popup is checked first and gives "gift". After that, state picks the
        /// name, and STORE splits by tab index: tab 1 gives "shop_platform" and tab 5 gives "shop".
        /// States without a case (LOSE, REVIVE, SONG, RENT, CAPTURE, PAUSE) fall to default, so
        /// REVIVE gives "revive".
        /// </summary>
        public override string GetScreenName ()
        {
            if (popups.currency.present.status.shown) {
                return "gift";
            }

            switch (state) {
                case State.NONE: return "loading";
                case State.STORE:
                    switch (screens.store.tabIndex) {
                        case 0: return "shop_ball";
                        case 1: return "shop_platform";
                        case 2: return "shop_song";
                        default: return "shop";
                    }
                case State.MORE: return "settings";
                case State.PROMOTION: return "daily_reward";
                case State.FINISH: return "retry";
                case State.WHEEL: return "spin";
                case State.GAME: return "action_phase";
                default: return state.ToString ().ToLower ();
            }
        }

        protected virtual void __n1386d885dc82cce908aa714f (int b)
        {
            environment.OnPrepare ();
        }

        protected virtual void __n3783f3886304c11e678aba37 ()
        {
            environment.UpdateMore ();
        }

        protected override void OnResume ()
        {
            environment.OnResume ();
        }

        protected virtual void __nb61cb255f8326aebed4392f6 (int b)
        {
            environment.OnEndLess ();
        }

        protected virtual void OnPromotion (int argument)
        {
            environment.OnPromotion ();
        }

        /// <summary>
        /// Overrides the base member with an empty body, so calling it on this controller has no
        /// effect.
        /// </summary>
        public override void __n68d7aa22da06477df9991c97 (string b)
        { }

        protected virtual void __nca887a3d8de43b5efff27b29 ()
        {
            environment.UpdateSong ();
        }

        protected virtual void OnMore (int argument)
        {
            environment.OnMore ();
        }

        protected virtual void UpdateRent ()
        {
            environment.UpdateRent ();
        }

        protected virtual void __n845c8e436d970d086d510c7a (int b)
        {
            environment.OnRestart ();
        }

        /// <summary>
        /// Runs as the song-download callback. Before the "tutorial" flag is set, an Ad event is
        /// sent and counter.tutorialTracked is raised on every call, because the flag is only read
        /// here and never written.
        /// </summary>
        private void StartGame ()
        {
            // ChangeState runs before the tutorial check, so the GAME enter action and the
            // screen-view send come first. If state is already GAME, ChangeState does nothing, but
            // the check below still runs.
            ChangeState (State.GAME);
            if (!Storage.GetBool ("tutorial")) {
                Tracker.Core.Send (FireEvent.Ad, string.Empty);
                counter.tutorialTracked = true;
            }
        }

        protected virtual void __n8310fa26db7af29ef450d3f9 (int b)
        {
            environment.OnRevive ();
        }

        protected virtual void __n6c3bc1b84d799157699c7cca ()
        {
            environment.UpdateMore ();
        }

        /// <summary>
        /// Calling with no argument (NONE) swaps back to the previous state. A call that matches
        /// the current state does nothing: no enter action and no tracker send. argument is passed
        /// through to the enter action.
        /// </summary>
        public virtual void ChangeState (State newState = State.NONE, int argument = 0)
        {
            // Trace: after moving from GAME to STORE, previousState is GAME. ChangeState() turns
            // NONE into GAME, then previousState becomes STORE, so a second ChangeState() goes
            // back to STORE.
            if (newState == State.NONE) {
                newState = previousState;
            }

            // Assign previousState before state so that it keeps the state being left. Swapping
            // the order would make "back" point at the new state.
            if (state != newState) {
                previousState = state;
                state = newState;

                // NONE and PAUSE have no case here. Entering them still updates state and
                // previousState and sends the screen view. NONE is reachable when previousState is
                // NONE and ChangeState() is called from another state.
                switch (state) {
                    case State.LOSE: OnLose (argument); break;
                    case State.GAME: OnGame (argument); break;
                    case State.FINISH: OnFinish (argument); break;
                    case State.REVIVE: OnRevive (argument); break;
                    case State.STORE: OnStore (argument); break;
                    case State.SONG: OnSong (argument); break;
                    case State.RENT: OnRent (argument); break;
                    case State.MORE: OnMore (argument); break;
                    case State.WHEEL: OnWheel (argument); break;
                    case State.CAPTURE: OnCapture (argument); break;
                    case State.PROMOTION: OnPromotion (argument); break;
                }

                // Sent only when the state really changed, and only after the enter action has
                // run.
                Tracker.ScreenView.Send ();
            }
        }

        protected virtual void __n1aaa73ea514dd7045c58c54b ()
        {
            environment.UpdateRent ();
        }

        protected virtual void UpdateMore ()
        {
            environment.UpdateMore ();
        }

        protected virtual void OnRent (int argument)
        {
            environment.OnRent ();
        }

        protected virtual void __n01a3ad61b40f4126d23af78a (int b)
        {
            environment.OnPromotion ();
        }

        /// <summary>
        /// Only the id "noads" is handled: it disables ads and refreshes the More screen's buttons.
        /// A null id or any other id does nothing.
        /// </summary>
        public override void OnPurchaseRestore (string id)
        {
            if (id != null) {
                switch (id) {
                    case "noads":
                        Ad.Disable ();
                        screens.more.UpdateButtons ();
                        break;
                }
            }
        }

        public override int GetPlayTime ()
        {
            return counter.data.playTime;
        }

        /// <summary>
        /// Enters MORE with argument 1, which OnMore does not read, then runs the same tutorial
        /// check as StartGame.
        /// </summary>
        public void OpenSettings ()
        {
            ChangeState (State.MORE, 1);
            if (!Storage.GetBool ("tutorial")) {
                Tracker.Core.Send (FireEvent.Ad, string.Empty);
                counter.tutorialTracked = true;
            }
        }

        protected virtual void __n8a7182dd45e0670f34645631 ()
        {
            environment.UpdateMore ();
        }

        public override int GetCurrency ()
        {
            return counter.data.currency;
        }

        protected virtual void UpdateStore ()
        {
            environment.UpdateStore ();
        }

        protected virtual void __n1fe088c85595a0718e55f6be ()
        {
            environment.UpdateStore ();
        }

        protected virtual void OnLose (int argument)
        {
            environment.OnLose ();
        }

        protected virtual void UpdateCapture ()
        {
            environment.UpdateCapture ();
        }

        protected virtual void OnStore (int argument)
        {
            environment.OnStore ();
        }

        protected override void __nec5377058ddb9afa579ca112 ()
        {
            UpdateState ();
        }

        protected virtual void __n71d63173858af576e748e64e (int b)
        {
            environment.OnMenu ();
        }

        protected virtual void UpdateWheel ()
        {
            environment.UpdateWheel ();
        }

        public virtual void Reset ()
        {
            elements.Clear ();
        }

        protected virtual void UpdateSong ()
        {
            environment.UpdateSong ();
        }

        /// <summary>
        /// base.OnStart runs first. The sequence then runs a delay of 0.1 followed by a finish step
        /// that calls InitializeServices, so services start after the first frames rather than
        /// inside OnStart.
        /// </summary>
        protected override void OnStart ()
        {
            base.OnStart ();

            Sequence (new Tween[] {
                Tweener_Delay.Delay (this, 0.1),
                Tweener_Misc.Finish (this, InitializeServices)
            });
        }

        protected virtual void UpdateGame ()
        {
            environment.UpdateGame ();
        }

        protected virtual void UpdateRevive ()
        {
            environment.UpdateRevive ();
        }

        public override Camera GetCamera ()
        {
            // GetComponent runs on every call, and Unity returns null when cameras.main carries no
            // Camera.
            return cameras.main.GetComponent<Camera> ();
        }

        /// <summary>
        /// pauseStatus is not read, so Pause is called on every pause callback Unity raises while
        /// state is GAME, whether the app is pausing or resuming.
        /// </summary>
        protected void OnApplicationPause (bool pauseStatus)
        {
            if (state == State.GAME) {
                Pause ();
            }
        }

        public override void OnPurchaseReady (string id)
        { }

        protected virtual void __n9572f83f6bfe553dd184b8f3 ()
        {
            environment.UpdateMenu ();
        }

        protected virtual void UpdatePromotion ()
        {
            environment.UpdatePromotion ();
        }

        protected virtual void UpdateState ()
        {
            // NONE, LOSE and PAUSE have no case, so nothing runs per frame in them. LOSE still has
            // an enter action through ChangeState.
            switch (state) {
                case State.GAME: UpdateGame (); break;
                case State.FINISH: UpdateFinish (); break;
                case State.REVIVE: UpdateRevive (); break;
                case State.STORE: UpdateStore (); break;
                case State.SONG: UpdateSong (); break;
                case State.RENT: UpdateRent (); break;
                case State.MORE: UpdateMore (); break;
                case State.WHEEL: UpdateWheel (); break;
                case State.CAPTURE: UpdateCapture (); break;
                case State.PROMOTION: UpdatePromotion (); break;
            }
        }

        /// <summary>
        /// Empty override: focus changes cause no action on this controller.
        /// </summary>
        protected override void OnApplicationFocus ()
        { }
        protected virtual void __nb8399d31cffffa4f0314a1f8 ()
        {
            environment.UpdatePrepare ();
        }

        protected virtual void OnRevive (int argument)
        {
            environment.OnRevive ();
        }

        protected virtual void __n8a25f27eb33475446c452ecf (int b)
        {
            environment.OnMore ();
        }

        protected virtual void __nbaf1a9d13227da19b25331c3 ()
        {
            environment.UpdateSong ();
        }

        protected virtual void __n466dae5b474d2146caf75cc7 ()
        {
            environment.UpdateMenu ();
        }

        protected override void __nc48bcc2a644367fcb7cee865 ()
        { }

        protected virtual void OnGame (int argument)
        {
            environment.OnGame ();
        }

        protected virtual void __n10672a625c0261badcdd5b09 ()
        {
            environment.UpdateCapture ();
        }

        protected virtual void __n9875a6b96896d7b12a4dc962 ()
        {
            environment.UpdateCapture ();
        }

        /// <summary>
        /// The order matters. The song list must be loaded before DownloadSong, because the current
        /// level is read by index from that list. The advertiser id becomes the SoomlaTraceback
        /// user id, and the device's unique identifier is used instead when the id is null or
        /// empty.
        /// </summary>
        private void InitializeServices ()
        {
            // Runs before StartGame changes the state, so this send covers the state the
            // controller holds at that point.
            Tracker.ScreenView.Send ();
            Ad.Connect ();
            string userId = global::IronSource.Agent.getAdvertiserId ();
            if (string.IsNullOrEmpty (userId)) {
                userId = SystemInfo.deviceUniqueIdentifier;
            }

            SoomlaTraceback.Initialize (Settings.GetInstance ().soomlaID, userId, false);
            controllers.songs.LoadListSong ();
            controllers.store.LoadData ();
            counter.Save ();
            // DownloadSong calls StartGame after it sets or clears the clip. GAME is therefore
            // entered whether or not the song file exists.
            controllers.songs.DownloadSong (StartGame);
            screens.store.OnContent ();
        }

        protected virtual void __nc7829f09ae41265056118fa7 ()
        {
            environment.UpdateRevive ();
        }

        protected virtual void UpdateFinish ()
        {
            environment.UpdateFinish ();
        }

        protected virtual void OnSong (int argument)
        {
            environment.OnSong ();
        }

        public override int GetSessionCount ()
        {
            return counter.data.sessions;
        }

        protected virtual void OnFinish (int argument)
        {
            environment.OnFinish ();
        }

        protected override void __n569094e0401d0517ba7e08e8 ()
        {
            environment.OnResume ();
        }

        protected virtual void OnWheel (int argument)
        {
            environment.OnWheel ();
        }

        /// <summary>
        /// Serializable lets Unity show and fill this group of screen references as one nested
        /// block on the controller in the Inspector.
        /// </summary>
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
        /// NONE must stay first. It is the value 0 that state and previousState start with, and
        /// ChangeState reads it as "go back to previousState".
        /// </summary>
        public enum State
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
