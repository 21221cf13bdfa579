// Stand-in for the JSONObject that Soomla ships beside MiniJSON (only its string-array use).
using System.Collections.Generic;

namespace Soomla.MiniJSON
{
    public class JSONObject
    {
        private readonly List<string> items = new List<string>();

        // Adding a string makes the object a JSON array.
        public void Add(string str)
        {
            items.Add(str);
        }

        public override string ToString()
        {
            var quoted = new List<string>();
            foreach (string item in items)
            {
                quoted.Add("\"" + item.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
            }
            return "[" + string.Join(",", quoted) + "]";
        }
    }
}
