// Stand-in for TextMesh Pro's example component TMPro.Examples.TextMeshProFloatingText (not in the checkout).
namespace TMPro.Examples
{
    public class TextMeshProFloatingText : UnityEngine.MonoBehaviour
    {
        // Which text the object carries: 0 TextMeshPro, 1 TextMesh.
        public int SpawnType;
    }
}
