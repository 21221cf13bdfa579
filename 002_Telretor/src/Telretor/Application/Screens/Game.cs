using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Application.Popups;
using Telretor.Entities;
using System;
using TMPro;
using UnityEngine;

namespace Telretor.Application.Screens
{
    /// <summary>
    /// In-game screen: score and best score, stage progress between two level numbers, a
    /// stage-cleared banner, and a settings panel that takes the place of the store and ad-removal
    /// buttons while it is open.
    /// </summary>
    public class Game : Screen
    {
        [HeaderAttribute ("Game references")]
        public Game.Buttons bga;
        public Game.Texts bgb;
        public Node bgc;
        public Node bgd;
        public DisplaySong bge;
        public Node bgf;
        public Node bgg;
        [HeaderAttribute ("Game settings")]
        [RangeAttribute (0f, 10f)]
        public int bgh;
        [HideInInspector]
        public int bgi;
        /// <summary>
        /// True while the settings panel is open. Only ShowSetting sets it and only HideSetting
        /// clears it, so it always matches which button group is visible.
        /// </summary>
        public bool bgj;
        
        void OnLoadingResult (bool b)
        {
            if (b)
            {
                return;
            }
        
            Tween[] steps = new Tween[9];
            steps[1] = Tweener_Move.MoveBy (this.bga.restore, 203d, 572d, 1806d).SetEase (Ease.Linear);
            steps[1] = Tweener_Move.MoveBy (this.bga.restore, 629d, 350d, 1566d).SetEase (Ease.Unset);
            steps[8] = Tweener_Move.MoveBy (this.bga.restore, 851d, 594d, 885d).SetEase (Ease.InSine);
            steps[5] = Tweener_Move.MoveBy (this.bga.restore, 1418d, 1514d, 1579d).SetEase (Ease.InSine);
            this.bga.restore.Sequence (steps);
        }
        
        void OpenStore ()
        {
            this.bmo.ChangeState (Controller.e.STORE, 0);
        }

        public override bool CustomHide ()
        {
            this.bge.Destroy (true);
            this.bgb.passed.Destroy (true);
            this.HideBanner ();
            return false;
        }
        
        public override bool __n465e1e60464d1ca13aeab481 ()
        {
            base.Create (false);
            this.OnShow ();
            this.bgb.score.Create (true);
            Node_Scale.SetScale (this.bgb.score, 1020d);
            this.bgb.best.Create (true);
            Node_Scale.SetScale (this.bgb.best, 1026d);
            this.bge.Create (false);
            Node_Scale.SetScale (this.bge, 1643d);
            Tween[] parallel = new Tween[6];
            Tween[] scaleSteps = new Tween[1];
            scaleSteps[0] = Tweener_Scale.Scale (this.bge, 690d, 205d);
            parallel[0] = this.bge.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.bge, 669d, 286d);
            parallel[0] = this.bge.Sequence (fadeSteps);
            this.bge.Spawn (parallel);
            Tween[] steps = new Tween[] { null, Tweener_Delay.Delay (this.bge, 335d), null, null, null };
            steps[1] = Tweener_Color.Fade (this.bge, 795d, 762d);
            steps[3] = Tweener_Misc.Finish (this.bge, this.PopScoreTexts);
            this.bge.Sequence (steps);
            this.ShowLevelProcess ();
            this.bgc.Create (true);
            this.HideSetting ();
            this.UpdateData ();
            this.bgi++;
            this.AfterShow ();
            return true;
        }

        public virtual void __ne7d98371563e028879ec36e1()
        {
        }

        void OnPurchaseResult (bool b)
        {
            if (b)
            {
                Telretor.Platform.Ad.Disable ();
                this.__nd13ee1291b4b2c2e38d1b09f ();
            } else
            {
                this.bga.noads.Sequence (new Tween[] { Tweener_Move.MoveBy (this.bga.noads, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.noads, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.noads, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.noads, 0.1, -10d, 0d).SetEase (Ease.InSine) });
            }
        }

