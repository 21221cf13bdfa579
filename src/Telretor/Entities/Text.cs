using TMPro;

namespace Telretor.Entities
{
    /// <summary>
    /// A node that shows a TextMeshPro text on its object. SetData fills the text that the label
    /// held before the first SetData as a format ({0}, {1}, ...) with the values.
    /// </summary>
    public class Text : Node
    {
        private string format;

        public void SetText(string text)
        {
            GetComponent<TMP_Text>().text = text;
        }

        public void SetData(params int[] data)
        {
            SetData(System.Array.ConvertAll(data, value => value.ToString()));
        }

        public void SetData(params string[] data)
        {
            TMP_Text label = GetComponent<TMP_Text>();
            format ??= label.text;
            label.text = string.Format(format, data);
        }
    }
}
