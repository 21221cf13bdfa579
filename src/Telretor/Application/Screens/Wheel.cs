/*
 * Shows an animated wheel screen and offers one of two spin buttons, chosen by comparing the
 * stored "wheel.time" value with Times.Now(). CustomShow creates and tweens every node; the
 * background fade then calls OnShow, and the close tween enables the close button. Both spin paths
 * (action1 directly, action2 after a successful incentivized ad) go through HideActions and
 * DisplayWheel.OnAction, which reports the result to OnReward. OnReward shows a popup and then
 * brings the ad button back through ShowAdAction. Hiding the timer in HideActions stores the next
 * free-spin time one Times.Hours(1) ahead of now.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Telretor.Application.Misc;
using Telretor.Entities;
using Telretor.Platform;

namespace Telretor.Application.Screens {
    public class Wheel : Screen {

        /// <summary>
        /// Inspector-assigned buttons: action1 is the free-spin button and action2 is the ad-gated
        /// spin button.
        /// </summary>
        [Serializable]
        public struct Buttons {
            public Button close;
            public Button action1;
            public Button action2;
        }

        [Serializable]
        public struct Texts {
            public Text title;
        }

        [Header("Wheel references")]
        public Buttons buttons;
        public Texts texts;

        [Header("Wheel references")]
        public Node background;
        public Node board;
        public Node timer;

        [Header("Wheel references")]
        public DisplayWheel display;

        /// <summary>
        /// Puts the screen back in its free-spin state: the display returns to y 50, the timer and
        /// action2 animate out, and action1 animates back in.
        /// </summary>
        public virtual void OnReset() {
            this.display.Sequence(Tweener_Move.Move(this.display, 0.6d, 0d, 50d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f));
            // Stops the timer's running tweens so the hide animation starts from wherever the
            // timer currently is.
            this.timer.StopTweens(false);
            // Only the move sequence carries the Finish callback, so DestroyTimer runs once even
            // though two sequences are spawned.
            this.timer.Spawn(
                this.timer.Sequence(
                    Tweener_Move.MoveBy(this.timer, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f),
                    Tweener_Misc.Finish(this.timer, this.DestroyTimer),
                    Tweener_Misc.Name(this.timer, "animation")
                ),
                this.timer.Sequence(
                    Tweener_Color.Fade(this.timer, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f),
                    Tweener_Misc.Name(this.timer, "animation")
                )
            );
            this.buttons.action2.SetInteractions(false);
            this.buttons.action2.StopTweens(false);
            this.buttons.action2.Spawn(
                this.buttons.action2.Sequence(
                    Tweener_Move.MoveBy(this.buttons.action2, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                ),
                this.buttons.action2.Sequence(
                    Tweener_Color.Fade(this.buttons.action2, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                )
            );
            this.buttons.action1.Create(true);
            Node_Color.SetFade(this.buttons.action1, 0d);
            // action1 starts faded at y 150 and, after the 0.5 s delay, moves by +200 to y 350
            // while fading in.
            Node_Position.SetPosition(this.buttons.action1, 0d, 150d);
            this.buttons.action1.SetInteractions(true);
            this.buttons.action1.Spawn(
                this.buttons.action1.Sequence(Tweener_Delay.Delay(this.buttons.action1, 0.5d), Tweener_Move.MoveBy(this.buttons.action1, 0.6d, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                this.buttons.action1.Sequence(Tweener_Delay.Delay(this.buttons.action1, 0.5d), Tweener_Color.Fade(this.buttons.action1, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
            );
        }

        /// <summary>
        /// Destroys the nodes whose presence depends on the chosen spin path, so the next
        /// CustomShow can build them again from scratch.
        /// </summary>
        public override void OnHide() {
            base.OnHide();
            this.timer.Destroy(true);
            this.display.Destroy(true);
            this.buttons.action1.Destroy(true);
            this.buttons.action2.Destroy(true);
        }
        /// <summary>
        /// Reached through OnBackgroundShown once the background fade-in finishes.
        /// </summary>
        public override void OnShow() {
            base.OnShow();
        }
        /// <summary>
        /// Builds and animates the screen, then picks the free or ad layout; it always returns
        /// true.
        /// </summary>
        public override bool CustomShow() {
            base.Create(true);
            this.background.Create(true);
            Node_Color.SetFade(this.background, 0d);
            // OnShow is deferred until this 0.2 s fade completes.
            this.background.Sequence(Tweener_Color.Fade(this.background, 0.2d, 1d), Tweener_Misc.Finish(this.background, this.OnBackgroundShown));
            {
                this.board.Create(true);
                // The board drops from y 400 to the absolute position (0, 90, 0).
                Node_Position.SetPosition(this.board, 0d, 400d);
                this.board.Sequence(Tweener_Move.Move(this.board, 0.6d, 0d, 90d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f));
            }
            {
                this.texts.title.Create(true);
                Node_Position.SetPosition(this.texts.title, 0d, 90d);
                // The title moves from y 90 by -245 and ends at y -155.
                this.texts.title.Sequence(Tweener_Move.MoveBy(this.texts.title, 0.6d, 0d, -245d).SetEase(Ease.OutElastic, 0f, 0.6f));
            }
            {
                this.buttons.close.Create(true);
                Node_Position.SetPosition(this.buttons.close, 110d, 90d);
                // The close button ends at (110, -155), level with the title, and is only made
                // interactive by EnableClose once the tween finishes. This prevents closing
                // mid-animation.
                this.buttons.close.Sequence(
                    Tweener_Move.MoveBy(this.buttons.close, 0.6d, 0d, -245d).SetEase(Ease.OutElastic, 0f, 0.6f),
                    Tweener_Misc.Finish(this.buttons.close, this.EnableClose)
                );
            }
            // A stored time at or before now selects the free path. For example, a stored 5000
            // with now at 5200 gives -200, so action1 is shown. A stored 5000 with now at 4000
            // gives 1000, so the ad button and timer are shown.
            if (Storage.GetInt("wheel.time") - Times.Now() <= 0) {
                this.buttons.action1.Create(true);
                Node_Color.SetFade(this.buttons.action1, 0d);
                Node_Position.SetPosition(this.buttons.action1, 0d, 150d);
                this.buttons.action1.SetInteractions(true);
                this.buttons.action1.Spawn(
                    this.buttons.action1.Sequence(Tweener_Move.MoveBy(this.buttons.action1, 0.6d, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                    this.buttons.action1.Sequence(Tweener_Color.Fade(this.buttons.action1, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
                );
                // In the free layout the display sits at y 50 and scales up from 0 to 1 over 0.1
                // s.
                this.display.Create(true);
                Node_Position.SetPosition(this.display, 0d, 50d);
                Node_Scale.SetScale(this.display, 0d);
                this.display.Sequence(Tweener_Scale.Scale(this.display, 0.1d, 1d));
            }
            else {
                // Same entry animation as action1: from y 150 up to y 350 while fading in.
                this.buttons.action2.Create(true);
                Node_Color.SetFade(this.buttons.action2, 0d);
                Node_Position.SetPosition(this.buttons.action2, 0d, 150d);
                this.buttons.action2.SetInteractions(true);
                this.buttons.action2.Spawn(
                    this.buttons.action2.Sequence(Tweener_Move.MoveBy(this.buttons.action2, 0.6d, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                    this.buttons.action2.Sequence(Tweener_Color.Fade(this.buttons.action2, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
                );
                this.timer.Create(true);
                Node_Color.SetFade(this.timer, 0d);
                // The timer starts at y 430 and rises by 100 to y 530.
                Node_Position.SetPosition(this.timer, 0d, 430d);
                this.timer.Spawn(
                    this.timer.Sequence(Tweener_Move.MoveBy(this.timer, 0.6d, 0d, 100d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                    this.timer.Sequence(Tweener_Color.Fade(this.timer, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
                );
                this.display.Create(true);
                // In the ad layout the display sits higher, at y 100, which is the position
                // OnReward later moves it to.
                Node_Position.SetPosition(this.display, 0d, 100d);
                Node_Scale.SetScale(this.display, 0d);
                this.display.Sequence(Tweener_Scale.Scale(this.display, 0.1d, 1d));
            }
            return true;
        }

        /// <summary>
        /// Returns false, unlike CustomShow; no hide animation is built here.
        /// </summary>
        public override bool CustomHide() {
            return false;
        }

        public virtual void OnClose() {
            // The controller state changes only in the Hide completion callback, after the screen
            // has finished hiding.
            this.Hide(() => { controller.ChangeState(Controller.State.NONE, 0); });
        }
        /// <summary>
        /// Free spin: the buttons are hidden before the spin, so the spin cannot be started twice.
        /// </summary>
        public virtual void OnAction1() {
            this.HideActions();
            this.display.OnAction(this.OnReward);
        }
        public virtual void OnAction2() {
            // The first callback receives the ad result and the second reports loading changes.
            Ad.Show(Ad.Type.INCENTIVIZED, (bool success) => {
                if (success) {
                    this.HideActions();
                    this.display.OnAction(this.OnReward);
                }
                else {
                    // On failure the button shakes horizontally by +10, -20, +20 and -10 (net 0,
                    // 0.4 s in total) and the screen then closes.
                    this.buttons.action2.Sequence(
                        Tweener_Move.MoveBy(this.buttons.action2, 0.1d, 10d, 0d).SetEase(Ease.InSine),
                        Tweener_Move.MoveBy(this.buttons.action2, 0.1d, -20d, 0d).SetEase(Ease.InSine),
                        Tweener_Move.MoveBy(this.buttons.action2, 0.1d, 20d, 0d).SetEase(Ease.InSine),
                        Tweener_Move.MoveBy(this.buttons.action2, 0.1d, -10d, 0d).SetEase(Ease.InSine),
                        Tweener_Misc.Finish(this.buttons.action2, () => { this.OnClose(); })
                    );
                }
            }, (bool loading) => {
                // The process popup covers the screen while the ad loads.
                if (loading) {
                    controller.popups.process.Show();
                }
                else {
                    controller.popups.process.Hide();
                }
            });
        }

        /// <summary>
        /// Only the three listed types open a popup; any other type skips straight to the display
        /// animation.
        /// </summary>
        protected virtual void OnReward(DisplayWheel.Type type, int amount) {
            switch (type) {
                case DisplayWheel.Type.CURRENCY: {
                        controller.popups.currency.promotion.Show(amount);
                        break;
                    }
                case DisplayWheel.Type.BALL: {
                        controller.popups.unlock.random.Show(Item.Type.BALL, () => { }, false);
                        break;
                    }
                case DisplayWheel.Type.PLATE: {
                        controller.popups.unlock.random.Show(Item.Type.SKIN, () => { }, false);
                        break;
                    }
            }
            // After 2.5 s the display slides to (0, 100, 0) and then ShowAdAction offers another,
            // ad-gated spin.
            this.display.Sequence(
                Tweener_Delay.Delay(this.display, 2.5d),
                Tweener_Move.Move(this.display, 0.6d, 0d, 100d, 0d).SetEase(Ease.OutElastic, 0f, 0.6f),
                Tweener_Misc.Finish(this.display, this.ShowAdAction)
            );
            // Close was disabled by HideActions and becomes usable again as soon as the reward is
            // shown.
            this.buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// Disables close and both spin buttons and animates them out, along with the timer.
        /// Because both spin paths call this, every spin ends with OnTimerHidden storing a new
        /// wait.
        /// </summary>
        protected virtual void HideActions() {
            this.buttons.close.SetInteractions(false);
            this.buttons.action1.SetInteractions(false);
            this.buttons.action1.StopTweens(false);
            this.buttons.action1.Spawn(
                this.buttons.action1.Sequence(
                    Tweener_Move.MoveBy(this.buttons.action1, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                ),
                this.buttons.action1.Sequence(
                    Tweener_Color.Fade(this.buttons.action1, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                )
            );
            this.buttons.action2.SetInteractions(false);
            this.buttons.action2.StopTweens(false);
            this.buttons.action2.Spawn(
                this.buttons.action2.Sequence(
                    Tweener_Move.MoveBy(this.buttons.action2, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f)
                ),
                this.buttons.action2.Sequence(
                    Tweener_Color.Fade(this.buttons.action2, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f)
                )
            );
            // The timer's Finish callback here is OnTimerHidden, not DestroyTimer as in OnReset,
            // so only this path writes "wheel.time".
            this.timer.StopTweens(false);
            this.timer.Spawn(
                this.timer.Sequence(
                    Tweener_Move.MoveBy(this.timer, 0.2d, 0d, -100d).SetEase(Ease.InElastic, 0f, 0.6f),
                    Tweener_Misc.Finish(this.timer, this.OnTimerHidden),
                    Tweener_Misc.Name(this.timer, "animation")
                ),
                this.timer.Sequence(
                    Tweener_Color.Fade(this.timer, 0.2d, 0d).SetEase(Ease.InElastic, 0f, 0.6f),
                    Tweener_Misc.Name(this.timer, "animation")
                )
            );
        }

        private void ShowAdAction() {
            // The timer is rebuilt only when it is not already active, so a visible timer is not
            // restarted.
            if (!this.timer.gameObject.activeInHierarchy) {
                this.timer.Create(true);
                Node_Color.SetFade(this.timer, 0d);
                Node_Position.SetPosition(this.timer, 0d, 430d);
                this.timer.Spawn(
                    this.timer.Sequence(Tweener_Move.MoveBy(this.timer, 0.6d, 0d, 100d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                    this.timer.Sequence(Tweener_Color.Fade(this.timer, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
                );
            }
            this.buttons.action2.Create(true);
            Node_Color.SetFade(this.buttons.action2, 0d);
            Node_Position.SetPosition(this.buttons.action2, 0d, 150d);
            this.buttons.action2.SetInteractions(true);
            // The 0.5 s delay lets the display settle before the ad button rises from y 150 to y
            // 350.
            this.buttons.action2.Spawn(
                this.buttons.action2.Sequence(Tweener_Delay.Delay(this.buttons.action2, 0.5d), Tweener_Move.MoveBy(this.buttons.action2, 0.6d, 0d, 200d).SetEase(Ease.OutElastic, 0f, 0.6f)),
                this.buttons.action2.Sequence(Tweener_Delay.Delay(this.buttons.action2, 0.5d), Tweener_Color.Fade(this.buttons.action2, 0.6d, 1d).SetEase(Ease.OutElastic, 0f, 0.6f))
            );
        }

        /// <summary>
        /// Destroys the timer and persists now plus Times.Hours(1), so a CustomShow within that
        /// span takes the ad path.
        /// </summary>
        private void OnTimerHidden() {
            this.timer.Destroy(true);
            Storage.SetInt("wheel.time", Times.Now() + Times.Hours(1));
            Storage.Save();
        }

        /// <summary>
        /// Finish callback for the timer hide in OnReset; unlike OnTimerHidden it leaves
        /// "wheel.time" unchanged.
        /// </summary>
        private void DestroyTimer() {
            this.timer.Destroy(true);
        }

        /// <summary>
        /// Called once the close button's entry tween finishes.
        /// </summary>
        private void EnableClose() {
            this.buttons.close.SetInteractions(true);
        }

        /// <summary>
        /// Bridges the background fade's Finish callback to OnShow.
        /// </summary>
        private void OnBackgroundShown() {
            this.OnShow();
        }
    }
}
