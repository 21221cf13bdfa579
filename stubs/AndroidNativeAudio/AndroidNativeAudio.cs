// Stand-in for the Android Native Audio plugin's AndroidNativeAudio (sounds on Android's SoundPool).
// No device here: it records the pool, the loaded files and the plays.
using System;
using System.Collections.Generic;

public static class AndroidNativeAudio
{
    public static readonly List<string> loaded = new List<string>();
    public static readonly List<int> played = new List<int>();

    // A new pool drops the sounds of the old one.
    public static void makePool(int maxStreams = 16)
    {
        loaded.Clear();
        played.Clear();
    }

    // Returns the sound's id (1, 2, ...), as SoundPool numbers its samples.
    public static int load(string audioFile, bool usePersistentDataPath = false, Action<int> callback = null)
    {
        loaded.Add(audioFile);
        int fileID = loaded.Count;
        if (callback != null)
        {
            callback(fileID);
        }
        return fileID;
    }

    // Returns the stream id, or 0 when the sound is not loaded (as SoundPool does).
    public static int play(int fileID, float leftVolume = 1, float rightVolume = -1, int priority = 1, int loop = 0, float rate = 1)
    {
        if (fileID < 1 || fileID > loaded.Count)
        {
            return 0;
        }
        played.Add(fileID);
        return played.Count;
    }
}
