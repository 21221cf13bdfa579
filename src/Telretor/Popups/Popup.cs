namespace Telretor.Popups
{
    /// <summary>
    /// Base of the game's popups: Show/Hide and the shared hooks come from Window. Instance runs
    /// once, when the popup wakes; OnLocalize runs when it starts.
    /// </summary>
    public class Popup : Telretor.Window
    {
        protected override void Awake()
        {
            base.Awake();
            Instance();
        }

        protected override void OnStart()
        {
            OnLocalize();
        }

        protected virtual void Instance() { }
        protected virtual void OnLocalize() { }

        // Answers and hooks that only popups override; nothing here reads them.
        public virtual bool __n3da38d27d453a46bb26056b4() { return false; }
        public virtual bool __n6bdc391058ec39cf2c24ed17() { return false; }
        public virtual bool __n8535fb5ed540f052a8e6acfe() { return false; }
        public virtual bool __n9e359c3c26d072ee3dcfde74() { return false; }
        public virtual void AlwaysPerform() { }
        public virtual void AlwaysShow() { }
        public virtual void HideAnimation() { }
        public virtual void HideAnimationAndDestroy() { }
        public virtual void __n0b4fc0e795d8d05d263ddd85() { }
        public virtual void __n6bceda16ac5ac8365bbdc0eb() { }
        public virtual void __n86ede1422b5d92c4845c5402() { }
        public virtual void __n8fcfe7b274b46650c2a14862() { }
        public virtual void __ncc607d8663a58db89ef08121() { }
        public virtual void __ncde5e66b3b31af6d7c3ee618() { }
        protected virtual void DestroyWindow() { }
    }
}
