// Stand-in for Demigiant's DOTween (DG.Tweening): the extension methods that set up, run and stop
// tweens (TweenSettingsExtensions, TweenExtensions) and the shortcuts on Unity objects (ShortcutExtensions).
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        // Flash eases take a whole number of flashes.
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t.SetEase(ease, t.easeOvershootOrAmplitude, t.easePeriod);
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            t.easeType = ease;
            t.easeOvershootOrAmplitude = ease >= Ease.Flash && ease <= Ease.InOutFlash ? (int)amplitude : amplitude;
            t.easePeriod = period;
            return t;
        }

        // -1 = forever; Yoyo goes back and forth; Incremental goes on from where the last loop ended.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            t.id = objectId;
            return t;
        }

        // Kill/pause by target, and safe mode: the tween stops once a Unity target is destroyed.
        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) => s.Insert(s.duration, t);

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.duration += interval;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.InsertCallback(s.duration, callback);
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);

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

        public static bool IsActive(this Tween t) => t != null && t.active;
    }

    public static class ShortcutExtensions
    {
        // Tweens only the local Y (x and z stay as they are), as DOTween's Y axis constraint.
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static int DOKill(this Component target, bool complete = false) => DOTween.Each(target, t => t.Kill(complete));

        public static int DOPause(this Component target) => DOTween.Each(target, t => t.SetPlaying(false));

        public static int DOTogglePause(this Component target) => DOTween.Each(target, t => t.SetPlaying(!t.isPlaying));
    }
}
