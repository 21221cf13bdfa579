// Stand-in for Unity's ParticleSystem and its main module, and Animator (engine not available here).
// They keep their state; nothing is drawn.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool playing;
        MinMaxGradient m_startColor = Color.white;
        float m_startSpeedMultiplier = 5f;

        public bool isPlaying => playing && m_go.activeInHierarchy;
        public MainModule main => new MainModule(this);
        public void Play() => playing = true;
        public void Stop() => playing = false;

        // Like Unity's modules, a copy of the struct still writes to its system.
        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxGradient startColor { get => ps.m_startColor; set => ps.m_startColor = value; }
            public float startSpeedMultiplier { get => ps.m_startSpeedMultiplier; set => ps.m_startSpeedMultiplier = value; }
        }

        [Serializable]
        public struct MinMaxGradient
        {
            Color m_colorMin, m_colorMax;

            // As in Unity, color and colorMax are one value.
            public Color color { get => m_colorMax; set => m_colorMax = value; }
            public Color colorMin { get => m_colorMin; set => m_colorMin = value; }
            public Color colorMax { get => m_colorMax; set => m_colorMax = value; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient { m_colorMin = color, m_colorMax = color };
        }
    }

    public class Animator : Behaviour { }
}
