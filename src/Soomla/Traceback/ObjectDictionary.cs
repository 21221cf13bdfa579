using System.Collections.Generic;
using UnityEngine.Soomla.Traceback;

namespace Soomla.Traceback
{
    [System.Serializable]
    public class ObjectDictionary : UnityDictionary<string> 
    {   
        public List<ObjectKvp> values;

        #region Private methods
        /// <summary>
        /// This is the only method which writes to the Values collection and that means that all the logic 
        /// for updating the maps for faster data access also happens here.
        /// </summary>
        /// <param name="key">The key of the value to change.</param>
        /// <param name="val">The value that will be set.</param>
        protected override void ChangeKeyValue(string key, string val) 
        {
            // Keys are matched by linear search, so each write costs O(n) in the number of
            // entries.
            int index = values.FindIndex(kvp => kvp.Key == key);
            if (index != -1) {
                // Setting a key to null removes its entry, so a null value is never stored.
                if (val == null) { values.RemoveAt(index); }
                else { values[index] = new ObjectKvp(key, val);}
            } else if (val != null) {
                // A new key is appended, so entries keep their insertion order.
                values.Add(new ObjectKvp(key, val));
            }
        }
        #endregion

        public UnityKeyValuePair<string, string> ConvertOkvp(ObjectKvp kvp) {
            return new UnityKeyValuePair<string, string>(kvp.Key, kvp.Value);
        }

        public ObjectKvp ConvertUkvp(UnityKeyValuePair<string, string> kvp) {
            return new ObjectKvp(kvp.Key, kvp.Value);
        }

        protected override List<UnityKeyValuePair<string, string>> KeyValuePairs {
            set {
                // A null assignment clears the dictionary by giving it a new empty list.
                if (value == null) {
                    values = new List<ObjectKvp> ();
                } else {
                    // A non-null list is appended to the existing entries and does not replace
                    // them, and duplicate keys are not merged. This also throws if values is still
                    // null.
                    foreach (var kvp in value) {
                        values.Add(ConvertUkvp(kvp));
                    }
                }
            }
            get {
                if (values == null) {
                    values = new List<ObjectKvp> ();
                }

                // The getter returns a fresh converted copy, so editing that list leaves the
                // dictionary unchanged.
                var kvps = new List<UnityKeyValuePair<string, string>>();
                foreach (var kvp in values) {
                    kvps.Add (ConvertOkvp (kvp));
                }

                return kvps;
            }
        }
    }
}
