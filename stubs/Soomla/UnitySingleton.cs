// Stand-in for Soomla's UnitySingleton (base of its singleton components; not in the checkout).
using UnityEngine;

namespace Soomla.Traceback.Singletons
{
    public abstract class UnitySingleton : MonoBehaviour
    {
        protected virtual bool DontDestroySingleton
        {
            get { return false; }
        }

        // The scene's instance of T, or a new GameObject holding one.
        public static T GetInstance<T>() where T : UnitySingleton
        {
            T instance = (T)FindObjectOfType(typeof(T));
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
                if (instance.DontDestroySingleton)
                {
                    DontDestroyOnLoad(instance.gameObject);
                }
            }
            return instance;
        }
    }
}
