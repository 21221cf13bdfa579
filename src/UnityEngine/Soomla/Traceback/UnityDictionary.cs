using System.Collections.Generic;

namespace UnityEngine.Soomla.Traceback
{
   /// <summary>
   /// Dictionary kept as a list of pairs; subclasses hold the entries.
   /// </summary>
   public abstract class UnityDictionary<K,V>
   {
      protected abstract List<UnityKeyValuePair<K,V>> KeyValuePairs { get; set; }

      protected abstract void ChangeKeyValue(K key, V val);
   }
}
