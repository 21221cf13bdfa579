// Stand-in for Unity's TextMesh, Font, TextAnchor, Canvas and RenderMode (engine not available here). They hold their values; nothing is drawn.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Font : Object
    {
        Material m_material;
        public Material material { get => m_material ??= new Material(Shader.Find("GUI/Text Shader")) { name = name }; set => m_material = value; }
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public TextAnchor anchor { get; set; }
        public int fontSize { get; set; }
        public Color color { get; set; } = Color.white;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
        // A new canvas is drawn over the screen, whatever its transform, until it is set to world space.
        public RenderMode renderMode { get; set; }
    }
}
