using DG.Tweening;
using Telretor.Application.Entities;
using Telretor.Audio;

namespace Telretor.Application.Misc
{
    public partial class DisplayWheel
    {
        private sealed partial class SpinState
        {
            // The arrow's shake slows down with the wheel (speed 2 at the start, 0.4 at the end).
            internal void OnShakeSpeed(float speed)
            {
                Tween shake = owner.arrow.GetTween("animation");
                if (shake != null) shake.timeScale = speed;
            }

            // The wheel has stopped: the arrow rests and the won segment pulses once.
            internal void ShowResult()
            {
                owner.arrow.StopTweens(false);
                Node_Rotation.SetRotation(owner.arrow, 0);
                DisplayWheelElement won = owner.elements[index];
                won.Sequence(Tweener_Scale.Scale(won, 0.2, 1.2).SetEase(Ease.OutSine), Tweener_Scale.Scale(won, 0.2, 1).SetEase(Ease.InSine));
                Sound.Play(owner.audioSources.complete, -1d, -1d);
            }

            // Hands the won segment to the caller; a currency segment is worth 10 per segment index.
            internal void Complete()
            {
                DisplayWheelElement won = owner.elements[index];
                callback(won.value, won.value == Type.CURRENCY ? (index + 1) * 10 : 0);
            }
        }
    }
}
