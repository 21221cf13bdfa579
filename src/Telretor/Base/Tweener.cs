using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// Owner of tweens (base of Node and of the controllers): the tweens that the Tweener_*
    /// helpers build for it and the sequences it runs stay listed here until they end, so
    /// StopTweens, GetTween and Node_Pause reach them. A tween put into a sequence belongs to
    /// that sequence from then on.
    /// </summary>
    public class Tweener : MonoBehaviour
    {
        // Loops and Name are not played: they set up the sequence that holds them.
        private static readonly ConditionalWeakTable<Tween, Action<DG.Tweening.Sequence>> markers = new ConditionalWeakTable<Tween, Action<DG.Tweening.Sequence>>();
        private static readonly ConditionalWeakTable<Tween, Tweener> owners = new ConditionalWeakTable<Tween, Tweener>();

        private readonly List<Tween> tweens = new List<Tween>();

        internal static T Own<T>(Tweener owner, T tween) where T : Tween
        {
            owner.tweens.RemoveAll(t => !t.IsActive());
            owner.tweens.Add(tween);
            owners.AddOrUpdate(tween, owner);
            tween.SetTarget(owner);
            return tween;
        }

        internal static Tween Marker(Action<DG.Tweening.Sequence> setup)
        {
            Tween marker = DOTween.Sequence();
            markers.Add(marker, setup);
            return marker;
        }

        /// <summary>
        /// Runs the parts one after the other, as one sequence of this owner.
        /// </summary>
        public DG.Tweening.Sequence Sequence(params Tween[] parts)
        {
            DG.Tweening.Sequence sequence = DOTween.Sequence();
            foreach (Tween part in parts)
            {
                if (part == null)
                {
                    continue;
                }
                if (markers.TryGetValue(part, out Action<DG.Tweening.Sequence> setup))
                {
                    markers.Remove(part);
                    part.Kill();
                    setup(sequence);
                    continue;
                }
                Release(part);
                sequence.Append(part);
            }
            return Own(this, sequence);
        }

        /// <summary>
        /// Runs the parts at the same time, each on its own (so a looping part keeps looping), as
        /// tweens of this owner.
        /// </summary>
        public void Spawn(params Tween[] parts)
        {
            foreach (Tween part in parts)
            {
                if (part != null && !markers.TryGetValue(part, out _))
                {
                    Release(part);
                    Own(this, part);
                }
            }
        }

        private static void Release(Tween tween)
        {
            if (owners.TryGetValue(tween, out Tweener owner))
            {
                owner.tweens.Remove(tween);
                owners.Remove(tween);
            }
        }

        /// <summary>
        /// Kills every tween of this owner; with complete, each first jumps to its end and calls
        /// its callbacks.
        /// </summary>
        public void StopTweens(bool complete)
        {
            Tween[] running = tweens.ToArray();
            tweens.Clear();
            foreach (Tween tween in running)
            {
                owners.Remove(tween);
                if (tween.IsActive())
                {
                    tween.Kill(complete);
                }
            }
        }

        public void StopTweens()
        {
            StopTweens(false);
        }

        /// <summary>
        /// The running tween of this owner named with Tweener_Misc.Name, or null.
        /// </summary>
        public Tween GetTween(string name)
        {
            return tweens.Find(t => t.IsActive() && Equals(t.id, name));
        }

        internal void PauseTweens(bool pause)
        {
            foreach (Tween tween in tweens)
            {
                if (!tween.IsActive())
                {
                    continue;
                }
                if (pause)
                {
                    tween.Pause();
                }
                else
                {
                    tween.Play();
                }
            }
        }
    }
}
