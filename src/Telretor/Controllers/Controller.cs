using DG.Tweening;
using UnityEngine;

namespace Telretor.Controllers
{
    /// <summary>
    /// Base of the game's controller: the pause state and its hooks, named tweens and the
    /// design size of the UI.
    /// </summary>
    public abstract class Controller : Telretor.Application.Tweener
    {
        // The derived controller hides these with its own typed groups.
        [System.NonSerialized] public object controllers;
        [System.NonSerialized] public object screens;

        private bool paused;

        private void Start()
        {
            OnStart();
        }

        protected virtual void OnStart() { }
        protected virtual void Update() { }
        protected virtual void OnApplicationFocus() { }

        /// <summary>
        /// Enters the paused state once and runs the pause hook.
        /// </summary>
        public void Pause()
        {
            if (!paused)
            {
                paused = true;
                OnPause();
            }
        }

        public void Resume()
        {
            if (paused)
            {
                paused = false;
                OnResume();
            }
        }

        public bool IsPause()
        {
            return paused;
        }

        public void StopTween(string name)
        {
            Tween tween;
            while ((tween = GetTween(name)) != null)
            {
                tween.Kill();
            }
        }

        public float GetWidth()
        {
            return Settings.GetDesignResolutionWidth();
        }

        public float GetHeight()
        {
            return GetWidth() * Screen.height / Screen.width;
        }

        // Pause and resume hooks.
        protected abstract void OnPause();
        protected abstract void OnResume();
        protected virtual void __n569094e0401d0517ba7e08e8() { }
        protected virtual void __nec5377058ddb9afa579ca112() { }
        protected virtual void __nc48bcc2a644367fcb7cee865() { }

        public abstract int GetBeginCurrency();
        public abstract int GetCurrency();
        public abstract int GetPlayTime();
        public abstract int GetSessionCount();
        public abstract string GetScreenName();
        public abstract string __n8753ed684b12aa8b32933fe3();
        public abstract Camera GetCamera();
        public abstract void OnPurchaseRestore(string id);
        public abstract void OnPurchaseReady(string id);
        public abstract void __n68d7aa22da06477df9991c97(string id);
    }
}
