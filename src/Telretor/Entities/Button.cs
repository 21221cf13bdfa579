using System;
using UnityEngine.EventSystems;

namespace Telretor.Entities
{
    /// <summary>
    /// A node that takes pointer input while its interactions are on. A press runs OnPress, then
    /// didTouchStart; a release runs OnRelease; a click runs OnClick, then didBtnSelect, then the
    /// click hook OnClicked, which raises Clicked (the scene's click listeners).
    /// Each step runs the next one from its base body, so an override that skips its base call
    /// stops the chain there. Showing the button also runs didBtnShow.
    /// </summary>
    public class Button : Node, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public event Action Clicked;

        private bool interactions = true;

        public void SetInteractions(bool value)
        {
            interactions = value;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (interactions)
            {
                OnPress();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (interactions)
            {
                OnRelease();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactions)
            {
                OnClick();
            }
        }

        protected virtual void OnPress()
        {
            didTouchStart();
        }

        protected virtual void didTouchStart() { }

        protected virtual void OnRelease() { }

        protected virtual void OnClick()
        {
            didBtnSelect();
        }

        protected virtual void didBtnSelect()
        {
            OnClicked();
        }

        protected virtual void OnClicked()
        {
            Clicked?.Invoke();
        }

        protected override void Setup()
        {
            base.Setup();
            didBtnShow();
        }

        protected virtual void didBtnShow() { }

        // Hooks that the game's buttons override and that nothing here calls.
        protected virtual void OnRemove() { }
        protected virtual void Cleanup() { }
        protected virtual void Detach() { }
        protected virtual void Release() { }
        protected virtual void ReleaseResources() { }
        protected virtual void Shutdown() { }
        protected virtual void Unload() { }
        protected virtual void UpdateDisplay() { }
        protected virtual void RebuildDisplay() { }
        protected virtual void RedrawDisplay() { }
        protected virtual void RenewDisplay() { }
        protected virtual void RepaintDisplay() { }
        protected virtual void ResetDisplay() { }
        protected virtual void HandlePress() { }
        protected virtual void HandleTap() { }
        protected virtual void HandleSubmit() { }
        protected virtual void HandleActivate() { }
        protected virtual void HandleConfirm() { }
        protected virtual void HandleTrigger() { }
        protected virtual void HandleInvoke() { }
        protected virtual void __n2c33728f466d92fe475bb740() { }
        protected virtual void __n52bedec06bb379560ca45402() { }
    }
}
