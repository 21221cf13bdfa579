// Stand-in for Soomla's ObjectKvp (a string key/value entry of ObjectDictionary; not in the checkout).
namespace Soomla.Traceback
{
    [System.Serializable]
    public class ObjectKvp
    {
        public string Key;
        public string Value;

        public ObjectKvp(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
