/*
 * Runs a prize wheel spin: OnAction picks a target slot, starts a wobbling arrow and a slowing
 * wheel rotation, then hands the finish steps to a per-spin SpinState. Both the arrow and wheel
 * sequences are named "animation", so other code can tell whether a spin is still running. Reset
 * zeroes both rotations and recreates the elements, and OnDestroy destroys them.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Telretor.Application.Entities;
using Telretor.Audio;
using UnityEngine;

namespace Telretor.Application.Misc
{
    public partial class DisplayWheel : Entity
    {
        [Serializable]
        public struct AudioSources
        {
            public AudioSource action;
            public AudioSource complete;
        }

        public enum Type
        {
            NONE = 0,
            CURRENCY = 1,
            BALL = 2,
            PLATE = 3,
        }

        [Header("Audio sources references")]
        public AudioSources audioSources;

        [Header("WheelDisplay references")]
        public Node wheel;

        public Node arrow;
        public Node frame;

        [Header("WheelDisplay references")]
        public List<DisplayWheelElement> elements;

        public virtual void OnAction(Action<Type, int> callback)
        {
            // Each spin gets its own state object, so the callback and chosen index stay tied to
            // that spin's ShowResult and Complete steps.
            var    spin = new SpinState();
            spin.callback = callback;
            spin.owner = this;
            spin.index = Math.Random(0, 7);
            // Ten full negative turns plus 45 degrees per slot, with up to 10 degrees of jitter;
            // for example, index 2 gives -3690, plus or minus 10.
            var angle = -(3600 + spin.index * 45) + Math.Random(-10d, 10d);
            // The arrow swings -20 then +20 degrees at 0.05 s per swing and loops 39 times, so it
            // wobbles for about the 4 s the wheel turns.
            arrow.Sequence(Tweener_Rotate.RotateBy(arrow, 0.05, -20d), Tweener_Rotate.RotateBy(arrow, 0.05, 20d), Tweener_Misc.Loops(arrow, 39, LoopType.Restart), Tweener_Misc.Name(arrow, "animation"));
            DOTween.To(new DOSetter<float>(spin.OnShakeSpeed), 2f, 0.4f, 4f).SetEase(Ease.OutSine, 0f, 6f);
            // After the 4 s eased turn, ShowResult runs, then a 1 s pause passes before Complete
            // fires.
            wheel.Sequence(Tweener_Rotate.RotateBy(wheel, 4d, angle).SetEase(Ease.OutSine, 0f, 6f), Tweener_Misc.Finish(wheel, spin.ShowResult), Tweener_Delay.Delay(wheel, 1d), Tweener_Misc.Finish(wheel, spin.Complete), Tweener_Misc.Name(wheel, "animation"));
            Sound.Play(audioSources.action, -1d, -1d);
        }

        protected override void Reset()
        {
            base.Reset();
            arrow.StopTweens(false);

            Node_Rotation.SetRotation(arrow, 0);
            Node_Rotation.SetRotation(wheel, 0);

            // Elements are rebuilt on every reset, matching the Destroy calls in OnDestroy.
            foreach (DisplayWheelElement element in elements) element.Create();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            foreach (DisplayWheelElement element in elements) element.Destroy();
        }

        private sealed partial class SpinState
        {
            internal int index;
            internal Action<Type, int> callback;
            internal DisplayWheel owner;

            internal sealed class ElementState
            {
                internal DisplayWheelElement element;
                internal SpinState spin;
            }
        }
    }
}
