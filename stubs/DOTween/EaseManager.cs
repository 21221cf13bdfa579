// Stand-in for Demigiant's DOTween (DG.Tweening): the ease curves (DOTween's EaseManager, Bounce and Flash).
using System;

namespace DG.Tweening.Core
{
    internal static class EaseManager
    {
        const float PiOver2 = (float)(Math.PI * 0.5), TwoPi = (float)(Math.PI * 2);

        // Eased 0..1 progress at time of duration; unknown values and Unset ease as OutQuad, DOTween's default.
        internal static float Evaluate(Ease ease, float time, float duration, float a, float period)
        {
            float s;
            switch (ease)
            {
                case Ease.Linear: return time / duration;
                case Ease.InSine: return 1f - (float)Math.Cos(time / duration * PiOver2);
                case Ease.OutSine: return (float)Math.Sin(time / duration * PiOver2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * time / duration) - 1f);
                case Ease.InQuad: return (time /= duration) * time;
                case Ease.InOutQuad:
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * time * time;
                    return -0.5f * ((--time) * (time - 2f) - 1f);
                case Ease.InCubic: return (time /= duration) * time * time;
                case Ease.OutCubic: return (time = time / duration - 1f) * time * time + 1f;
                case Ease.InOutCubic:
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * time * time * time;
                    return 0.5f * ((time -= 2f) * time * time + 2f);
                case Ease.InQuart: return (time /= duration) * time * time * time;
                case Ease.OutQuart: return -((time = time / duration - 1f) * time * time * time - 1f);
                case Ease.InOutQuart:
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * time * time * time * time;
                    return -0.5f * ((time -= 2f) * time * time * time - 2f);
                case Ease.InQuint: return (time /= duration) * time * time * time * time;
                case Ease.OutQuint: return (time = time / duration - 1f) * time * time * time * time + 1f;
                case Ease.InOutQuint:
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * time * time * time * time * time;
                    return 0.5f * ((time -= 2f) * time * time * time * time + 2f);
                case Ease.InExpo: return time == 0f ? 0f : (float)Math.Pow(2, 10 * (time / duration - 1f));
                case Ease.OutExpo: return time == duration ? 1f : 1f - (float)Math.Pow(2, -10 * time / duration);
                case Ease.InOutExpo:
                    if (time == 0f) return 0f;
                    if (time == duration) return 1f;
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * (float)Math.Pow(2, 10 * (time - 1f));
                    return 0.5f * (2f - (float)Math.Pow(2, -10 * --time));
                case Ease.InCirc: return -((float)Math.Sqrt(1f - (time /= duration) * time) - 1f);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (time = time / duration - 1f) * time);
                case Ease.InOutCirc:
                    if ((time /= duration * 0.5f) < 1f) return -0.5f * ((float)Math.Sqrt(1f - time * time) - 1f);
                    return 0.5f * ((float)Math.Sqrt(1f - (time -= 2f) * time) + 1f);
                case Ease.InElastic:
                    if (time == 0f) return 0f;
                    if ((time /= duration) == 1f) return 1f;
                    if (period == 0f) period = duration * 0.3f;
                    s = ElasticShift(ref a, period);
                    return -(a * (float)Math.Pow(2, 10 * (time -= 1f)) * (float)Math.Sin((time * duration - s) * TwoPi / period));
                case Ease.OutElastic:
                    if (time == 0f) return 0f;
                    if ((time /= duration) == 1f) return 1f;
                    if (period == 0f) period = duration * 0.3f;
                    s = ElasticShift(ref a, period);
                    return a * (float)Math.Pow(2, -10 * time) * (float)Math.Sin((time * duration - s) * TwoPi / period) + 1f;
                case Ease.InOutElastic:
                    if (time == 0f) return 0f;
                    if ((time /= duration * 0.5f) == 2f) return 1f;
                    if (period == 0f) period = duration * (0.3f * 1.5f);
                    s = ElasticShift(ref a, period);
                    if (time < 1f) return -0.5f * (a * (float)Math.Pow(2, 10 * (time -= 1f)) * (float)Math.Sin((time * duration - s) * TwoPi / period));
                    return a * (float)Math.Pow(2, -10 * (time -= 1f)) * (float)Math.Sin((time * duration - s) * TwoPi / period) * 0.5f + 1f;
                case Ease.InBack: return (time /= duration) * time * ((a + 1f) * time - a);
                case Ease.OutBack: return (time = time / duration - 1f) * time * ((a + 1f) * time + a) + 1f;
                case Ease.InOutBack:
                    a *= 1.525f;
                    if ((time /= duration * 0.5f) < 1f) return 0.5f * (time * time * ((a + 1f) * time - a));
                    return 0.5f * ((time -= 2f) * time * ((a + 1f) * time + a) + 2f);
                case Ease.InBounce: return 1f - BounceOut(duration - time, duration);
                case Ease.OutBounce: return BounceOut(time, duration);
                case Ease.InOutBounce:
                    if (time < duration * 0.5f) return (1f - BounceOut(duration - time * 2f, duration)) * 0.5f;
                    return BounceOut(time * 2f - duration, duration) * 0.5f + 0.5f;
                case Ease.Flash:
                case Ease.InFlash:
                case Ease.OutFlash:
                case Ease.InOutFlash:
                    return Flash(ease, time, duration, a, period);
                case Ease.INTERNAL_Zero: return 1f;
                // INTERNAL_Custom also ends up here and eases as OutQuad, because this stub takes
                // no custom ease function. DOTween's EaseManager instead calls the tween's custom
                // ease, for example one set from an AnimationCurve.
                default: return -(time /= duration) * (time - 2f);
            }
        }

        static float ElasticShift(ref float a, float period)
        {
            if (a < 1f)
            {
                a = 1f;
                return period / 4f;
            }
            return period / TwoPi * (float)Math.Asin(1f / a);
        }

        static float BounceOut(float time, float duration)
        {
            if ((time /= duration) < 1f / 2.75f) return 7.5625f * time * time;
            if (time < 2f / 2.75f) return 7.5625f * (time -= 1.5f / 2.75f) * time + 0.75f;
            if (time < 2.5f / 2.75f) return 7.5625f * (time -= 2.25f / 2.75f) * time + 0.9375f;
            return 7.5625f * (time -= 2.625f / 2.75f) * time + 0.984375f;
        }

        // a = number of flashes, period = how the flashes fade (DOTween's Flash eases).
        static float Flash(Ease ease, float time, float duration, float a, float period)
        {
            int step = (int)Math.Ceiling(time / duration * a);
            float stepDuration = duration / a;
            time -= stepDuration * (step - 1);
            float dir = step % 2 != 0 ? 1f : -1f;
            if (dir < 0f) time -= stepDuration;
            time *= dir;
            float res;
            if (ease == Ease.Flash) res = time / stepDuration;
            else if (ease == Ease.InFlash) res = (time /= stepDuration) * time;
            else if (ease == Ease.OutFlash) res = -(time /= stepDuration) * (time - 2f);
            else res = (time /= stepDuration * 0.5f) < 1f ? 0.5f * time * time : -0.5f * ((--time) * (time - 2f) - 1f);
            float eased = 0f, decimals = 0f;
            if (dir > 0f && (int)a % 2 == 0) step++;
            else if (dir < 0f && (int)a % 2 != 0) step++;
            if (period > 0f)
            {
                float truncated = (float)Math.Truncate(a);
                decimals = a - truncated;
                if (truncated % 2 > 0) decimals = 1f - decimals;
                decimals = decimals * step / a;
                eased = res * (a - step) / a;
            }
            else if (period < 0f)
            {
                period = -period;
                eased = res * step / a;
            }
            res += (eased - res) * period + decimals;
            return res > 1f ? 1f : res;
        }
    }
}
