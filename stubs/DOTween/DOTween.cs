// Stand-in for Demigiant's DOTween (DG.Tweening): the DOTween class (creating, finding and killing tweens)
// and its updater, a hidden MonoBehaviour on a "[DOTween]" GameObject made on first use.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent updater;

        // The documented setter-only form: tweens a value of its own from startValue and hands it to setter.
        public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            float v = startValue;
            return To(() => v, x => { v = x; setter(v); }, endValue, duration);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) =>
            Add(new TweenerCore<float>(getter, setter, endValue, duration, (a, b) => a + b, (a, k) => a * k));

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration) =>
            Add(new TweenerCore<Vector2>(getter, setter, endValue, duration,
                (a, b) => new Vector2(a.x + b.x, a.y + b.y), (a, k) => new Vector2(a.x * k, a.y * k)));

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) =>
            Add(new TweenerCore<Vector3>(getter, setter, endValue, duration,
                (a, b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z), (a, k) => new Vector3(a.x * k, a.y * k, a.z * k)));

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) =>
            Add(new TweenerCore<Color>(getter, setter, endValue, duration,
                (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a), (a, k) => new Color(a.r * k, a.g * k, a.b * k, a.a * k)));

        public static Sequence Sequence() => Add(new Sequence());

        // DOKill/DOPause/DOTogglePause: top-level tweens with that target or id, as DOTween (nested ones belong to their sequence).
        internal static int Each(object targetOrId, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null || !targetOrId.Equals(t.id) && !targetOrId.Equals(t.target)) continue;
                action(t);
                n++;
            }
            return n;
        }

        static T Add<T>(T t) where T : Tween
        {
            if (updater == null)
            {
                Drop(updater);
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                updater = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        // The updater was destroyed (Engine.Reset destroys everything): every tween is dropped without callbacks.
        internal static void Drop(DOTweenComponent destroyed)
        {
            if (!ReferenceEquals(destroyed, updater)) return;
            updater = null;
            Tween[] all = tweens.ToArray();
            tweens.Clear();
            foreach (Tween t in all) t.DoKill();
        }

        internal static void Update(float dt)
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                Tween t = tweens[i];
                if (!t.active || !t.isPlaying || t.sequenceParent != null) continue;
                if (dt >= 1e-6f && t.Update(dt * t.timeScale)) t.DoKill();
            }
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        // DOTween's safe mode: an error in a callback is logged, and the tweens go on.
        internal static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e) when (!Engine.ThrowExceptions)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e);
            }
        }
    }
}

namespace DG.Tweening.Core
{
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }

        void OnDestroy()
        {
            DOTween.Drop(this);
        }
    }
}
