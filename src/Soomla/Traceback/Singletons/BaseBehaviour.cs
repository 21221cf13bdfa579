/*
 * Abstract MonoBehaviour base that gives subclasses empty, overridable Awake, Start and OnDestroy
 * hooks and a lazily cached Transform.
 */
using UnityEngine;

namespace Soomla.Traceback.Singletons
{
    /// <summary>
    /// Base MonoBehaviour that caches its Transform
    /// </summary>
    public abstract class BaseBehaviour : MonoBehaviour
    {
        protected BaseBehaviour() : base() { }


        protected virtual void Awake() { }
        protected virtual void Start() { }
        protected virtual void OnDestroy() { }

        private Transform _transform = null;
        public Transform m_transform
        {
            // The first read stores the component's transform, and later reads return the stored
            // reference.
            get { return _transform ?? (_transform = transform); }
        }

    }
}
