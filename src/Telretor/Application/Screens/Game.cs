/*
 * Runs the in-game screen and its animations. A show method creates the screen and its texts and
 * animates the song display. That display's sequence ends in a callback that reveals the score
 * texts. Each show also opens the level progress node, the menu and the closed settings group,
 * then copies score, best and stage from the controller's counter. Popup handlers open the
 * controller's process popup, and their bool callbacks shake the matching button on failure or
 * turn ads off after a successful purchase. Stage numbers come from the generator's plate
 * stageCount when Settings.IsSegmentA() is true and from counter.data.stage otherwise.
 */
using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Entities;
using System;
using TMPro;
using UnityEngine;

namespace Telretor.Application.Screens
{
    public class Game : Screen
    {
        [Header ("Game references")]
        public Game.Buttons buttons;
        public Game.Texts texts;
        /// <summary>
        /// Created on every show; HideMainMenu and bhb destroy it only while menu.status.shown is
        /// true.
        /// </summary>
        public Node menu;
        /// <summary>
        /// Filled by UpdateStage with counter progress passed divided by total.
        /// </summary>
        public Node progressBar;
        /// <summary>
        /// Song display that each show method scales in and fades, then fades out before the score
        /// texts appear.
        /// </summary>
        public DisplaySong displaySong;
        /// <summary>
        /// Scaled and faded between 0 and 1 by ShowLevelProcess and HideLevelProcess instead of
        /// being destroyed.
        /// </summary>
        public Node levelProgress;
        public Node bgg;
        [Header ("Game settings")]
        [Range (0f, 10f)]
        public int bgh;
        [HideInInspector]
        public int showCount;
        /// <summary>
        /// True while the sound, restore and services buttons are shown; ShowSetting flips it and
        /// HideSetting clears it.
        /// </summary>
        public bool settingOpen;
        
        /// <summary>
        /// Callback for the loading popup; a successful result needs no feedback, so only failure
        /// animates the restore button.
        /// </summary>
        void OnLoadingResult (bool success)
        {
            if (success)
            {
                return;
            }
        
            Tween[] steps = new Tween[9];
            steps[1] = Tweener_Move.MoveBy (this.buttons.restore, 203d, 572d, 1806d).SetEase (Ease.Linear);
            steps[1] = Tweener_Move.MoveBy (this.buttons.restore, 629d, 350d, 1566d).SetEase (Ease.Unset);
            steps[8] = Tweener_Move.MoveBy (this.buttons.restore, 851d, 594d, 885d).SetEase (Ease.InSine);
            steps[5] = Tweener_Move.MoveBy (this.buttons.restore, 1418d, 1514d, 1579d).SetEase (Ease.InSine);
            this.buttons.restore.Sequence (steps);
        }
        
        /// <summary>
        /// Passed to Hide as a callback, so the switch to the STORE state runs from the hide path.
        /// </summary>
        void OpenStore ()
        {
            this.controller.ChangeState (Controller.State.STORE, 0);
        }

        /// <summary>
        /// Removes the song display, the passed text and the banner ad when the screen hides.
        /// </summary>
        public override bool CustomHide ()
        {
            this.displaySong.Destroy (true);
            this.texts.passed.Destroy (true);
            this.HideBanner ();
            return false;
        }
        
        /// <summary>
        /// Show variant shaped like CustomShow: it creates the base and texts, sets their scales
        /// and animates the song display. The display's sequence ends in Tweener_Misc.Finish
        /// calling PopScoreTexts. After that it opens the level progress node, creates the menu,
        /// closes settings, refreshes data and counts the show.
        /// </summary>
        public override bool __n465e1e60464d1ca13aeab481 ()
        {
            base.Create (false);
            this.OnShow ();
            this.texts.score.Create (true);
            Node_Scale.SetScale (this.texts.score, 1020d);
            this.texts.best.Create (true);
            Node_Scale.SetScale (this.texts.best, 1026d);
            this.displaySong.Create (false);
            Node_Scale.SetScale (this.displaySong, 1643d);
            Tween[] parallel = new Tween[6];
            Tween[] scaleSteps = new Tween[1];
            scaleSteps[0] = Tweener_Scale.Scale (this.displaySong, 690d, 205d);
            parallel[0] = this.displaySong.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.displaySong, 669d, 286d);
            parallel[0] = this.displaySong.Sequence (fadeSteps);
            this.displaySong.Spawn (parallel);
            Tween[] steps = new Tween[] { null, Tweener_Delay.Delay (this.displaySong, 335d), null, null, null };
            steps[1] = Tweener_Color.Fade (this.displaySong, 795d, 762d);
            steps[3] = Tweener_Misc.Finish (this.displaySong, this.PopScoreTexts);
            this.displaySong.Sequence (steps);
            this.ShowLevelProcess ();
            this.menu.Create (true);
            this.HideSetting ();
            this.UpdateData ();
            this.showCount++;
            this.AfterShow ();
            return true;
        }

