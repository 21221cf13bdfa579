using Telretor.Entities;
using UnityEngine;

namespace Telretor.Application.Misc.Buttons
{
    /**
     * Two-state button with a highlighted background.
     */
    public class Switch : Button
    {
        /**
         * Possible states of a switch.
         */
        public enum SWITCH {
            /// <summary>
            /// NONE is the default field value; the toggle overload leaves a switch in this state
            /// unchanged.
            /// </summary>
            NONE = 0,
            ENABLE = 1,
            DISABLE = 2
        }

        /*** Objects ***/
        [Header("Switch references")]

        /**
         * The handle of the button.
         */
        public Node handler;

        /**
         * A text showing when the button is switched on.
         */
        public Text enableText;

        /**
         * A text showing when the button is switched off.
         */
        public Text disableText;

        /*** Attributes ***/

        /**
         * The current state of the button.
         */
        public SWITCH state;

        /*** Methods ***/
        public virtual void ChangeState(bool animate)
        {
            // Flips between ENABLE and DISABLE; from NONE neither case matches, so the first
            // change must pass an explicit state.
            switch (state)
            {
                case SWITCH.ENABLE:
                    ChangeState(SWITCH.DISABLE, animate);
                    break;
                case SWITCH.DISABLE:
                    ChangeState(SWITCH.ENABLE, animate);
                    break;
            }
        }
        /// <summary>
        /// Setting the same state again does nothing, so no animation restarts and no text is
        /// created twice.
        /// </summary>
        public virtual void ChangeState(SWITCH newState, bool animate = false)
        {
            // If the button was triggered, ...
            if (state != newState)
            {
                // ... save the new state ...
                state = newState;

                // ... and its corresponding animation.
                switch (state)
                {
                    case SWITCH.ENABLE:
                        AnimateEnable(animate);
                        break;

                    case SWITCH.DISABLE:
                        AnimateDisable(animate);
                        break;
                }
            }
        }

        protected override void OnDestroy()
        {
            // Destroy the button ...
            base.OnDestroy();
        }

        protected override void Setup()
        {
            base.Setup();
        }

        protected override void OnClicked()
        {
            // The state flips before the base trigger runs, so base logic sees the new state.
            ChangeState(true);
            base.OnClicked();
        }

        protected virtual void AnimateEnable(bool animate)
        {
            // If the button is switched on, ...
            if (animate)
            {
                // ... change the background of the button ...
                this.StopTweens(false);
                // Tweens the background to the enabled color over 0.1 seconds; stopping running
                // tweens first keeps an unfinished disable tween from overriding it.
                this.Sequence(Tweener_Color.Color(this, 0.1f, 0.9176470588235294f, 0.6431372549019608f, 0.0f, 1.0f));

                // ... move the handler to the right ...
                handler.StopTweens(false);
                // The handle's enabled position is x = 40; the disabled one is x = -45, so the
                // handle travels 85 units.
                handler.Sequence(Tweener_Move.Move(handler, 0.1f, 40.0f, 0.0f, 0.0f));

                // ... and change the text.
                enableText.Create(true);
                // Stopping the text's tweens cancels a pending destroy from an earlier disable,
                // which would otherwise remove the text just created.
                enableText.StopTweens(false);
                // Starts transparent so the 0.1 second fade runs from 0 to 1.
                Node_Color.SetFade(enableText, 0.0f);
                enableText.Sequence(
                    Tweener_Color.Fade(enableText, 0.1f, 1),
                    Tweener_Misc.Finish(enableText, () => { })
                );
                // The disabled text is destroyed only once its fade-out ends.
                disableText.StopTweens(false);
                disableText.Sequence(
                    Tweener_Color.Fade(disableText, 0.1f, 0.0f),
                    Tweener_Misc.Finish(disableText, () => disableText.Destroy(true))
                );
            }

            // Else ...
            else
            {
                // ... reposition the handler ...
                Node_Position.SetPosition(handler, 40.0f, 0.0f);

                // ... change the background ...
                Node_Color.SetColor(this, 0.9176470588235294f, 0.6431372549019608f, 0.0f, 1);

                // ... and the text of the button.
                enableText.Create(true);
                // Without animation both texts change at once: enabled text fully opaque, disabled
                // text removed.
                Node_Color.SetFade(enableText, 1);
                disableText.Destroy(true);
            }
        }
        protected virtual void AnimateDisable(bool animate)
        {
            // If the button is switched on, ...
            if (animate)
            {
                // ... change the background of the button ...
                this.StopTweens(false);
                // Tweens the background to a grey with equal red, green and blue over 0.1 seconds.
                this.Sequence(Tweener_Color.Color(this, 0.1f, 0.48627450980392156f, 0.48627450980392156f, 0.48627450980392156f, 1.0f));

                // ... move the handler to the left ...
                handler.StopTweens(false);
                handler.Sequence(Tweener_Move.Move(handler, 0.1f, -45.0f, 0.0f, 0.0f));

                // ... and change the text.
                disableText.Create(true);
                // Cancels a pending destroy on the disabled text left by an earlier enable
                // animation.
                disableText.StopTweens(false);
                Node_Color.SetFade(disableText, 0.0f);
                disableText.Sequence(
                    Tweener_Color.Fade(disableText, 0.1f, 1),
                    Tweener_Misc.Finish(disableText, () => { })
                );
                enableText.StopTweens(false);
                enableText.Sequence(
                    Tweener_Color.Fade(enableText, 0.1f, 0.0f),
                    Tweener_Misc.Finish(enableText, () => enableText.Destroy(true))
                );
            }
            
            // Else ...
            else
            {
                // ... reposition the handler ...
                Node_Position.SetPosition(handler, -45.0f, 0.0f);

                // ... change the background ...
                Node_Color.SetColor(this, 0.48627450980392156f, 0.48627450980392156f, 0.48627450980392156f, 1f);

                // ... and the text of the button.
                disableText.Create(true);
                // Instant path mirrors the animated one: disabled text shown fully opaque, enabled
                // text removed.
                Node_Color.SetFade(disableText, 1);
                enableText.Destroy(true);
            }
        }
    }
}
