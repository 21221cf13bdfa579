/*
 * Defines a mutable generic key/value pair with virtual accessors and an abstract dictionary base
 * that fixes UnityDictionary's key type to string.
 */
using System.Collections.Generic;

namespace UnityEngine.Soomla.Traceback
{
   /// <summary>
   /// Simple key/value pair class
   /// </summary>
   public class UnityKeyValuePair<K,V>
   {
      /// <summary>
      /// Hidden from the debugger, so the Key and Value properties are shown instead of these
      /// fields.
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private K _key;
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private V _value;

      public virtual K Key
      {
         get { return _key; }
         set { _key = value; }
      }
      public virtual V Value
      {
         get { return _value; }
         set { _value = value; }
      }

      public UnityKeyValuePair(K key, V value)
      {
         // Assigns through the virtual setters, so a subclass override runs during construction.
         Key = key;
         Value = value;
      }

      public UnityKeyValuePair()
      {
         // With no arguments, both hold defaults, e.g. null for a string key and 0 for an int
         // value.
         Key = default(K);
         Value = default(V);
      }
   }

   /// <summary>
   /// Dictionary keyed by strings
   /// </summary>
   public abstract class UnityDictionary<V> : UnityDictionary<string, V>
   {
      protected UnityDictionary() : base() { }

   }
}
