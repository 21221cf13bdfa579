using System;
using DG.Tweening;

namespace Telretor
{
    /// <summary>
    /// Shared parent of the screen and popup bases. Show runs the subclass's CustomShow; when it
    /// answers false, the base shows the node itself (Create, then OnShow); the callback runs
    /// last. Hide keeps its callback in hideCallback and runs CustomHide; when it
    /// answers false, the base hides the node (Destroy, then OnHide). OnHide runs the kept
    /// callback on the next frame, so a custom hide that calls OnHide at the end of its
    /// animation runs it then.
    /// </summary>
    public class Window : Node
    {
        [NonSerialized]
        public Action hideCallback;

        public void Show()
        {
            Show(null);
        }

        public void Show(Action callback)
        {
            if (!CustomShow())
            {
                Create(true);
                OnShow();
            }
            if (callback != null)
            {
                callback();
            }
        }

        public void Hide()
        {
            Hide(null);
        }

        public void Hide(Action callback)
        {
            hideCallback = callback;
            if (!CustomHide())
            {
                Destroy(true);
                OnHide();
            }
        }

        public virtual bool CustomShow() { return false; }
        public virtual bool CustomHide() { return false; }

        public virtual void OnShow() { }

        public virtual void OnHide()
        {
            Action callback = hideCallback;
            hideCallback = null;
            if (callback != null)
            {
                // Runs on the next frame, once the hide is over: a custom hide may still destroy
                // the node after OnHide, which would undo a callback that shows it again.
                DOTween.Sequence().AppendCallback(() => callback());
            }
        }

        // Answers and hooks that the game's screens and popups override; nothing here reads them.
        public virtual bool __n160a1bc99bcd6df14f82186f() { return false; }
        public virtual bool __n30a251714ee942f9b069e700() { return false; }
        public virtual bool __n465e1e60464d1ca13aeab481() { return false; }
        public virtual bool __n51c9accb7f7908ac2258b457() { return false; }
        public virtual bool __n54bf46bf1032f50d9f75b8e3() { return false; }
        public virtual bool __n9b3b217698727a71f18194fb() { return false; }
        public virtual bool __na9b09fefac69be28d3b834cb() { return false; }
        public virtual bool __nb3ed95bc250d3ab1ff6e33d8() { return false; }
        public virtual bool __nc1384ef52970146790f185c7() { return false; }
        public virtual void __n88e50d1589fd65c41a18e865() { }
        public virtual void __n8c93cfb8b905f1a56207d4c0() { }
        public virtual void __na289a2141ebc6571febe9ff0() { }
        public virtual void __na775fb1d71121bdc08fe4724() { }
    }
}
