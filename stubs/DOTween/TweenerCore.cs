// Stand-in for Demigiant's DOTween (DG.Tweening.Core): the tweener of one value read by a getter and
// written by a setter (DOTween's TweenerCore with its value plugins).
using System;

namespace DG.Tweening.Core
{
    internal sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, T> add;
        readonly Func<T, float, T> scale;
        T startValue, endValue, changeValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, T> add, Func<T, float, T> scale)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.add = add;
            this.scale = scale;
        }

        // The start value is read when the tween starts (its first frame, or when its sequence reaches it).
        internal override bool Startup()
        {
            startupDone = true;
            startValue = getter();
            changeValue = add(endValue, scale(startValue, -1f));
            return true;
        }

        internal override bool Apply(float prevPosition, int prevLoops, int newSteps, bool inverse, bool update)
        {
            float k = 0f;
            if (loopType == LoopType.Incremental) k = isComplete ? completedLoops - 1 : completedLoops;
            Sequence s = sequenceParent;
            if (s != null && s.loopType == LoopType.Incremental)
                k += (loopType == LoopType.Incremental ? loops : 1) * (s.isComplete ? s.completedLoops - 1 : s.completedLoops);
            float e = duration > 0f
                ? EaseManager.Evaluate(easeType, inverse ? duration - position : position, duration, easeOvershootOrAmplitude, easePeriod)
                : isComplete && !inverse ? 1f : 0f;
            T v = k == 0f && e == 1f ? endValue : add(startValue, scale(changeValue, k + e));
            setter(v);
            return false;
        }
    }
}
