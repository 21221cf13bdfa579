// Stand-in for Unity's rendering types: Renderer kinds, Material, Shader, Texture, Sprite, Camera, Gradient (engine not available here).
// They hold their values and report them; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly string[] builtIn = { "Standard", "Sprites/", "Unlit/", "UI/", "Legacy Shaders/", "Mobile/", "Particles/", "TextMeshPro/", "GUI/" };
        Shader(string name) { this.name = name; }
        // Like Unity, null for a shader that is not in the build; the built-in families are.
        public static Shader Find(string name) =>
            name != null && builtIn.Any(b => b.EndsWith("/") ? name.StartsWith(b) : name == b) ? new Shader(name) : null;
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        internal Material() { }
        /// <summary>
        /// Only checks the shader for null and does not keep it, while Unity's material holds on to
        /// its shader.
        /// </summary>
        public Material(Shader shader)
        {
            if (shader == null) throw new ArgumentNullException(nameof(shader));
        }
        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetTexture(string name, Texture value) => textures[name] = value;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material m_material;
        [NonSerialized] bool instanced;

        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool receiveShadows { get; set; } = true;
        public Material sharedMaterial { get => m_material; set { m_material = value; instanced = false; } }
        // Like Unity, the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!instanced && m_material != null)
                {
                    m_material = new Material(m_material) { name = m_material.name + " (Instance)" };
                    instanced = true;
                }
                return m_material;
            }
            set { m_material = value; instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public Gradient colorGradient { get; set; } = new Gradient();
        // Forgets the points laid so far; none are laid here.
        public void Clear() { }
    }

    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = (GradientColorKey[])colorKeys.Clone();
            this.alphaKeys = (GradientAlphaKey[])alphaKeys.Clone();
        }
    }

    public class Camera : Behaviour
    {
        Matrix4x4? m_culling, m_worldToCamera;

        // The first enabled camera tagged MainCamera, else the first enabled camera.
        public static Camera main
        {
            get
            {
                var cams = Engine.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                    .SelectMany(g => g.components.OfType<Camera>()).Where(c => c.m_enabled && !c.destroyed).ToList();
                // Unity's Camera.main gives null when no enabled camera is tagged MainCamera; this
                // stub falls back to the first enabled one.
                return cams.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cams.FirstOrDefault();
            }
        }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float aspect => (float)Screen.width / Screen.height;

        public Matrix4x4 projectionMatrix => Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);

        // Camera space looks down -z, as in Unity.
        public Matrix4x4 worldToCameraMatrix
        {
            get => m_worldToCamera ?? Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) *
                Matrix4x4.Rotate(Quaternion.Inverse(transform.rotation)) * Matrix4x4.Translate(-transform.position);
            set => m_worldToCamera = value;
        }

        public Matrix4x4 cullingMatrix { get => m_culling ?? projectionMatrix * worldToCameraMatrix; set => m_culling = value; }
        public void ResetCullingMatrix() => m_culling = null;
    }
}
