using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Telretor
{
    /// <summary>
    /// The game's random numbers (from UnityEngine.Random) and sums.
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// Both bounds are included: Random(0, 7) gives one of eight values.
        /// </summary>
        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max + 1);
        }

        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static double Random(double min, double max)
        {
            return min + (max - min) * UnityEngine.Random.value;
        }

        /// <summary>
        /// True with the given chance in percent.
        /// </summary>
        public static bool Probably(double percent)
        {
            return UnityEngine.Random.value * 100.0 < percent;
        }

        public static float Abs(float value)
        {
            return value < 0f ? -value : value;
        }
    }

    public static class List_Random
    {
        /// <summary>
        /// Shuffles the list in place and returns its new first item.
        /// </summary>
        public static T Random<T>(this List<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = Math.Random(0, i);
                (list[i], list[j]) = (list[j], list[i]);
            }
            return list[0];
        }
    }

    /// <summary>
    /// A colour as hue, saturation and lightness, each 0 to 1, and alpha.
    /// </summary>
    public struct ColorHSL
    {
        public float h;
        public float s;
        public float l;
        public float a;

        public static ColorHSL FromColor(Color color)
        {
            float max = Mathf.Max(color.r, Mathf.Max(color.g, color.b));
            float min = Mathf.Min(color.r, Mathf.Min(color.g, color.b));
            ColorHSL hsl = new ColorHSL { l = (max + min) / 2f, a = color.a };
            float delta = max - min;
            if (delta > 0f)
            {
                hsl.s = hsl.l > 0.5f ? delta / (2f - max - min) : delta / (max + min);
                float h = max == color.r ? (color.g - color.b) / delta + (color.g < color.b ? 6f : 0f)
                    : max == color.g ? (color.b - color.r) / delta + 2f
                    : (color.r - color.g) / delta + 4f;
                hsl.h = h / 6f;
            }
            return hsl;
        }

        public static Color ToColor(ColorHSL hsl)
        {
            if (hsl.s <= 0f)
            {
                return new Color(hsl.l, hsl.l, hsl.l, hsl.a);
            }
            float q = hsl.l < 0.5f ? hsl.l * (1f + hsl.s) : hsl.l + hsl.s - hsl.l * hsl.s;
            float p = 2f * hsl.l - q;
            return new Color(Channel(p, q, hsl.h + 1f / 3f), Channel(p, q, hsl.h), Channel(p, q, hsl.h - 1f / 3f), hsl.a);
        }

        private static float Channel(float p, float q, float t)
        {
            t = t < 0f ? t + 1f : t > 1f ? t - 1f : t;
            return t < 1f / 6f ? p + (q - p) * 6f * t
                : t < 0.5f ? q
                : t < 2f / 3f ? p + (q - p) * (2f / 3f - t) * 6f
                : p;
        }
    }

    /// <summary>
    /// Reads a data file of Resources as JSON into the public fields of T, as Unity's JsonUtility.
    /// </summary>
    public static class Json
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T Get<T>(string name)
        {
            return JsonSerializer.Deserialize<T>(Resources.Load<TextAsset>(name).text, options);
        }
    }
}
