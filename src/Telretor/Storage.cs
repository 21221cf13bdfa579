namespace Telretor
{

    using UnityEngine;

    /// <summary>
    /// The game's saved values, kept through PlayerPrefs; a bool is stored as the int 1 or 0.
    /// </summary>
    public static class Storage
    {
        public static int GetInt(string key)
        {
            return PlayerPrefs.GetInt(key, 0);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static bool GetBool(string key)
        {
            return GetInt(key) == 1;
        }

        public static void SetBool(string key, bool value)
        {
            SetInt(key, value ? 1 : 0);
        }

        public static void Save()
        {
            PlayerPrefs.Save();
        }
    }

}
