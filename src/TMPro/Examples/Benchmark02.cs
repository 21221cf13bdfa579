/*
 * Spawns objectCount floating "!" labels once at startup, each at a random point on a 190 by 190
 * square of the XZ plane, and attaches TextMeshProFloatingText to each. spawnType picks the text
 * renderer used for every label: TextMeshPro, legacy TextMesh or TextMeshProUGUI on a world-space
 * canvas. Any other value makes the loop spawn nothing.
 */
namespace TMPro.Examples
{
    public class Benchmark02 : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Read on every loop pass: 0 selects TextMeshPro, 1 legacy TextMesh with a font loaded
        /// from Resources, 2 TextMeshProUGUI under its own canvas.
        /// </summary>
        public int spawnType;
        /// <summary>
        /// Zero or a negative count skips the loop, so nothing is spawned.
        /// </summary>
        public int objectCount = 12;
        /// <summary>
        /// Overwritten on each iteration, so after Start it refers only to the last label's
        /// component.
        /// </summary>
        private TextMeshProFloatingText floatingText;

        private void Start()
        {
            for (int index = 0; index < objectCount; index++)
            {
                if (spawnType == 0)
                {
                    UnityEngine.GameObject textObject = new UnityEngine.GameObject();
                    // x and z are each drawn from -95 to 95, and y is fixed at 0.25.
                    textObject.transform.position = new UnityEngine.Vector3(UnityEngine.Random.Range(-95f, 95f), 0.25f, UnityEngine.Random.Range(-95f, 95f));
                    TextMeshPro textMeshPro = textObject.AddComponent<TextMeshPro>();
                    textMeshPro.autoSizeTextContainer = true;
                    // A bottom-centre pivot together with bottom alignment puts the base of the
                    // glyph on the object's position.
                    textMeshPro.rectTransform.pivot = new UnityEngine.Vector2(0.5f, 0f);
                    textMeshPro.alignment = TextAlignmentOptions.Bottom;
                    textMeshPro.fontSize = 96f;
                    textMeshPro.color = new UnityEngine.Color32(255, 255, 0, 255);
                    textMeshPro.text = "!";
                    floatingText = textObject.AddComponent<TextMeshProFloatingText>();
                    floatingText.SpawnType = 0;
                }
                else if (spawnType == 1)
                {
                    UnityEngine.GameObject textObject = new UnityEngine.GameObject();
                    textObject.transform.position = new UnityEngine.Vector3(UnityEngine.Random.Range(-95f, 95f), 0.25f, UnityEngine.Random.Range(-95f, 95f));
                    UnityEngine.TextMesh textMesh = textObject.AddComponent<UnityEngine.TextMesh>();
                    textMesh.font = UnityEngine.Resources.Load("Fonts/ARIAL", typeof(UnityEngine.Font)) as UnityEngine.Font;
                    // Uses the loaded font's own material, so the renderer draws with that font.
                    textMesh.GetComponent<UnityEngine.Renderer>().sharedMaterial = textMesh.font.material;
                    textMesh.anchor = UnityEngine.TextAnchor.LowerCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new UnityEngine.Color32(255, 255, 0, 255);
                    textMesh.text = "!";
                    floatingText = textObject.AddComponent<TextMeshProFloatingText>();
                    // SpawnType is 1 only for the legacy TextMesh path; the other two spawn types set it
                    // to 0.
                    floatingText.SpawnType = 1;
                }
                else if (spawnType == 2)
                {
                    UnityEngine.GameObject canvasObject = new UnityEngine.GameObject();
                    UnityEngine.Canvas canvas = canvasObject.AddComponent<UnityEngine.Canvas>();
                    canvas.renderMode = UnityEngine.RenderMode.WorldSpace;
                    canvas.worldCamera = UnityEngine.Camera.main;
                    // Scales the canvas down by ten, and it sits higher, at y = 5.
                    canvasObject.transform.localScale = new UnityEngine.Vector3(0.1f, 0.1f, 0.1f);
                    canvasObject.transform.position = new UnityEngine.Vector3(UnityEngine.Random.Range(-95f, 95f), 5f, UnityEngine.Random.Range(-95f, 95f));
                    TextMeshProUGUI textMeshProUGUI = new UnityEngine.GameObject().AddComponent<TextMeshProUGUI>();
                    // Passing false keeps the text's local transform, so it takes the canvas's
                    // position and scale.
                    textMeshProUGUI.rectTransform.SetParent(canvasObject.transform, false);
                    textMeshProUGUI.color = new UnityEngine.Color32(255, 255, 0, 255);
                    textMeshProUGUI.alignment = TextAlignmentOptions.Bottom;
                    textMeshProUGUI.fontSize = 96f;
                    textMeshProUGUI.text = "!";
                    // The component goes on the canvas object rather than on the text child, with
                    // SpawnType 0 as in the TextMeshPro path.
                    floatingText = canvasObject.AddComponent<TextMeshProFloatingText>();
                    floatingText.SpawnType = 0;
                }
            }
        }
    }
}
