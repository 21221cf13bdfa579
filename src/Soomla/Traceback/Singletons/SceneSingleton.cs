/*
 * Abstract UnitySingleton subtype that adds only a protected constructor calling the base.
 */
using UnityEngine;
namespace Soomla.Traceback.Singletons
{
    public abstract class SceneSingleton : UnitySingleton
    {
        protected SceneSingleton() : base() { }
    }
}
