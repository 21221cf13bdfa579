// Stand-in for Demigiant's DOTween (DG.Tweening): the extension methods that set up, run and stop
// tweens (TweenSettingsExtensions, TweenExtensions) and the shortcuts on Unity objects (ShortcutExtensions).
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            if (ease >= Ease.Flash && ease <= Ease.InOutFlash) t.easeOvershootOrAmplitude = (int)t.easeOvershootOrAmplitude;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.easeType = ease;
            t.easeOvershootOrAmplitude = ease >= Ease.Flash && ease <= Ease.InOutFlash ? (int)amplitude : amplitude;
            t.easePeriod = period;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loopType = loopType;
            return t.SetLoops(loops);
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            t.delayComplete = delay <= 0f;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.id = objectId;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.isRelative = isRelative;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) => s.Insert(s.duration, t);

        public static Sequence Join(this Sequence s, Tween t) => s.Insert(s.lastTweenInsertTime, t);

        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.Insert(atPosition, t);

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.duration += interval;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.InsertCallback(s.duration, callback);

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s.InsertCallback(atPosition, callback);
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);

        public static void Complete(this Tween t, bool withCallbacks = false) => t.Complete(withCallbacks);

        public static T Pause<T>(this T t) where T : Tween
        {
            t.SetPlaying(false);
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.SetPlaying(true);
            return t;
        }

        public static void TogglePause(this Tween t) => t.SetPlaying(!t.isPlaying);

        public static bool IsActive(this Tween t) => t != null && t.active;

        public static bool IsPlaying(this Tween t) => t.active && t.isPlaying;

        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? t.FullDuration : t.duration;

        public static float Elapsed(this Tween t, bool includeLoops = true) => includeLoops ? t.Elapsed : t.position;
    }

    public static class ShortcutExtensions
    {
        // Tweens only the local Y (x and z stay as they are), as DOTween's Y axis constraint.
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            TweenerCore<float> t = (TweenerCore<float>)DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration);
            if (snapping) t.snap = v => (float)Math.Round(v);
            return t.SetTarget(target);
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOPause(this Component target) => DOTween.Pause(target);

        public static int DOTogglePause(this Component target) => DOTween.TogglePause(target);
    }
}