        public virtual void __ne7d98371563e028879ec36e1()
        {
        }

        /// <summary>
        /// Purchase popup callback. On success it disables ads through the platform and lets
        /// UpdateAdButton grey out the noads button. On failure it shakes that button.
        /// </summary>
        void OnPurchaseResult (bool success)
        {
            if (success)
            {
                Telretor.Platform.Ad.Disable ();
                this.UpdateAdButton ();
            } else
            {
                // The four relative moves of 10, -20, 20 and -10 add up to 0, so the button ends
                // where it started.
                this.buttons.noads.Sequence (new Tween[] { Tweener_Move.MoveBy (this.buttons.noads, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.noads, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.noads, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.noads, 0.1, -10d, 0d).SetEase (Ease.InSine) });
            }
        }

        public virtual void __n79024843ee4b2cf8d2f76e5f()
        {
            // Hands LeaveGame and then OpenStore to Hide as completion callbacks.
            this.Hide (LeaveGame);
            this.Hide (OpenStore);
        }

        public virtual void OnLose ()
        {
        }

        /// <summary>
        /// Creates the node at scale 0 so it grows in, spawns the scale and fade tweens to 1, then
        /// calls UpdateStage so the numbers and bar are current.
        /// </summary>
        public void ShowLevelProcess ()
        {
            this.levelProgress.Create (true);
            Node_Scale.SetScale (levelProgress, 0d);
            this.levelProgress.Spawn (new Tween[] {
                this.levelProgress.Sequence (new Tween[] {
                                  Tweener_Scale.Scale (levelProgress, 0.2, 1d) }),
                this.levelProgress.Sequence (new Tween[] {
                                  Tweener_Color.Fade (levelProgress, 0.2, 1d) }) });
            this.UpdateStage ();
        }

        /// <summary>
        /// Picks the level font size from counter.data.stage, even in the segment A branch where
        /// the shown numbers come from the plate. The checks run in rising order, so the last
        /// matching one wins: stage 99 gives 60, stage 1500 sets 50 then 40 and ends at 40, and
        /// stage 10000 or more gives 30.
        /// </summary>
        void UpdateLevelFontSize ()
        {
            int level = this.controller.counter.data.stage;
            float fontSize = 60f;
            if (level >= 100) {
                fontSize = 50f;
            }
        
            if (level >= 1000) {
                fontSize = 40f;
            }
        
            if (level >= 10000) {
                fontSize = 30f;
            }
        
            this.texts.levelFrom.GetComponent<TextMeshProUGUI> ().fontSize = fontSize;
            this.texts.levelTo.GetComponent<TextMeshProUGUI> ().fontSize = fontSize;
        }

        void LeaveGame ()
        {
            // The state field is written directly before ChangeState is called with the same NONE
            // value.
            this.controller.state = Controller.State.NONE;
            this.controller.ChangeState (Controller.State.NONE, 1);
        }