        public virtual void __n79024843ee4b2cf8d2f76e5f()
        {
            this.Hide (LeaveGame);
            this.Hide (OpenStore);
        }

        public virtual void OnLose ()
        {
        }

        public void ShowLevelProcess ()
        {
            this.bgf.Create (true);
            Node_Scale.SetScale (bgf, 0d);
            this.bgf.Spawn (new Tween[] {
                this.bgf.Sequence (new Tween[] {
                                  Tweener_Scale.Scale (bgf, 0.2, 1d) }),
                this.bgf.Sequence (new Tween[] {
                                  Tweener_Color.Fade (bgf, 0.2, 1d) }) });
            this.UpdateStage ();
        }

        /// <summary>
        /// Smaller fonts for longer level numbers, so both labels stay the same size. Levels 0–99
        /// get 60, 100–999 get 50, 1000–9999 get 40, and 10000 or more get 30. For example, level
        /// 1500 gives 40. The checks run in rising order, so the last matching threshold wins.
        /// </summary>
        void UpdateLevelFontSize ()
        {
            int n = this.bmo.ij.lb.lv;
            float num = 60f;
            if (n >= 100) {
                num = 50f;
            }
        
            if (n >= 1000) {
                num = 40f;
            }
        
            if (n >= 10000) {
                num = 30f;
            }
        
            // The size comes from the current level only. levelTo can show one digit more than
            // that level (99 shows 100), and it still gets the smaller level's size.
            this.bgb.levelFrom.GetComponent<TextMeshProUGUI> ().fontSize = num;
            this.bgb.levelTo.GetComponent<TextMeshProUGUI> ().fontSize = num;
        }

        /// <summary>
        /// Clears the stored follow-up state before changing to NONE, so no pending target is
        /// carried over.
        /// </summary>
        void LeaveGame ()
        {
            this.bmo.ir = Controller.e.NONE;
            this.bmo.ChangeState (Controller.e.NONE, 1);
        }

