/*
 * Runs a settings screen with social links, sound, music and vibration switches, ad removal,
 * purchase restore, a services action and a rate button. CustomShow creates the screen's nodes,
 * resets their start positions and fades, and starts their entry tweens; OnShow is called when the
 * background fade ends. UpdateButtons then matches the switches and the ad button to the current
 * Sound, Music, Vibration and Ad states. Services, restore and ad removal go through
 * controller.popups.process, and a false result shakes the pressed button. CustomHide fades the
 * background, then destroys the screen and calls OnHide, which also destroys the social buttons
 * and application.
 */
namespace Telretor.Application.Screens
    {
        using global::System;
        using global::System.Collections;
        using global::System.Collections.Generic;
        using global::UnityEngine;
        using global::DG.Tweening;

        using Telretor;
        using Telretor.Application;
        using Telretor.Application.Misc;
        using Telretor.Application.Misc.Buttons;
        using Telretor.Application.Popups;
        using Telretor.Audio;
        using Telretor.Entities;
        using Telretor.Platform;
        
        /// <summary>
        /// Every handler and Update method is virtual, so a subclass can replace one step without
        /// copying the show and hide sequences.
        /// </summary>
        public class More : Screen
        {
            /// <summary>
            /// Being serializable lets Unity show these grouped references in the inspector, where
            /// they must be assigned before the screen is shown.
            /// </summary>
            [System.Serializable]
            public struct Buttons
            {
                public Button facebook, twitter, instagram, services, restore, ad, rate, close;
                public Switch sound, music, vibration;
            }

            [System.Serializable]
            public struct Texts
            {
                public Text title, sound, music, vibration;
            }

            #region REFERENCES
            [Header("More references")]
            public Buttons buttons;
            public Texts texts;

            [Header("More references")]
            public Node container, bix, biy, background, application;
            #endregion

            #region EVENTS
            /// <summary>
            /// The state change is passed as Hide's completion callback, so it runs only after the
            /// hide sequence has finished.
            /// </summary>
            public virtual void OnClose()
            {
                Hide(() =>
                {
                    controller.ChangeState(Controller.State.NONE, 0);
                });
            }

            public virtual void OnFacebook()
            {
                Media.OpenFacebook();
            }

            public virtual void OnTwitter()
            {
                Media.OpenTwitter();
            }

            public virtual void OnInstagram()
            {
                Media.OpenInstagram();
            }

            public virtual void OnRate()
            {
                Media.OpenReview();
            }

            public virtual void OnMediations()
            {
                Ad.Show(Ad.Type.VIDEO, null, null);
            }

            public virtual void OnSound()
            {
                Sound.ChangeState();
            }

            public virtual void OnMusic()
            {
                Music.ChangeState();
            }

            /// <summary>
            /// The state is toggled first and read afterwards, so the switch acts on the new state:
            /// turning vibration on plays MSG_1 at once and MSG_2 0.1 later, and turning it off
            /// plays nothing.
            /// </summary>
            public virtual void OnVibration()
            {
                Vibration.ChangeState();

                switch (Vibration.CurrentState)
                {
                    case Vibration.State.ENABLE:

                        controller.Sequence(
                            controller.Delay(0),
                            controller.Finish(() => { Vibration.Vibrate(Vibration.Vibrations.MSG_1); }),

                            controller.Delay(0.1),
                            controller.Finish(() => { Vibration.Vibrate(Vibration.Vibrations.MSG_2); }));
                        break;

                    case Vibration.State.DISABLE:

                        break;
                }
            }

            /// <summary>
            /// Only ENABLE and DISABLE are handled; any other state leaves the switch as it is.
            /// UpdateSound and UpdateMusic follow the same pattern.
            /// </summary>
            protected virtual void UpdateVibration()
            {
                switch (Vibration.CurrentState)
                {
                    case Vibration.State.ENABLE:

                        buttons.vibration.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Vibration.State.DISABLE:

                        buttons.vibration.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            /// <summary>
            /// The popup reports a bool to the callback, and only a false result has a visible
            /// effect, the shake in Open_Services.
            /// </summary>
            public virtual void OnServices()
            {
                controller.popups.process.Show(Process.Type.SERVICES, (success) => { Open_Services(success); }, string.Empty);
            }

            public virtual void OnRestore()
            {
                controller.popups.process.Show(Process.Type.PURCHASE_RESTORE, (b) => { Open_Restore(b); }, string.Empty);
            }

            /// <summary>
            /// Unlike services and restore, this call passes "0" instead of an empty string as its
            /// last argument.
            /// </summary>
            public virtual void OnAd()
            {
                controller.popups.process.Show(Process.Type.PURCHASE, (b) => { Open_Ad(b); }, "0");
            }
            #endregion
            #region FUNCITONS

            protected virtual void UpdateSound()
            {
                switch (Sound.CurrentState)
                {
                    case Sound.State.ENABLE:

                        buttons.sound.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Sound.State.DISABLE:

                        buttons.sound.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            protected virtual void UpdateMusic()
            {
                switch (Music.CurrentState)
                {
                    case Music.State.ENABLE:

                        buttons.music.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Music.State.DISABLE:

                        buttons.music.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            /// <summary>
            /// On success ads are disabled and the button is refreshed, which takes it to the
            /// DISABLE branch of UpdateAdButton. On failure it shakes by 10, -20, 20 and -10 on x.
            /// The offsets sum to 0, so the button ends where it started, after four 0.1 steps, 0.4
            /// in all.
            /// </summary>
            private void Open_Ad(bool success)
            {
                if (success == true)
                {
                    Ad.Disable();

                    UpdateAdButton();
                }
                else
                {
                    buttons.ad.Sequence(
                            buttons.ad.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                            buttons.ad.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                            buttons.ad.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                            buttons.ad.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            /// <summary>
            /// Success does nothing here. Failure plays the same four-step shake as the ad button.
            /// </summary>
            private void Open_Services(bool success)
            {
                if (!success)
                {
                    buttons.services.Sequence(
                        buttons.services.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                        buttons.services.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                        buttons.services.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                        buttons.services.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            /// <summary>
            /// Same shake on failure as Open_Services, applied to the restore button.
            /// </summary>
            private void Open_Restore(bool success)
            {
                if (success == false)
                {
                    buttons.restore.Sequence(
                        buttons.restore.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                        buttons.restore.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                        buttons.restore.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                        buttons.restore.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            /// <summary>
            /// The rate button is removed for counts below 5: with 4 sessions it is destroyed, with
            /// 5 or more it stays.
            /// </summary>
            private void UpdateRate()
            {
                if (controller.counter.data.sessions < 5)
                {
                    buttons.rate.Destroy(true);
                }
            }

            /// <summary>
            /// Interaction and color change together, so a disabled ad button can't be pressed and
            /// shows the disabled color.
            /// </summary>
            protected virtual void UpdateAdButton()
            {
                switch (Ad.state)
                {
                    case Ad.State.ENABLE:

                        buttons.ad.SetInteractions(true);

                        buttons.ad.SetColor(1, 0.7254902f, 0);
                        break;

                    case Ad.State.DISABLE:

                        buttons.ad.SetInteractions(false);

                        // Equal red, green and blue components give a grey for the disabled state.
                        buttons.ad.SetColor(0.4862745f, 0.4862745f, 0.4862745f);
                        break;
                }
            }

            /// <summary>
            /// Called at the end of CustomShow and after a successful ad purchase. The vibration
            /// label and switch are created or destroyed as a pair, so the row never shows only one
            /// of them.
            /// </summary>
            public virtual void UpdateButtons()
            {
                UpdateAdButton();
                UpdateSound();
                UpdateMusic();
                UpdateVibration();
                UpdateRate();

                if (Vibration.Support())
                {
                    texts.vibration.Create(true);
                    buttons.vibration.Create(true);
                }
                else
                {
                    texts.vibration.Destroy(true);
                    buttons.vibration.Destroy(true);
                }
            }
            #endregion
            #region SCREEN
            /// <summary>
            /// Create(true) on the screen comes first so its children can then be created and
            /// animated.
            /// </summary>
            public override bool CustomShow()
            {
                #region BACKGROUND
                Create(true);
                
                // The background starts fully transparent and fades to 1 over 0.2, and OnShow runs
                // only when that fade ends.
                background.Create(true);

                background.SetFade(0);

                background.Sequence(
                    background.Fade(0.2, 1),

                    background.Finish(() => { OnShow(); }));
                #endregion

                #region CONTANIER
                container.Create(true);

                // The container starts at y 400 and moves to (0, 90, 0) over 0.6 with an elastic
                // ease.
                container.SetPosition(0, 400);

                container.Sequence(
                    container.Move(0.6, 0, 90, 0).SetEase(Ease.OutElastic, 0, 0.6f));
                #endregion

                #region TITLE
                texts.title.Create(true);

                // The title starts at y 90 and MoveBy -245 brings it to y -155.
                texts.title.SetPosition(0, 90);

                texts.title.Sequence(
                    texts.title.MoveBy(0.6, 0, -245).SetEase(Ease.OutElastic, 0, 0.6f));
                #endregion

                #region CLOSE
                buttons.close.Create(true);

                // The close button follows the same path, from (110, 90) to (110, -155), and can
                // only be pressed once its move has finished.
                buttons.close.SetPosition(110, 90);

                buttons.close.Sequence(
                    buttons.close.MoveBy(0.6, 0, -245).SetEase(Ease.OutElastic, 0, 0.6f),

                    buttons.close.Finish(() => { buttons.close.SetInteractions(true); }));
                #endregion

                #region FACEBOOK
                // Each social button has running tweens stopped before its position and fade are
                // reset, so an earlier animation can't override the new start values.
                buttons.facebook.Create(true);

                buttons.facebook.StopTweens(false);

                // Starts at (-150, 270) and moves up by 100 to y 370. The fade and the move are
                // separate sequences with the same delay, passed together to Spawn.
                buttons.facebook.SetPosition(-150, 270);

                // Facebook fades over 0.2 with InOutSine, while twitter and instagram fade over
                // 0.6 with the elastic ease.
                buttons.facebook.SetFade(0);

                buttons.facebook.Spawn(
                    buttons.facebook.Sequence(
                        buttons.facebook.Delay(0),

                        buttons.facebook.Fade(0.2, 1).SetEase(Ease.InOutSine)
                    ),

                    buttons.facebook.Sequence(
                        buttons.facebook.Delay(0),

                        buttons.facebook.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        buttons.facebook.Finish(() => { buttons.facebook.SetInteractions(true); })
                    ));
                #endregion

                #region TWITTER
                buttons.twitter.Create(true);

                buttons.twitter.StopTweens(false);

                // Twitter's delay of 0.1 falls between facebook's 0 and instagram's 0.2, so the
                // three buttons enter one after another from left to right.
                buttons.twitter.SetPosition(0, 270);

                buttons.twitter.SetFade(0);

                buttons.twitter.Spawn(
                    buttons.twitter.Sequence(
                        buttons.twitter.Delay(0.1),

                        buttons.twitter.Fade(0.6, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                    ),

                    buttons.twitter.Sequence(
                        buttons.twitter.Delay(0.1),

                        buttons.twitter.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        buttons.twitter.Finish(() => { buttons.twitter.SetInteractions(true); })
                    ));

                #endregion

                #region INSTAGRAM
                buttons.instagram.Create(true);

                buttons.instagram.StopTweens(false);

                buttons.instagram.SetPosition(150, 270);

                buttons.instagram.SetFade(0);

                buttons.instagram.Spawn(
                    buttons.instagram.Sequence(
                        buttons.instagram.Delay(0.2),

                        buttons.instagram.Fade(0.6, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                    ),

                    buttons.instagram.Sequence(
                        buttons.instagram.Delay(0.2),

                        buttons.instagram.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        buttons.instagram.Finish(() => { buttons.instagram.SetInteractions(true); })
                    ));
                #endregion

                // OnHide destroys application with the social buttons; it is created again on
                // every show.
                application.Create(true);
                
                // Runs after every node above has been created, so the rate and vibration Destroy
                // calls inside it come after their creation and are not undone within this method.
                UpdateButtons();

                // Returning true reports that this override handled the show.
                return true;
            }

            public override void OnShow()
            {
                base.OnShow();
            }

            /// <summary>
            /// The background fades to 0 over 0.1, half the time of the show fade. Destroy and
            /// OnHide run only after that fade finishes.
            /// </summary>
            public override bool CustomHide()
            {
                background.Sequence(
                    background.Fade(0.1, 0),

                    background.Finish(() =>
                    {
                        Destroy(true);
                        
                        OnHide();
                    }));

                return true;
            }

            /// <summary>
            /// The base hide logic runs first, and then the nodes that CustomShow rebuilds are
            /// destroyed.
            /// </summary>
            public override void OnHide()
            {
                base.OnHide();

                // The social buttons and application are destroyed on hide; CustomShow creates them
                // again and sets the buttons' position and fade anew.
                buttons.facebook.Destroy(true);
                buttons.twitter.Destroy(true);
                buttons.instagram.Destroy(true);
                application.Destroy(true);
            }
            #endregion
        }
    }
