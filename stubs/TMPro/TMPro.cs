// Stand-in for TextMesh Pro's TMP_Text, TextMeshPro, TextMeshProUGUI and TextAlignmentOptions (package not available here).
// They hold their values; nothing is drawn. The engine stand-in lists their text like UI Text.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft, Bottom }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        static TMP_Text()
        {
            Engine.TextProviders.Add(c => c is TMP_Text t ? t.text : null);
        }

        public string text { get; set; } = "";
        public float fontSize { get; set; } = 36f;
        public TextAlignmentOptions alignment { get; set; }
    }

    // The 3D text, drawn by a MeshRenderer.
    [RequireComponent(typeof(MeshRenderer))]
    public class TextMeshPro : TMP_Text
    {
        public bool autoSizeTextContainer { get; set; }
    }

    // The UI text, drawn on a Canvas.
    public class TextMeshProUGUI : TMP_Text { }
}