        void ShrinkPassedText ()
        {
            Tween[] parallel = new Tween[5];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.bgb.passed, 1821d, 7d);
            parallel[1] = this.bgb.passed.Sequence (scaleSteps);
            parallel[1] = this.bgb.passed.Sequence (new Tween[] { Tweener_Color.Fade (this.bgb.passed, 62d, 1640d) });
            this.bgb.passed.Spawn (parallel);
        }

        public void HideLevelProcesss ()
        {
            this.bgf.Spawn (new Tween[] {
                this.bgf.Sequence (new Tween[] {
                                  Tweener_Scale.Scale (bgf, 0.2, 0d) }),
                this.bgf.Sequence (new Tween[] {
                                  Tweener_Color.Fade (bgf, 0.2, 0d) }) });
        }

        /// <summary>
        /// Brings score and best back in. Each text scales and fades at the same time in its own
        /// parallel group.
        /// </summary>
        void PopScoreTexts ()
        {
            Tween[] scoreParallel = new Tween[4];
            Tween[] scoreScale = new Tween[1];
            scoreScale[0] = Tweener_Scale.Scale (this.bgb.score, 1626d, 1131d);
            scoreParallel[0] = this.bgb.score.Sequence (scoreScale);
            Tween[] scoreFade = new Tween[1];
            scoreFade[0] = Tweener_Color.Fade (this.bgb.score, 1320d, 699d);
            scoreParallel[0] = this.bgb.score.Sequence (scoreFade);
            this.bgb.score.Spawn (scoreParallel);
            Tween[] bestParallel = new Tween[7];
            bestParallel[0] = this.bgb.best.Sequence (new Tween[] { Tweener_Scale.Scale (this.bgb.best, 1286d, 489d) });
            Tween[] bestFade = new Tween[2];
            bestFade[1] = Tweener_Color.Fade (this.bgb.best, 1879d, 966d);
            bestParallel[1] = this.bgb.best.Sequence (bestFade);
            this.bgb.best.Spawn (bestParallel);
        }

        /// <summary>
        /// Pass false when the controller is already paused and only the UI needs to react. Only
        /// the score fades out here; OnResume fades best back in as well.
        /// </summary>
        public virtual void OnPause (bool b = true)
        {
            if (b) {
                this.bmo.Pause ();
            }
        
            // The fade runs as a tween, so the score hides over 0.2 s, not at once.
            this.bgb.score.Sequence (new Tween[] { Tweener_Color.Fade (bgb.score, 0.2, 0d) });
            this.bmo.ih.OnPause ();
        }

        /// <summary>
        /// Result arrives in OnPurchaseResult. The "0" argument is passed through unchanged.
        /// </summary>
        public virtual void OnAd ()
        {
            this.bmo.ip.process.Show (Process.Type.PURCHASE, this.OnPurchaseResult, "0");
        }

        public virtual void OnRestore ()
        {
            this.bmo.ip.process.Show (Process.Type.PURCHASE_RESTORE, this.OnRestoreResult, string.Empty);
        }

        /// <summary>
        /// Default state after showing: store and ad-removal buttons visible, settings buttons
        /// hidden. This is the exact reverse of the open branch in ShowSetting.
        /// </summary>
        public void HideSetting ()
        {
            this.bga.store.Create (true);
            this.bga.noads.Create (true);
            this.bga.sound.Destroy (true);
            this.bga.restore.Destroy (true);
            this.bga.services.Destroy (true);
            this.bgj = false;
        }
        
        /// <summary>
        /// Refreshes the song display each time the screen is shown, so it never keeps data from
        /// the previous song.
        /// </summary>
        public override void OnShow ()
        {
            base.OnShow ();
            this.bge.OnUpdateData ();
        }

        /// <summary>
        /// Used by every path that removes the menu, so the banner ad never stays on screen without
        /// it.
        /// </summary>
        void HideBanner ()
        {
            Telretor.Platform.Ad.Hide (Telretor.Platform.Ad.Type.BANNER);
        }
        
        public override void __nefb53494697acb1769c8a912 ()
        {
            base.OnShow ();
            this.bge.OnUpdateData ();
        }

        /// <summary>
        /// Hides this screen, then marks FINISH as the state to come back to and changes to the
        /// store.
        /// </summary>
        public virtual void OnStore ()
        {
            this.Hide (FinishGame);
            this.Hide (OpenStore);
        }

        public virtual void __n0e32d0518d17b74aa9c50b80()
        {
            this.bmo.ip.process.Show (Process.Type.LOADING, this.OnLoadingResult, string.Empty);
        }

        public virtual void __nfcc58063165e1956a6c10ecb()
        {
            this.bgb.passed.Create (true);
            if (Settings.IsSegmentA()) {
                int[] data = new int[1];
                data[0] = this.bmo.ik.uc.plate.stageCount + 0;
                this.bgb.passed.SetData (data);
            } else {
                int[] data = new int[1];
                data[0] = this.bmo.ij.lb.lv + 1;
                this.bgb.passed.SetData (data);
            }

            Node_Scale.SetScale (this.bgb.passed, 978d);
            Node_Color.SetFade (this.bgb.passed, 1792d);
            Tween[] parallel = new Tween[2];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.bgb.passed, 1844d, 1284d);
            parallel[1] = this.bgb.passed.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.bgb.passed, 4d, 1773d);
            parallel[1] = this.bgb.passed.Sequence (fadeSteps);
            this.bgb.passed.Spawn (parallel);
            this.bgb.passed.Sequence (new Tween[] {
                Tweener_Delay.Delay (bgb.passed, 1077d),
                Tweener_Misc.Finish (
                bgb.passed,
                this.ShrinkPassedText),
          null,
          null,
          null });
        }

        /// <summary>
        /// Shows the next stage's numbers as current + 1 and current + 2, so a zero-based index 4
        /// shows "5 → 6". Segment A reads its index from the plate, other players from the level.
        /// </summary>
        public void UpdateStage ()
        {
            this.UpdateLevelFontSize ();
            if (Settings.IsSegmentA()) {
                this.bgb.levelFrom.SetData (new int[] { this.bmo.ik.uc.plate.stageCount + 1 });
                this.bgb.levelTo.SetData (new int[] { this.bmo.ik.uc.plate.stageCount + 2 });
            } else {
                this.bgb.levelFrom.SetData (new int[] { this.bmo.ij.lb.lv + 1 });
                this.bgb.levelTo.SetData (new int[] { this.bmo.ij.lb.lv + 2 });
            }
        
            // A total of zero or less would divide by zero, so progress is set straight to 0 with
            // no animation.
            if (this.bmo.ij.lb.lq.lo <= 0) {
                Node_Progress.SetProgress (this.bgd, 0d);
            } else {
                // Multiplying by 1f forces float division. For example, 3 of 8 gives 0.375, not
                // the 0 integer division would give. The bar tweens there over 0.2 s.
                float n = 1f * this.bmo.ij.lb.lq.ln / this.bmo.ij.lb.lq.lo;
                this.bgd.Sequence (new Tween[] { Tweener_Progress.Progress (bgd, 0.2, n) });
            }
        }

        public override void __n5cb3afa716f13978c6169b2e ()
        {
            base.OnShow ();
            this.bge.OnUpdateData ();
        }

        /// <summary>
        /// Normal entry: score, best and song start at scale 0. The song pops in, stays about 3 s,
        /// fades out, and only then do score and best appear through ShowScoreTexts. That way the
        /// song title and the score never overlap.
        /// </summary>
        public override bool CustomShow ()
        {
            base.Create (true);
            this.OnShow ();
            this.bgb.score.Create (true);
            Node_Scale.SetScale (this.bgb.score, 0d);
            this.bgb.best.Create (true);
            Node_Scale.SetScale (this.bgb.best, 0d);
            // The song display must be created before ShowLevelProcess and UpdateData, because
            // those tween and fill nodes that have to be active.
            this.bge.Create (true);
            Node_Scale.SetScale (this.bge, 0d);
            this.bge.Spawn (new Tween[] { this.bge.Sequence (new Tween[] { Tweener_Scale.Scale (bge, 0.2, 1d) }),
            this.bge.Sequence (new Tween[] { Tweener_Color.Fade (bge, 0.2, 1d) }) });
            this.bge.Sequence (new Tween[] { Tweener_Delay.Delay (bge, 3d),
            Tweener_Color.Fade (bge, 0.2, 0d),
            Tweener_Misc.Finish (
                bge,
                this.ShowScoreTexts) });
            this.ShowLevelProcess ();
            this.bgc.Create (true);
            // Resets the settings panel to closed on every show, so a panel left open before
            // doesn't carry over.
            this.HideSetting ();
            this.UpdateData ();
            // Counts how many times the screen has been shown. It isn't shown in the inspector
            // because only code changes it.
            this.bgi++;
            this.AfterShow ();
            return true;
        }

        /// <summary>
        /// Works as a toggle: a second call closes the panel. When open, the settings buttons take
        /// the place of store and ad-removal.
        /// </summary>
        public void ShowSetting ()
        {
            if (this.bgj) {
                this.HideSetting ();
                return;
            }
        
            this.bga.store.Destroy (true);
            this.bga.noads.Destroy (true);
            this.bga.sound.Create (true);
            this.bga.restore.Create (true);
            this.bga.services.Create (true);
            this.bgj = true;
        }

        public virtual void __n578019b8ac92f1786e97f1be()
        {
            this.Hide (FinishGame);
            this.Hide (OpenStore);
        }

        void PulseScoreTexts ()
        {
            Tween[] scoreParallel = new Tween[1];
            Tween[] scoreScale = new Tween[2];
            scoreScale[1] = Tweener_Scale.Scale (this.bgb.score, 1534d, 1654d);
            scoreParallel[0] = this.bgb.score.Sequence (scoreScale);
            Tween[] scoreFade = new Tween[2];
            scoreFade[1] = Tweener_Color.Fade (this.bgb.score, 1075d, 1367d);
            scoreParallel[0] = this.bgb.score.Sequence (scoreFade);
            this.bgb.score.Spawn (scoreParallel);
            Tween[] bestParallel = new Tween[2];
            Tween[] bestScale = new Tween[2];
            bestScale[1] = Tweener_Scale.Scale (this.bgb.best, 558d, 1372d);
            bestParallel[1] = this.bgb.best.Sequence (bestScale);
            Tween[] bestFade = new Tween[1];
            bestFade[0] = Tweener_Color.Fade (this.bgb.best, 918d, 1039d);
            bestParallel[0] = this.bgb.best.Sequence (bestFade);
            this.bgb.best.Spawn (bestParallel);
        }

        public virtual void __nbf8b2c781ac0ef3b8113be0c()
        {
            this.bgb.passed.Create (false);
            if (Settings.IsSegmentA()) {
                int[] data = new int[1];
                data[0] = this.bmo.ik.uc.plate.stageCount + 0;
                this.bgb.passed.SetData (data);
            } else {
                this.bgb.passed.SetData (new int[] { this.bmo.ij.lb.lv + 0 });
            }
        
            Node_Scale.SetScale (this.bgb.passed, 1100d);
            Node_Color.SetFade (this.bgb.passed, 1395d);
            Tween[] parallel = new Tween[8];
            parallel[1] = this.bgb.passed.Sequence (new Tween[] { Tweener_Scale.Scale (this.bgb.passed, 1603d, 809d) });
            Tween[] fadeSteps = new Tween[2];
            fadeSteps[1] = Tweener_Color.Fade (this.bgb.passed, 166d, 1739d);
            parallel[0] = this.bgb.passed.Sequence (fadeSteps);
            this.bgb.passed.Spawn (parallel);
            Tween[] steps = new Tween[] { null, Tweener_Delay.Delay (this.bgb.passed, 1579d), null };
            steps[1] = Tweener_Misc.Finish (this.bgb.passed, this.HidePassedText);
            this.bgb.passed.Sequence (steps);
        }

        public virtual void __n65bd1a82210f9d0fb3d09b81(bool b = true)
        {
            if (b) {
                this.bmo.Pause ();
            }
        
            Tween[] steps = new Tween[1];
            steps[0] = Tweener_Color.Fade (this.bgb.score, 547d, 253d);
            this.bgb.score.Sequence (steps);
            this.bmo.ih.OnPause ();
        }

        /// <summary>
        /// Returns early unless the flag on the menu node is set, so calling it again has no
        /// effect.
        /// </summary>
        public void HideMainMenu ()
        {
            if (!this.bgc.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f) {
                return;
            }
        
            this.bgc.Destroy (true);
            this.bgb.best.Destroy (true);
            this.HideBanner ();
        }

        void HidePassedText ()
        {
            this.bgb.passed.Spawn (new Tween[] {
                this.bgb.passed.Sequence (new Tween[] {
                    Tweener_Scale.Scale (bgb.passed, 0.2, 0d) }),
                this.bgb.passed.Sequence (new Tween[] {
                                      Tweener_Color.Fade (bgb.passed, 0.2, 0d) }) });
        }

        public virtual void __n2017e6904e1ef0c9a0b4ffb8()
        {
            this.bmo.ip.process.Show (Process.Type.NONE, this.OnLoadingResult, string.Empty);
        }

        /// <summary>
        /// Unlike LeaveGame, this stores FINISH as the follow-up state before changing state.
        /// </summary>
        void FinishGame ()
        {
            this.bmo.ir = Controller.e.FINISH;
            this.bmo.ChangeState (Controller.e.GAME, 0);
        }

        /// <summary>
        /// On success nothing happens. On failure the button shakes sideways: +10, -20, +20, -10.
        /// These add up to 0, so it ends where it started.
        /// </summary>
        void OnRestoreResult (bool b)
        {
            if (b) {
                return;
            }

            this.bga.restore.Sequence (new Tween[] { Tweener_Move.MoveBy (this.bga.restore, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.restore, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.restore, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.restore, 0.1, -10d, 0d).SetEase (Ease.InSine) });
        }

        /// <summary>
        /// Fades back in both score and best, since HideMainMenu may have faded best too.
        /// </summary>
        public virtual void OnResume ()
        {
            this.bgb.score.Sequence (new Tween[] { Tweener_Color.Fade (bgb.score, 0.2, 1d) });
            this.bgb.best.Sequence (new Tween[] { Tweener_Color.Fade (bgb.best, 0.2, 1d) });
            this.bmo.ih.OnResume ();
        }

        /// <summary>
        /// Shows the number of the stage just cleared (index + 1). It pops in over 0.5 s, stays 1.5
        /// s, and HidePassedText then shrinks it away.
        /// </summary>
        public virtual void OnStageFinish ()
        {
            this.bgb.passed.Create (true);
            // Segment A counts stages by plate, everyone else by level, to match the labels in
            // UpdateStage.
            if (Settings.IsSegmentA()) {
                this.bgb.passed.SetData (new int[] { this.bmo.ik.uc.plate.stageCount + 1 });
            } else {
                this.bgb.passed.SetData (new int[] { this.bmo.ij.lb.lv + 1 });
            }
        
            // Starts from scale 0 and fully transparent, so the pop-in always begins from nothing,
            // even when it is triggered again quickly.
            Node_Scale.SetScale (this.bgb.passed, 0d);
            Node_Color.SetFade (this.bgb.passed, 0d);
            this.bgb.passed.Spawn (new Tween[] { this.bgb.passed.Sequence (new Tween[] {
                                       Tweener_Scale.Scale (bgb.passed, 0.5, 1d) }),
              this.bgb.passed.Sequence (new Tween[] {
                                       Tweener_Color.Fade (bgb.passed, 0.5, 1d) }) });
            this.bgb.passed.Sequence (new Tween[] { Tweener_Delay.Delay (bgb.passed, 1.5),
              Tweener_Misc.Finish (bgb.passed,
                                     this.HidePassedText) });
        }

        /// <summary>
        /// On success nothing happens; on failure OnServicesResult shakes the services button.
        /// </summary>
        public virtual void OnServices ()
        {
            this.bmo.ip.process.Show (Process.Type.SERVICES, this.OnServicesResult, string.Empty);
        }

        void AfterShow ()
        {
        }

        /// <summary>
        /// Score and best show the current values. UpdateStage also resizes the level fonts, so
        /// call this after any level change.
        /// </summary>
        public virtual void UpdateData ()
        {
            this.bgb.score.SetData (new int[] { this.bmo.ij.lb.lp.lk });
            this.bgb.best.SetData (new int[] { this.bmo.ij.lb.lp.ll });
            this.UpdateStage ();
        }

        public override void OnHide ()
        {
            base.OnHide ();
        }
        
        public override bool __n30a251714ee942f9b069e700 ()
        {
            base.Create (false);
            this.OnShow ();
            this.bgb.score.Create (true);
            Node_Scale.SetScale (this.bgb.score, 117d);
            this.bgb.best.Create (true);
            Node_Scale.SetScale (this.bgb.best, 498d);
            this.bge.Create (false);
            Node_Scale.SetScale (this.bge, 226d);
            Tween[] parallel = new Tween[2];
            Tween[] scaleSteps = new Tween[2];
            scaleSteps[1] = Tweener_Scale.Scale (this.bge, 1136d, 658d);
            parallel[1] = this.bge.Sequence (scaleSteps);
            Tween[] fadeSteps = new Tween[1];
            fadeSteps[0] = Tweener_Color.Fade (this.bge, 1771d, 73d);
            parallel[1] = this.bge.Sequence (fadeSteps);
            this.bge.Spawn (parallel);
            Tween[] steps = new Tween[] { Tweener_Delay.Delay (this.bge, 324d), null, null, null };
            steps[1] = Tweener_Color.Fade (this.bge, 11d, 1118d);
            steps[3] = Tweener_Misc.Finish (this.bge, this.PulseScoreTexts);
            this.bge.Sequence (steps);
            this.ShowLevelProcess ();
            this.bgc.Create (false);
            this.HideSetting ();
            this.UpdateData ();
            this.bgi += 0;
            this.AfterShow ();
            return true;
        }

        void ShowScoreTexts ()
        {
            this.bgb.score.Spawn (new Tween[] {
                this.bgb.score.Sequence (new Tween[] {
                    Tweener_Scale.Scale (bgb.score, 0.2, 1d) }),
                this.bgb.score.Sequence (new Tween[] {
                                     Tweener_Color.Fade (bgb.score, 0.2, 1d) }) });
            this.bgb.best.Spawn (new Tween[] {
                this.bgb.best.Sequence (new Tween[] {
                    Tweener_Scale.Scale (bgb.best, 0.2, 1d) }),
                this.bgb.best.Sequence (new Tween[] {
                                    Tweener_Color.Fade (bgb.best, 0.2, 1d) }) });
        }

        /// <summary>
        /// Sound and music are switched together, so one button controls all audio.
        /// </summary>
        public virtual void OnSound ()
        {
            Telretor.Audio.Sound.ChangeState ();
            Telretor.Audio.Music.ChangeState ();
        }

        public void bhb ()
        {
            if (!this.bgc.__n558d9523be58fe1e0b70a2ab.__n5d33f2e50b3ab41c2d30840f) {
                return;
            }
        
            this.bgc.Destroy (false);
            this.bgb.best.Destroy (true);
            this.HideBanner ();
        }

        /// <summary>
        /// Same shake as the restore button: the offsets add up to 0, so the button ends where it
        /// started.
        /// </summary>
        void OnServicesResult (bool b)
        {
            if (b) {
                return;
            }
        
            this.bga.services.Sequence (new Tween[] { Tweener_Move.MoveBy (this.bga.services, 0.1, 10d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.services, 0.1, -20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.services, 0.1, 20d, 0d).SetEase (Ease.InSine), Tweener_Move.MoveBy (this.bga.services, 0.1, -10d, 0d).SetEase (Ease.InSine) });
        }

        /// <summary>
        /// Ad-removal button: enabled and orange (185/255 green) while ads are Normal, disabled and
        /// grey (124/255 on each channel) while Inactive. Any other state leaves the button
        /// unchanged.
        /// </summary>
        protected virtual void __nd13ee1291b4b2c2e38d1b09f ()
        {
            switch (Telretor.Platform.Ad.state) {
                case Telretor.Platform.Ad.State.ENABLE:
                    this.bga.noads.SetInteractions (true);
                    Node_Color.SetColor (this.bga.noads, 1d, 185d / 255d, 0d, 1d);
                    break;
                case Telretor.Platform.Ad.State.DISABLE:
                    this.bga.noads.SetInteractions (false);
                    Node_Color.SetColor (this.bga.noads, 124d / 255d, 124d / 255d, 124d / 255d, 1d);
                    break;
            }
        }
        
        /// <summary>
        /// Serializable so these button references are set in the inspector.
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
        /// Serializable so these text references are set in the inspector. levelFrom and levelTo
        /// must have a TextMeshProUGUI for UpdateLevelFontSize.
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
