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
        /// Extra-options screen: social links, store rating, sound/music/vibration switches, ad
        /// removal, purchase restore and account services; it slides and fades in on show and fades
        /// out on hide.
        /// </summary>
        public class More : Screen
        {
            [System.Serializable]
            public struct Buttons
            {
                public Button facebook, twitter, instagram, services, restore, ad, rate, close;
                public Misc.Buttons.Switch sound, music, vibration;
            }

            [System.Serializable]
            public struct Texts
            {
                public Text title, sound, music, vibration;
            }

            #region REFERENCES
            [Header("More references")]
            public Buttons biu;
            public Texts biv;

            [Header("More references")]
            public Node biw, bix, biy, biz, bja;
            #endregion

            #region EVENTS
            public virtual void OnClose()
            {
                // The state change waits for the hide to finish, so the controller moves on only
                // after the screen has faded out.
                Hide(() =>
                {
                    bmo.ChangeState(Controller.e.NONE, 0);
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

            public virtual void OnVibration()
            {
                Vibration.ChangeState();

                switch (Vibration.CurrentState)
                {
                    case Vibration.State.ENABLE:

                        // Two pulses 0.1 seconds apart, played only when vibration has just been
                        // switched on, so the player feels the new setting at once; switching it
                        // off stays silent.
                        bmo.Sequence(
                            bmo.Delay(0),
                            bmo.Finish(() => { Vibration.Vibrate(Vibration.Vibrations.MSG_1); }),

                            bmo.Delay(0.1),
                            bmo.Finish(() => { Vibration.Vibrate(Vibration.Vibrations.MSG_2); }));
                        break;

                    case Vibration.State.DISABLE:

                        break;
                }
            }

            protected virtual void UpdateVibration()
            {
                switch (Vibration.CurrentState)
                {
                    case Vibration.State.ENABLE:

                        // The second argument is false for every switch here, as the switch only
                        // mirrors a state that already exists.
                        biu.vibration.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Vibration.State.DISABLE:

                        biu.vibration.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            public virtual void OnServices()
            {
                // The callback flag reports success; only a failed result changes the screen, by
                // shaking the services button.
                bmo.ip.process.Show(Process.Type.SERVICES, (b) => { Open_Services(b); }, string.Empty);
            }

            public virtual void OnRestore()
            {
                bmo.ip.process.Show(Process.Type.PURCHASE_RESTORE, (b) => { Open_Restore(b); }, string.Empty);
            }

            public virtual void OnAd()
            {
                // Only this purchase passes "0" as the last argument; services and restore pass an
                // empty string.
                bmo.ip.process.Show(Process.Type.PURCHASE, (b) => { Open_Ad(b); }, "0");
            }
            #endregion
            #region FUNCITONS

            protected virtual void UpdateSound()
            {
                switch (Sound.CurrentState)
                {
                    case Sound.State.ENABLE:

                        biu.sound.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Sound.State.DISABLE:

                        biu.sound.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            protected virtual void UpdateMusic()
            {
                switch (Music.CurrentState)
                {
                    case Music.State.ENABLE:

                        biu.music.ChangeState(Switch.SWITCH.ENABLE, false);
                        break;
                    case Music.State.DISABLE:

                        biu.music.ChangeState(Switch.SWITCH.DISABLE, false);
                        break;
                }
            }

            private void Open_Ad(bool b)
            {
                if (b == true)
                {
                    // Ad.Disable must run before UpdateAdButton so the button reads the DISABLE
                    // state and greys out and stops taking input.
                    Ad.Disable();

                    UpdateAdButton();
                }
                else
                {
                    // Shake of 10, -20, 20, -10 units sideways, which sums to zero so the button
                    // ends where it started; each step takes 0.1 seconds, 0.4 in all.
                    biu.ad.Sequence(
                            biu.ad.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                            biu.ad.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                            biu.ad.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                            biu.ad.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            private void Open_Services(bool b)
            {
                if (b == false)
                {
                    biu.services.Sequence(
                        biu.services.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                        biu.services.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                        biu.services.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                        biu.services.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            private void Open_Restore(bool b)
            {
                if (b == false)
                {
                    biu.restore.Sequence(
                        biu.restore.MoveBy(0.1, 10, 0).SetEase(Ease.InSine),
                        biu.restore.MoveBy(0.1, -20, 0).SetEase(Ease.InSine),
                        biu.restore.MoveBy(0.1, 20, 0).SetEase(Ease.InSine),

                        biu.restore.MoveBy(0.1, -10, 0).SetEase(Ease.InSine));
                }
            }

            private void UpdateRate()
            {
                // The rate button is removed while this value is below 5, hiding it from new
                // players; at 5 or more it is left as it is.
                if (bmo.ij.lb.ls < 5)
                {
                    // Once destroyed here, nothing on this screen creates the rate button again.
                    biu.rate.Destroy(true);
                }
            }

            protected virtual void UpdateAdButton()
            {
                switch (Ad.state)
                {
                    case Ad.State.ENABLE:

                        biu.ad.SetInteractions(true);

                        // Gold tint for an ad-removal offer that can still be bought; the grey
                        // below marks the purchase as done.
                        biu.ad.SetColor(1, 0.7254902f, 0);
                        break;

                    case Ad.State.DISABLE:

                        biu.ad.SetInteractions(false);

                        biu.ad.SetColor(0.4862745f, 0.4862745f, 0.4862745f);
                        break;
                }
            }

            public virtual void UpdateButtons()
            {
                UpdateAdButton();
                UpdateSound();
                UpdateMusic();
                UpdateVibration();
                UpdateRate();

                // The vibration label and switch are created or destroyed together, so a device
                // without vibration shows neither.
                if (Vibration.Support())
                {
                    biv.vibration.Create(true);
                    biu.vibration.Create(true);
                }
                else
                {
                    biv.vibration.Destroy(true);
                    biu.vibration.Destroy(true);
                }
            }
            #endregion
            #region SCREEN
            public override bool CustomShow()
            {
                #region BACKGROUND
                // The screen itself is created before its children so they exist under a live
                // parent.
                Create(true);
                
                biz.Create(true);

                biz.SetFade(0);

                // OnShow runs only after the 0.2 second background fade ends, not when CustomShow
                // returns.
                biz.Sequence(
                    biz.Fade(0.2, 1),

                    biz.Finish(() => { OnShow(); }));
                #endregion

                #region CONTANIER
                biw.Create(true);

                // The container starts 400 units up and drops to 90 over 0.6 seconds with an
                // elastic ease.
                biw.SetPosition(0, 400);

                biw.Sequence(
                    biw.Move(0.6, 0, 90, 0).SetEase(Ease.OutElastic, 0, 0.6f));
                #endregion

                #region TITLE
                biv.title.Create(true);

                // Title and close button start at 90 and move down by 245, ending at -155.
                biv.title.SetPosition(0, 90);

                biv.title.Sequence(
                    biv.title.MoveBy(0.6, 0, -245).SetEase(Ease.OutElastic, 0, 0.6f));
                #endregion

                #region CLOSE
                biu.close.Create(true);

                // The close button takes input only after its drop ends, so it cannot be pressed
                // mid-animation.
                biu.close.SetPosition(110, 90);

                biu.close.Sequence(
                    biu.close.MoveBy(0.6, 0, -245).SetEase(Ease.OutElastic, 0, 0.6f),

                    biu.close.Finish(() => { biu.close.SetInteractions(true); }));
                #endregion

                #region FACEBOOK
                biu.facebook.Create(true);

                // Old tweens are stopped first so a repeated show does not run against a fade or
                // move still in progress.
                biu.facebook.StopTweens(false);

                biu.facebook.SetPosition(-150, 270);

                biu.facebook.SetFade(0);

                // Fade and move run side by side; facebook, twitter and instagram start 0, 0.1 and
                // 0.2 seconds in, giving a staggered rise of 100 units from 270.
                biu.facebook.Spawn(
                    biu.facebook.Sequence(
                        biu.facebook.Delay(0),

                        biu.facebook.Fade(0.2, 1).SetEase(Ease.InOutSine)
                    ),

                    biu.facebook.Sequence(
                        biu.facebook.Delay(0),

                        biu.facebook.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        biu.facebook.Finish(() => { biu.facebook.SetInteractions(true); })
                    ));
                #endregion

                #region TWITTER
                biu.twitter.Create(true);

                biu.twitter.StopTweens(false);

                biu.twitter.SetPosition(0, 270);

                biu.twitter.SetFade(0);

                biu.twitter.Spawn(
                    biu.twitter.Sequence(
                        biu.twitter.Delay(0.1),

                        biu.twitter.Fade(0.6, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                    ),

                    biu.twitter.Sequence(
                        biu.twitter.Delay(0.1),

                        biu.twitter.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        biu.twitter.Finish(() => { biu.twitter.SetInteractions(true); })
                    ));

                #endregion

                #region INSTAGRAM
                biu.instagram.Create(true);

                biu.instagram.StopTweens(false);

                biu.instagram.SetPosition(150, 270);

                biu.instagram.SetFade(0);

                biu.instagram.Spawn(
                    biu.instagram.Sequence(
                        biu.instagram.Delay(0.2),

                        biu.instagram.Fade(0.6, 1).SetEase(Ease.OutElastic, 0, 0.6f)
                    ),

                    biu.instagram.Sequence(
                        biu.instagram.Delay(0.2),

                        biu.instagram.MoveBy(0.6, 0, 100).SetEase(Ease.OutElastic, 0, 0.6f),

                        biu.instagram.Finish(() => { biu.instagram.SetInteractions(true); })
                    ));
                #endregion

                // OnHide destroys bja with the social buttons; it is created again on every show.
                bja.Create(true);
                
                // Buttons are refreshed at the end of the show so every switch matches the current
                // stored state.
                UpdateButtons();

                return true;
            }

            public override void OnShow()
            {
                base.OnShow();
            }

            public override bool CustomHide()
            {
                // Hiding fades the background over 0.1 seconds; the screen is destroyed and OnHide
                // runs only when that fade ends.
                biz.Sequence(
                    biz.Fade(0.1, 0),

                    biz.Finish(() =>
                    {
                        Destroy(true);
                        
                        OnHide();
                    }));

                return true;
            }

            public override void OnHide()
            {
                base.OnHide();

                // The social buttons and bja are destroyed on hide; CustomShow creates them again and
                // sets the buttons' position and fade anew.
                biu.facebook.Destroy(true);
                biu.twitter.Destroy(true);
                biu.instagram.Destroy(true);
                bja.Destroy(true);
            }
            #endregion
        }
    }