        /// <summary>
        /// Finish callback at the end of the passed-text sequence in __nfcc58063165e1956a6c10ecb;
        /// it spawns a scale and fade on the passed text.
        /// </summary>
        void ShrinkPassedText ()
        {
            Tween[] parallel = new Tween[5];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.texts.passed, 1821d, 7d);
            parallel[1] = this.texts.passed.Sequence (scaleSteps);
            parallel[1] = this.texts.passed.Sequence (new Tween[] { Tweener_Color.Fade (this.texts.passed, 62d, 1640d) });
            this.texts.passed.Spawn (parallel);
        }

        /// <summary>
        /// Scales and fades the node to 0 over 0.2 and leaves it created, so ShowLevelProcess can
        /// bring it back.
        /// </summary>
        public void HideLevelProcess ()
        {
            this.levelProgress.Spawn (new Tween[] {
                this.levelProgress.Sequence (new Tween[] {
                                  Tweener_Scale.Scale (levelProgress, 0.2, 0d) }),
                this.levelProgress.Sequence (new Tween[] {
                                  Tweener_Color.Fade (levelProgress, 0.2, 0d) }) });
        }

        /// <summary>
        /// Finish callback from __n465e1e60464d1ca13aeab481; it spawns scale and fade tweens on the
        /// score text and then on the best text.
        /// </summary>
        void PopScoreTexts ()
        {
            Tween[] scoreParallel = new Tween[4];
            Tween[] scoreScale = new Tween[1];
            scoreScale[0] = Tweener_Scale.Scale (this.texts.score, 1626d, 1131d);
            scoreParallel[0] = this.texts.score.Sequence (scoreScale);
            Tween[] scoreFade = new Tween[1];
            scoreFade[0] = Tweener_Color.Fade (this.texts.score, 1320d, 699d);
            scoreParallel[0] = this.texts.score.Sequence (scoreFade);
            this.texts.score.Spawn (scoreParallel);
            Tween[] bestParallel = new Tween[7];
            bestParallel[0] = this.texts.best.Sequence (new Tween[] { Tweener_Scale.Scale (this.texts.best, 1286d, 489d) });
            Tween[] bestFade = new Tween[2];
            bestFade[1] = Tweener_Color.Fade (this.texts.best, 1879d, 966d);
            bestParallel[1] = this.texts.best.Sequence (bestFade);
            this.texts.best.Spawn (bestParallel);
        }

        /// <summary>
        /// Pausing the controller is optional so a caller can fade the score and pause the
        /// character without it. Only the score text is faded out here, but OnResume fades both
        /// score and best back to 1.
        /// </summary>
        public virtual void OnPause (bool pauseController = true)
        {
            if (pauseController) {
                this.controller.Pause ();
            }
        
            this.texts.score.Sequence (new Tween[] { Tweener_Color.Fade (texts.score, 0.2, 0d) });
            this.controller.character.OnPause ();
        }

        /// <summary>
        /// Opens the purchase popup with the "0" argument; OnPurchaseResult receives the outcome.
        /// </summary>
        public virtual void OnAd ()
        {
            this.controller.popups.process.Show (Process.Type.PURCHASE, this.OnPurchaseResult, "0");
        }

        /// <summary>
        /// Opens the restore popup; OnRestoreResult handles the outcome.
        /// </summary>
        public virtual void OnRestore ()
        {
            this.controller.popups.process.Show (Process.Type.PURCHASE_RESTORE, this.OnRestoreResult, string.Empty);
        }

        /// <summary>
        /// Shows the main buttons and removes the settings group. Every show method calls it, so
        /// the screen starts with settings closed.
        /// </summary>
        public void HideSetting ()
        {
            this.buttons.store.Create (true);
            this.buttons.noads.Create (true);
            this.buttons.sound.Destroy (true);
            this.buttons.restore.Destroy (true);
            this.buttons.services.Destroy (true);
            this.settingOpen = false;
        }
        
        /// <summary>
        /// Runs the base show logic first, then refreshes the song display's data.
        /// </summary>
        public override void OnShow ()
        {
            base.OnShow ();
            this.displaySong.OnUpdateData ();
        }

        void HideBanner ()
        {
            Telretor.Platform.Ad.Hide (Telretor.Platform.Ad.Type.BANNER);
        }
        
        /// <summary>
        /// Same steps as OnShow: base.OnShow, then the song display refresh.
        /// </summary>
        public override void __nefb53494697acb1769c8a912 ()
        {
            base.OnShow ();
            this.displaySong.OnUpdateData ();
        }

        /// <summary>
        /// Hands FinishGame and then OpenStore to Hide as completion callbacks.
        /// </summary>
        public virtual void OnStore ()
        {
            this.Hide (FinishGame);
            this.Hide (OpenStore);
        }

        /// <summary>
        /// Opens the LOADING popup, whose result goes to OnLoadingResult.
        /// </summary>
        public virtual void __n0e32d0518d17b74aa9c50b80()
        {
            this.controller.popups.process.Show (Process.Type.LOADING, this.OnLoadingResult, string.Empty);
        }

        /// <summary>
        /// Shows the passed text. In segment A it uses the plate stageCount unchanged; otherwise it
        /// uses counter stage plus 1. It then spawns its scale and fade and queues a delay followed
        /// by ShrinkPassedText.
        /// </summary>
        public virtual void __nfcc58063165e1956a6c10ecb()
        {
            this.texts.passed.Create (true);
            if (Settings.IsSegmentA()) {
                int[] data = new int[1];
                data[0] = this.controller.generator.parts.plate.stageCount + 0;
                this.texts.passed.SetData (data);
            } else {
                int[] data = new int[1];
                data[0] = this.controller.counter.data.stage + 1;
                this.texts.passed.SetData (data);
            }

            Node_Scale.SetScale (this.texts.passed, 978d);
            Node_Color.SetFade (this.texts.passed, 1792d);
            Tween[] parallel = new Tween[2];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.texts.passed, 1844d, 1284d);
            parallel[1] = this.texts.passed.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.texts.passed, 4d, 1773d);
            parallel[1] = this.texts.passed.Sequence (fadeSteps);
            this.texts.passed.Spawn (parallel);
            this.texts.passed.Sequence (new Tween[] {
                Tweener_Delay.Delay (texts.passed, 1077d),
                Tweener_Misc.Finish (
                texts.passed,
                this.ShrinkPassedText),
          null,
          null,
          null });
        }

        /// <summary>
        /// Shows 1-based stage numbers: with counter stage 4, levelFrom reads 5 and levelTo reads
        /// 6.
        /// </summary>
        public void UpdateStage ()
        {
            this.UpdateLevelFontSize ();
            if (Settings.IsSegmentA()) {
                this.texts.levelFrom.SetData (new int[] { this.controller.generator.parts.plate.stageCount + 1 });
                this.texts.levelTo.SetData (new int[] { this.controller.generator.parts.plate.stageCount + 2 });
            } else {
                this.texts.levelFrom.SetData (new int[] { this.controller.counter.data.stage + 1 });
                this.texts.levelTo.SetData (new int[] { this.controller.counter.data.stage + 2 });
            }
        
            // A total of 0 or less sets the bar to 0 at once, so the division below is never done
            // by zero.
            if (this.controller.counter.data.progress.total <= 0) {
                Node_Progress.SetProgress (this.progressBar, 0d);
            } else {
                // Multiplying by 1f forces float division. Passed 3 of total 8 gives 0.375, where
                // integer division would give 0.
                float progress = 1f * this.controller.counter.data.progress.passed / this.controller.counter.data.progress.total;
                this.progressBar.Sequence (new Tween[] { Tweener_Progress.Progress (progressBar, 0.2, progress) });
            }
        }

        public override void __n5cb3afa716f13978c6169b2e ()
        {
            base.OnShow ();
            this.displaySong.OnUpdateData ();
        }

        /// <summary>
        /// Main show path. Score and best are created at scale 0 so they stay hidden until
        /// ShowScoreTexts. The song display grows and fades in over 0.2, waits a delay of 3, fades
        /// out and then calls ShowScoreTexts. Level progress, menu, closed settings, data refresh
        /// and the show count follow. It returns true.
        /// </summary>
        public override bool CustomShow ()
        {
            base.Create (true);
            this.OnShow ();
            this.texts.score.Create (true);
            Node_Scale.SetScale (this.texts.score, 0d);
            this.texts.best.Create (true);
            Node_Scale.SetScale (this.texts.best, 0d);
            this.displaySong.Create (true);
            Node_Scale.SetScale (this.displaySong, 0d);
            this.displaySong.Spawn (new Tween[] { this.displaySong.Sequence (new Tween[] { Tweener_Scale.Scale (displaySong, 0.2, 1d) }),
            this.displaySong.Sequence (new Tween[] { Tweener_Color.Fade (displaySong, 0.2, 1d) }) });
            this.displaySong.Sequence (new Tween[] { Tweener_Delay.Delay (displaySong, 3d),
            Tweener_Color.Fade (displaySong, 0.2, 0d),
            Tweener_Misc.Finish (
                displaySong,
                this.ShowScoreTexts) });
            this.ShowLevelProcess ();
            this.menu.Create (true);
            this.HideSetting ();
            this.UpdateData ();
            this.showCount++;
            this.AfterShow ();
            return true;
        }

        /// <summary>
        /// Works as a toggle: a call while settingOpen is true closes the settings instead of
        /// opening them again.
        /// </summary>
        public void ShowSetting ()
        {
            if (this.settingOpen) {
                this.HideSetting ();
                return;
            }
        
            this.buttons.store.Destroy (true);
            this.buttons.noads.Destroy (true);
            this.buttons.sound.Create (true);
            this.buttons.restore.Create (true);
            this.buttons.services.Create (true);
            this.settingOpen = true;
        }

        public virtual void __n578019b8ac92f1786e97f1be()
        {
            this.Hide (FinishGame);
            this.Hide (OpenStore);
        }

        /// <summary>
        /// Finish callback from __n30a251714ee942f9b069e700; it spawns scale and fade tweens on the
        /// score and best texts.
        /// </summary>
        void PulseScoreTexts ()
        {
            Tween[] scoreParallel = new Tween[1];
            Tween[] scoreScale = new Tween[2];
            scoreScale[1] = Tweener_Scale.Scale (this.texts.score, 1534d, 1654d);
            scoreParallel[0] = this.texts.score.Sequence (scoreScale);
            Tween[] scoreFade = new Tween[2];
            scoreFade[1] = Tweener_Color.Fade (this.texts.score, 1075d, 1367d);
            scoreParallel[0] = this.texts.score.Sequence (scoreFade);
            this.texts.score.Spawn (scoreParallel);
            Tween[] bestParallel = new Tween[2];
            Tween[] bestScale = new Tween[2];
            bestScale[1] = Tweener_Scale.Scale (this.texts.best, 558d, 1372d);
            bestParallel[1] = this.texts.best.Sequence (bestScale);
            Tween[] bestFade = new Tween[1];
            bestFade[0] = Tweener_Color.Fade (this.texts.best, 918d, 1039d);
            bestParallel[0] = this.texts.best.Sequence (bestFade);
            this.texts.best.Spawn (bestParallel);
        }

        /// <summary>
        /// Passed-text variant built like __nfcc58063165e1956a6c10ecb. It creates the text with
        /// false, shows counter stage plus 0 outside segment A, and ends its sequence with
        /// HidePassedText.
        /// </summary>
        public virtual void __nbf8b2c781ac0ef3b8113be0c()
        {
            this.texts.passed.Create (false);
            if (Settings.IsSegmentA()) {
                int[] data = new int[1];
                data[0] = this.controller.generator.parts.plate.stageCount + 0;
                this.texts.passed.SetData (data);
            } else {
                this.texts.passed.SetData (new int[] { this.controller.counter.data.stage + 0 });
            }
        
            Node_Scale.SetScale (this.texts.passed, 1100d);
            Node_Color.SetFade (this.texts.passed, 1395d);
            Tween[] parallel = new Tween[8];
            parallel[1] = this.texts.passed.Sequence (new Tween[] { Tweener_Scale.Scale (this.texts.passed, 1603d, 809d) });
            Tween[] fadeSteps = new Tween[2];
            fadeSteps[1] = Tweener_Color.Fade (this.texts.passed, 166d, 1739d);
            parallel[0] = this.texts.passed.Sequence (fadeSteps);
            this.texts.passed.Spawn (parallel);
            Tween[] steps = new Tween[] { null, Tweener_Delay.Delay (this.texts.passed, 1579d), null };
            steps[1] = Tweener_Misc.Finish (this.texts.passed, this.HidePassedText);
            this.texts.passed.Sequence (steps);
        }

        /// <summary>
        /// Same shape as OnPause: b decides whether the controller is paused, then the score fades
        /// and the character is paused.
        /// </summary>
        public virtual void __n65bd1a82210f9d0fb3d09b81(bool b = true)
        {
            if (b) {
                this.controller.Pause ();
            }
        
            Tween[] steps = new Tween[1];
            steps[0] = Tweener_Color.Fade (this.texts.score, 547d, 253d);
            this.texts.score.Sequence (steps);
            this.controller.character.OnPause ();
        }

        /// <summary>
        /// The shown check lets repeated calls return early instead of destroying the menu and
        /// hiding the banner again. The best text goes with the menu; the score text stays.
        /// </summary>
        public void HideMainMenu ()
        {
            if (!this.menu.status.shown) {
                return;
            }
        
            this.menu.Destroy (true);
            this.texts.best.Destroy (true);
            this.HideBanner ();
        }

        /// <summary>
        /// Shrinks and fades the passed text to 0 over 0.2 without destroying it; CustomHide
        /// removes it.
        /// </summary>
        void HidePassedText ()
        {
            this.texts.passed.Spawn (new Tween[] {
                this.texts.passed.Sequence (new Tween[] {
                    Tweener_Scale.Scale (texts.passed, 0.2, 0d) }),
                this.texts.passed.Sequence (new Tween[] {
                                      Tweener_Color.Fade (texts.passed, 0.2, 0d) }) });
        }

        /// <summary>
        /// Opens the process popup with type NONE and reuses OnLoadingResult as the callback.
        /// </summary>
        public virtual void __n2017e6904e1ef0c9a0b4ffb8()
        {
            this.controller.popups.process.Show (Process.Type.NONE, this.OnLoadingResult, string.Empty);
        }

        /// <summary>
        /// Sets the state field to FINISH before asking the controller to change to GAME.
        /// </summary>
        void FinishGame ()
        {
            this.controller.state = Controller.State.FINISH;
            this.controller.ChangeState (Controller.State.GAME, 0);
        }

        /// <summary>
        /// Restore popup callback; only failure shakes the restore button, using the same net-zero
        /// moves as the noads shake.
        /// </summary>
        void OnRestoreResult (bool success)
        {
            if (success) {
                return;
            }

            this.buttons.restore.Sequence (new Tween[] { Tweener_Move.MoveBy (this.buttons.restore, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.restore, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.restore, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.restore, 0.1, -10d, 0d).SetEase (Ease.InSine) });
        }

        /// <summary>
        /// Reverses OnPause by fading score and best back to 1, then resumes the character.
        /// </summary>
        public virtual void OnResume ()
        {
            this.texts.score.Sequence (new Tween[] { Tweener_Color.Fade (texts.score, 0.2, 1d) });
            this.texts.best.Sequence (new Tween[] { Tweener_Color.Fade (texts.best, 0.2, 1d) });
            this.controller.character.OnResume ();
        }

        /// <summary>
        /// Shows the passed text with the finished stage as a 1-based number. It scales and fades
        /// in from 0 to 1 over 0.5, then after a delay of 1.5 calls HidePassedText.
        /// </summary>
        public virtual void OnStageFinish ()
        {
            this.texts.passed.Create (true);
            if (Settings.IsSegmentA()) {
                this.texts.passed.SetData (new int[] { this.controller.generator.parts.plate.stageCount + 1 });
            } else {
                this.texts.passed.SetData (new int[] { this.controller.counter.data.stage + 1 });
            }
        
            Node_Scale.SetScale (this.texts.passed, 0d);
            Node_Color.SetFade (this.texts.passed, 0d);
            this.texts.passed.Spawn (new Tween[] { this.texts.passed.Sequence (new Tween[] {
                                       Tweener_Scale.Scale (texts.passed, 0.5, 1d) }),
              this.texts.passed.Sequence (new Tween[] {
                                       Tweener_Color.Fade (texts.passed, 0.5, 1d) }) });
            this.texts.passed.Sequence (new Tween[] { Tweener_Delay.Delay (texts.passed, 1.5),
              Tweener_Misc.Finish (texts.passed,
                                     this.HidePassedText) });
        }

        /// <summary>
        /// Opens the services popup, whose result goes to OnServicesResult.
        /// </summary>
        public virtual void OnServices ()
        {
            this.controller.popups.process.Show (Process.Type.SERVICES, this.OnServicesResult, string.Empty);
        }

        void AfterShow ()
        {
        }

        /// <summary>
        /// Copies current and best score from the counter into their texts, then refreshes the
        /// stage numbers and the progress bar through UpdateStage.
        /// </summary>
        public virtual void UpdateData ()
        {
            this.texts.score.SetData (new int[] { this.controller.counter.data.score.current });
            this.texts.best.SetData (new int[] { this.controller.counter.data.score.best });
            this.UpdateStage ();
        }

        public override void OnHide ()
        {
            base.OnHide ();
        }
        
        /// <summary>
        /// Show variant that ends the song display sequence in PulseScoreTexts. It creates the menu
        /// with false and adds 0 to showCount.
        /// </summary>
        public override bool __n30a251714ee942f9b069e700 ()
        {
            base.Create (false);
            this.OnShow ();
            this.texts.score.Create (true);
            Node_Scale.SetScale (this.texts.score, 117d);
            this.texts.best.Create (true);
            Node_Scale.SetScale (this.texts.best, 498d);
            this.displaySong.Create (false);
            Node_Scale.SetScale (this.displaySong, 226d);
            Tween[] parallel = new Tween[2];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.displaySong, 1136d, 658d);
            parallel[1] = this.displaySong.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.displaySong, 1771d, 73d);
            parallel[1] = this.displaySong.Sequence (fadeSteps);
            this.displaySong.Spawn (parallel);
            Tween[] steps = new Tween[] { Tweener_Delay.Delay (this.displaySong, 324d), null, null, null };
            steps[1] = Tweener_Color.Fade (this.displaySong, 11d, 1118d);
            steps[3] = Tweener_Misc.Finish (this.displaySong, this.PulseScoreTexts);
            this.displaySong.Sequence (steps);
            this.ShowLevelProcess ();
            this.menu.Create (false);
            this.HideSetting ();
            this.UpdateData ();
            this.showCount += 0;
            this.AfterShow ();
            return true;
        }

        /// <summary>
        /// Finish callback from CustomShow; it brings score and best from the scale 0 set there up
        /// to 1, along with a fade to 1.
        /// </summary>
        void ShowScoreTexts ()
        {
            this.texts.score.Spawn (new Tween[] {
                this.texts.score.Sequence (new Tween[] {
                    Tweener_Scale.Scale (texts.score, 0.2, 1d) }),
                this.texts.score.Sequence (new Tween[] {
                                     Tweener_Color.Fade (texts.score, 0.2, 1d) }) });
            this.texts.best.Spawn (new Tween[] {
                this.texts.best.Sequence (new Tween[] {
                    Tweener_Scale.Scale (texts.best, 0.2, 1d) }),
                this.texts.best.Sequence (new Tween[] {
                                    Tweener_Color.Fade (texts.best, 0.2, 1d) }) });
        }

        /// <summary>
        /// One button drives both channels: ChangeState is called on Sound and then on Music.
        /// </summary>
        public virtual void OnSound ()
        {
            Telretor.Audio.Sound.ChangeState ();
            Telretor.Audio.Music.ChangeState ();
        }

        /// <summary>
        /// Same as HideMainMenu except that the menu is destroyed with false.
        /// </summary>
        public void bhb ()
        {
            if (!this.menu.status.shown) {
                return;
            }
        
            this.menu.Destroy (false);
            this.texts.best.Destroy (true);
            this.HideBanner ();
        }

        /// <summary>
        /// Services popup callback; only failure shakes the services button with net-zero moves.
        /// </summary>
        void OnServicesResult (bool success)
        {
            if (success) {
                return;
            }
        
            this.buttons.services.Sequence (new Tween[] { Tweener_Move.MoveBy (this.buttons.services, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.services, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.services, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.buttons.services, 0.1, -10d, 0d).SetEase (Ease.InSine) });
        }

        /// <summary>
        /// Matches the noads button to the platform ad state. ENABLE makes it interactive with
        /// color (1, 185/255 ≈ 0.725, 0). DISABLE makes it non-interactive grey at 124/255 ≈ 0.486
        /// per channel. Any other state leaves it unchanged.
        /// </summary>
        protected virtual void UpdateAdButton ()
        {
            switch (Telretor.Platform.Ad.state) {
                case Telretor.Platform.Ad.State.ENABLE:
                    this.buttons.noads.SetInteractions (true);
                    Node_Color.SetColor (this.buttons.noads, 1d, 185d / 255d, 0d, 1d);
                    break;
                case Telretor.Platform.Ad.State.DISABLE:
                    this.buttons.noads.SetInteractions (false);
                    Node_Color.SetColor (this.buttons.noads, 124d / 255d, 124d / 255d, 124d / 255d, 1d);
                    break;
            }
        }
        
        /// <summary>
        /// Serializable so the inspector can assign the buttons inside the buttons field.
        /// </summary>
        [Serializable]
        public struct Buttons
        {
            public Button more;
            public Button noads;
            public Button store;
            public Button sound;
            public Button restore;
            public Button services;
        }
        
        /// <summary>
        /// Serializable group of the text nodes the screen updates through SetData and animates.
        /// </summary>
        [Serializable]
        public struct Texts
        {
            public Text score;
            public Text best;
            public Text levelFrom;
            public Text levelTo;
            public Text passed;
        }
    }
}
