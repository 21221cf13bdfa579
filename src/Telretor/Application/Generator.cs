using Telretor.Application.Entities;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// Runs the level generators: during play each frame lets them place what lies within ahead of
    /// the ball.
    /// </summary>
    public class Generator : Entity
    {
        [System.Serializable]
        public class Parts
        {
            public Generators.Plate plate;
        }

        [Header("Generator references")]
        public Parts parts;

        [Header("Generator settings")]
        public float ahead;

        public virtual void Reset()
        {
            parts.plate.Reset();
        }

        /// <summary>
        /// A fresh run: the plate generator restarts from the song's first beat and the level's
        /// plate counts.
        /// </summary>
        public virtual void OnGame()
        {
            parts.plate.ResetToFirst();
            parts.plate.Reset();
            parts.plate.active = true;
        }

        public virtual void OnLose()
        {
            parts.plate.active = false;
        }

        public virtual void UpdateGame()
        {
            parts.plate.Create();
        }

        public virtual void OnCapture() { }
        public virtual void OnStore() { }
        public virtual void OnWheel() { }
        public virtual void OnPromotion() { }
        public virtual void OnMore() { }
        public virtual void OnRent() { }
        public virtual void OnRevive() { }
        public virtual void UpdateMenu() { }
        public virtual void UpdateRevive() { }
        public virtual void UpdateRent() { }
        public virtual void UpdateMore() { }
        public virtual void UpdateStore() { }
        public virtual void UpdatePromotion() { }
        public virtual void UpdatePrepare() { }
        public virtual void UpdateCapture() { }
        public virtual void UpdateWheel() { }
        public virtual void UpdateFinish() { }
    }
}
