using System;

namespace Telretor.Application
{
    /// <summary>
    /// JSON row for one song. The field names must match the data keys exactly for
    /// JsonUtility-style parsing to fill them.
    /// </summary>
    [Serializable]
    public class SongInfo
    {
        public int ID;
        public string Name;
        public string Path;
        public int BMP;
        public float Starttime;
        public int Duration;
        public int Value;
        public string UnlockType;
    }
    
    [Serializable]
    public class SongList
    {
        public SongInfo[] data;
    }

    /// <summary>
    /// Level metadata. bpm and duration default to 100 and 97 when the data leaves them out.
    /// </summary>
    [Serializable]
    public class LevelData
    {
        public int id;
        public string title;
        public string url;
        public string filename;
        public float start;
        public float bpm = 100f;
        public float duration = 97f;
        public string unlockType;
    }
}
