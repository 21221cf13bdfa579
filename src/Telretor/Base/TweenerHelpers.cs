/*
 * Builds DOTween tweens and hands each to Tweener.Own, so it stays listed with its owner until it
 * ends or moves into a sequence. Absolute tweens go from the value read at their start to the
 * target, while the By tweens and Shake apply only the change since their last update, so several
 * can act on one node at once. Loops and Name give back markers rather than working tweens; they
 * act only when passed to Sequence.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Tweener = Telretor.Application.Tweener;

namespace Telretor
{
    // The helpers build a tween of their target (durations in seconds) and list it with the
    // target, which runs them with Sequence or Spawn. The "By" tweens move by the change of their
    // eased progress, so they add to whatever else moves the node.

    public static class Tweener_Delay
    {
        /// <summary>
        /// A sequence holding only an interval; inside Sequence it holds back the parts after it by
        /// the duration.
        /// </summary>
        public static Tween Delay(this Tweener target, double duration)
        {
            return Tweener.Own(target, DOTween.Sequence().AppendInterval((float)duration));
        }

        public static Tween Delay(this Tweener target, double min, double max)
        {
            // The random length is drawn once, when the tween is built, not each time a looping
            // sequence repeats.
            return Delay(target, Math.Random(min, max));
        }
    }

    public static class Tweener_Misc
    {
        public static Tween Finish(this Tweener target, TweenCallback callback)
        {
            // A sequence with only a callback takes no time, so inside Sequence the callback runs
            // the moment the parts before it end.
            return Tweener.Own(target, DOTween.Sequence().AppendCallback(callback));
        }

        /// <summary>
        /// In a sequence: the sequence repeats (forever unless a count is given).
        /// </summary>
        public static Tween Loops(this Tweener target, int loops, LoopType type)
        {
            // The marker is not owned by the target: Sequence finds it, kills it and applies the
            // setup, and Spawn skips it. A count of -1 is DOTween's value for endless.
            return Tweener.Marker(sequence => sequence.SetLoops(loops, type));
        }

        public static Tween Loops(this Tweener target, LoopType type)
        {
            return Loops(target, -1, type);
        }

        public static Tween Loops(this Tweener target)
        {
            return Loops(target, -1, LoopType.Restart);
        }

        /// <summary>
        /// In a sequence: names the sequence, for GetTween.
        /// </summary>
        public static Tween Name(this Tweener target, string name)
        {
            // GetTween compares ids with Equals, so the same string finds the sequence.
            return Tweener.Marker(sequence => sequence.SetId(name));
        }

        /// <summary>
        /// Tweens a hidden value from 0 to 1 and passes step the change since the last update:
        /// eased progress going from 0.25 to 0.4 calls step(0.15), so a MoveBy of 10 on x shifts
        /// the node 1.5 then. The changes add up to 1, so the full amount is applied by the end.
        /// </summary>
        internal static Tween By(Node node, double duration, Action<float> step)
        {
            float done = 0f;
            // done, shared by both lambdas, is the last value passed on and starts at 0 for the
            // getter.
            return Tweener.Own(node, DOTween.To(() => done, value => { step(value - done); done = value; }, 1f, (float)duration));
        }
    }

    public static class Tweener_Move
    {
        public static Tween Move(this Node node, double duration, double x, double y, double z)
        {
            return Tweener.Own(node, DOTween.To(() => node.transform.localPosition, value => node.transform.localPosition = value,
                new Vector3((float)x, (float)y, (float)z), (float)duration));
        }

        public static Tween MoveBy(this Node node, double duration, double x, double y)
        {
            Vector3 change = new Vector3((float)x, (float)y, 0f);
            // z is 0, so MoveBy never changes depth.
            return Tweener_Misc.By(node, duration, part => node.transform.localPosition += change * part);
        }

        /// <summary>
        /// Moves the node to fresh sides vibrato times, by strength fading to zero, each turn
        /// 180 degrees from the last within randomness degrees; it ends where it started.
        /// </summary>
        public static Tween Shake(this Node node, double duration, double strength, int vibrato, int randomness, bool snapping)
        {
            // applied is the offset placed on the node so far; each turn adds offset minus
            // applied, so other movement of the node is kept.
            Vector3 applied = Vector3.zero;
            // Starting at -1 makes the first update always count as a new turn.
            int turn = -1;
            double angle = Math.Random(0.0, 360.0);
            return Tweener.Own(node, DOTween.To(() => 0f, progress =>
            {
                // Progress is split into vibrato equal turns, and progress 1 gets a turn of its
                // own: vibrato 4 gives turns 0 to 3 at each quarter and turn 4 at the end.
                int current = progress < 1f ? (int)(progress * vibrato) : vibrato;
                // Later updates within one turn leave the node at that turn's offset.
                if (current == turn)
                {
                    return;
                }
                turn = current;
                angle += 180.0 + Math.Random(-randomness / 2.0, randomness / 2.0);
                // The size fades with the progress at which the turn begins: strength 10 entering
                // turn 2 of 4 at progress 0.5 gives 5. The last turn has size 0, which takes away
                // the applied offset and returns the node to its start.
                float size = current < vibrato ? (float)strength * (1f - progress) : 0f;
                Vector3 offset = new Vector3(Mathf.Cos((float)angle * Mathf.Deg2Rad), Mathf.Sin((float)angle * Mathf.Deg2Rad), 0f) * size;
                if (snapping)
                {
                    // Rounds each axis to the nearest whole unit.
                    offset = new Vector3(System.MathF.Round(offset.x), System.MathF.Round(offset.y), 0f);
                }
                node.transform.localPosition += offset - applied;
                applied = offset;
            }, 1f, (float)duration));
        }
    }

    public static class Tweener_Size
    {
        public static Tween Size(this Node node, double duration, double width, double height)
        {
            // Goes through Node_Size, so the node must have a RectTransform.
            return Tweener.Own(node, DOTween.To(() => Node_Size.GetSize(node), value => Node_Size.SetSize(node, value.x, value.y),
                new Vector2((float)width, (float)height), (float)duration));
        }
    }

    public static class Tweener_Scale
    {
        public static Tween Scale(this Node node, double duration, double x, double y, double z)
        {
            return Tweener.Own(node, DOTween.To(() => node.transform.localScale, value => node.transform.localScale = value,
                new Vector3((float)x, (float)y, (float)z), (float)duration));
        }

        public static Tween Scale(this Node node, double duration, double scale)
        {
            return Scale(node, duration, scale, scale, scale);
        }
    }

    public static class Tweener_Color
    {
        public static Tween Color(this Node node, double duration, Color color)
        {
            // Reads and writes through Node_Color, so the same choice of graphic, sprite or
            // material applies, and a node with none of them does not change.
            return Tweener.Own(node, DOTween.To(() => Node_Color.GetColor(node), value => Node_Color.SetColor(node, value), color, (float)duration));
        }

        public static Tween Color(this Node node, double duration, double r, double g, double b, double a)
        {
            return Color(node, duration, new Color((float)r, (float)g, (float)b, (float)a));
        }

        /// <summary>
        /// Tweens a colour property of the node's material, e.g. "_EmissionColor".
        /// </summary>
        public static Tween Color(this Node node, double duration, string property, Color color)
        {
            // The material is fetched once when the tween is built and used on every update.
            Material material = node.GetComponent<Renderer>().material;
            return Tweener.Own(node, DOTween.To(() => material.GetColor(property), value => material.SetColor(property, value), color, (float)duration));
        }

        public static Tween Fade(this Node node, double duration, double alpha)
        {
            // Only alpha is tweened; SetFade reads the rest of the colour on each update, so a
            // tint changed meanwhile is kept.
            return Tweener.Own(node, DOTween.To(() => Node_Color.GetColor(node).a, value => Node_Color.SetFade(node, value), (float)alpha, (float)duration));
        }
    }

    public static class Tweener_Rotate
    {
        public static Tween Rotate(this Node node, double duration, double x, double y, double z)
        {
            // Each angle is interpolated as a plain number, so going from 350 to 10 turns back
            // through 340 degrees rather than forward 20.
            return Tweener.Own(node, DOTween.To(() => node.transform.localEulerAngles, value => node.transform.localEulerAngles = value,
                new Vector3((float)x, (float)y, (float)z), (float)duration));
        }

        public static Tween RotateBy(this Node node, double duration, double x, double y, double z)
        {
            Vector3 change = new Vector3((float)x, (float)y, (float)z);
            // Transform.Rotate turns about the node's own axes by each step's share, so a RotateBy
            // of 720 makes two full turns from wherever the node starts.
            return Tweener_Misc.By(node, duration, part => node.transform.Rotate(change * part));
        }

        public static Tween RotateBy(this Node node, double duration, double z)
        {
            return RotateBy(node, duration, 0.0, 0.0, z);
        }
    }

    public static class Tweener_Progress
    {
        public static Tween Progress(this Node node, double duration, double progress)
        {
            // Requires an Image, read and written through Node_Progress, so the fill is kept
            // within 0..1.
            return Tweener.Own(node, DOTween.To(() => Node_Progress.GetProgress(node), value => Node_Progress.SetProgress(node, value),
                (float)progress, (float)duration));
        }
    }
}
