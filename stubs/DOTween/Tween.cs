// Stand-in for Demigiant's DOTween (DG.Tweening): Tween, Tweener and Sequence. A tween keeps its
// place as DOTween does (completed loops + position inside the loop) and is moved by Goto.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object id;
        public float timeScale = 1f;
        internal object target;
        internal float duration, position;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease easeType;
        /// <summary>
        /// These start at DOTween's default overshoot and period. Here they are fixed, while
        /// DOTween takes them from its global defaults, which a project can change.
        /// </summary>
        internal float easeOvershootOrAmplitude = 1.70158f, easePeriod;
        /// <summary>
        /// autoKill always starts true here. DOTween starts it from its global defaultAutoKill
        /// setting.
        /// </summary>
        internal bool autoKill = true, active = true, isPlaying = true, isComplete, startupDone;
        internal Sequence sequenceParent;
        internal TweenCallback onComplete;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal abstract bool Startup();

        internal abstract bool Apply(float prevPosition, int prevLoops, int newSteps, bool inverse, bool update);

        // Safe mode: a tween whose Unity target was destroyed stops.
        bool TargetGone()
        {
            return target is UnityEngine.Object o && o == null;
        }

        // DOTween's DoGoto: moves to position inside loop toLoops; true when the tween must be killed.
        internal bool Goto(float toPosition, int toLoops, bool update)
        {
            if (!active || TargetGone()) return true;
            if (!startupDone && !Startup()) return true;
            float prevPosition = position;
            int prevLoops = completedLoops;
            bool wasComplete = isComplete;
            completedLoops = toLoops;
            position = toPosition;
            isComplete = loops >= 0 && completedLoops >= loops;
            if (isComplete)
            {
                position = duration;
                isPlaying = false;
            }
            int newSteps = update && completedLoops > prevLoops ? completedLoops - prevLoops : 0;
            bool inverse = loopType == LoopType.Yoyo && (position < duration ? completedLoops % 2 != 0 : completedLoops % 2 == 0);
            if (Apply(prevPosition, prevLoops, newSteps, inverse, update)) return true;
            // onComplete is the only callback this stub keeps. DOTween's DoGoto also fires
            // OnUpdate, OnStepComplete and its other callbacks at this point.
            if (isComplete && !wasComplete && active) DOTween.Call(onComplete);
            return !active || autoKill && isComplete;
        }

        // Goto by time inside a parent sequence (loops of nested tweens are finite).
        internal bool GotoTime(float time, bool update, bool backwards)
        {
            if (duration <= 0f) return Goto(0f, backwards ? 0 : loops, update);
            int l = (int)(time / duration);
            float p = time - l * duration;
            if (l >= loops) return Goto(duration, loops, update);
            return Goto(p, l, update);
        }

        // One frame of a playing top-level tween (DOTween's TweenManager.Update); true when it must be killed.
        internal bool Update(float dt)
        {
            // No start delay is waited out, since this stub has no SetDelay. DOTween's update runs
            // out a tween's delay before it moves the tween.
            int l = completedLoops;
            float p = position;
            if (duration <= 0f) l = loops < 0 ? l + 1 : loops;
            else
            {
                p += dt;
                while (p >= duration && (loops < 0 || l < loops))
                {
                    p -= duration;
                    l++;
                }
                if (loops >= 0 && l >= loops)
                {
                    l = loops;
                    p = duration;
                }
            }
            return Goto(p, l, true);
        }

        internal void Kill(bool complete)
        {
            if (!active || sequenceParent != null) return;
            // Completing first: OnComplete callbacks fire, a sequence's own AppendCallback parts do not (as DOTween).
            if (complete && loops >= 0 && !isComplete) Goto(duration, loops, false);
            DoKill();
        }

        // Removes the tween and its nested ones.
        internal void DoKill()
        {
            // Killing runs no user code here, because this stub has no OnKill callback, unlike
            // DOTween, which fires it on kill.
            active = false;
            if (this is Sequence s)
                foreach (Sequence.Part part in s.parts)
                    if (part.tween != null) part.tween.DoKill();
        }

        internal void SetPlaying(bool play)
        {
            if (active && sequenceParent == null && !(play && isComplete)) isPlaying = play;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
            // Fixed at OutQuad. DOTween uses its global defaultEaseType instead, which is OutQuad
            // unless a project changes it.
            easeType = Ease.OutQuad;
        }
    }

    public sealed class Sequence : Tween
    {
        internal sealed class Part
        {
            internal float start, end;
            internal Tween tween;
            internal TweenCallback callback;
        }

        internal readonly List<Part> parts = new List<Part>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        // DOTween's DoInsert: the tween no longer runs on its own, and an infinite loop becomes one.
        internal Sequence Insert(float at, Tween t)
        {
            if (t == null || t == this || !t.active || t.sequenceParent != null || t.startupDone) return this;
            t.sequenceParent = this;
            if (t.loops < 0) t.loops = 1;
            t.autoKill = false;
            Part part = new Part { start = at, end = at + t.duration * t.loops, tween = t };
            if (part.end > duration) duration = part.end;
            parts.Add(part);
            return this;
        }

        internal Sequence InsertCallback(float at, TweenCallback callback)
        {
            if (callback == null) return this;
            parts.Add(new Part { start = at, end = at, callback = callback });
            if (at > duration) duration = at;
            return this;
        }

        internal override bool Startup()
        {
            startupDone = true;
            if (parts.Count == 0 && onComplete == null) return false;
            Part[] sorted = parts.ToArray();
            parts.Clear();
            parts.AddRange(System.Linq.Enumerable.OrderBy(sorted, p => p.start));
            return true;
        }

        float Eased(float p)
        {
            return easeType == Ease.Linear || duration <= 0f ? p : duration * EaseManager.Evaluate(easeType, p, duration, easeOvershootOrAmplitude, easePeriod);
        }

        // Runs each loop passed in this step, rewinding its parts for Restart loops, then the current one.
        internal override bool Apply(float prevPosition, int prevLoops, int newSteps, bool inverse, bool update)
        {
            float prevPos = Eased(prevPosition);
            bool mirrored = loopType == LoopType.Yoyo && (prevPosition < duration ? prevLoops % 2 != 0 : prevLoops % 2 == 0);
            float from = mirrored ? duration - prevPos : prevPos;
            int loopsNow = completedLoops;
            for (int i = 0; i < newSteps; i++)
            {
                float to = mirrored ? 0f : duration;
                if (Cycle(from, to, update)) return true;
                if (i == newSteps - 1 && isComplete) return false;
                if (loopType == LoopType.Yoyo) mirrored = !mirrored;
                else if (loopType != LoopType.Incremental) Cycle(duration, 0f, false);
                from = mirrored ? duration : 0f;
                if (completedLoops != loopsNow) return !active;
            }
            float newPos = Eased(position);
            return Cycle(from, inverse ? duration - newPos : newPos, update);
        }

        // DOTween's ApplyInternalCycle: moves every part that the span from..to touches.
        bool Cycle(float from, float to, bool update)
        {
            bool wasPlaying = isPlaying;
            bool backwards = to < from;
            for (int n = 0; n < parts.Count; n++)
            {
                if (!active) return true;
                if (wasPlaying && !isPlaying) return false;
                Part p = parts[backwards ? parts.Count - 1 - n : n];
                if (backwards ? p.end < to || p.start > from || p.callback != null && p.start == from
                    : p.start > to || (p.start > 0f ? p.end <= from : p.end < from)) continue;
                if (p.callback != null)
                {
                    if (update) DOTween.Call(p.callback);
                }
                else if (!backwards) p.tween.GotoTime(to >= p.end ? p.tween.FullDuration : Math.Max(0f, to - p.start), update, false);
                else if (p.tween.startupDone) p.tween.GotoTime(Math.Max(0f, to - p.start), update, true);
            }
            return !active;
        }
    }
}
