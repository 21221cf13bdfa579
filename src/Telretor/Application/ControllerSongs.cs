using System;
using System.Collections.Generic;
using System.IO;
using Telretor.Application.Entities;
using UnityEngine;

namespace Telretor.Application
{
    /// <summary>
    /// The song list (levels, from the data file "songs") and the playing song: the current
    /// level is the song that the environment's indexes select. The server is not here, so the
    /// download takes the song's file from the folder that Settings names.
    /// </summary>
    public class ControllerSongs : Entity
    {
        [Header("Songs references")]
        public AudioSource source;

        [HideInInspector] public List<LevelData> levels = new List<LevelData>();

        private bool started;

        public virtual void LoadListSong()
        {
            levels.Clear();
            foreach (SongInfo song in Json.Get<SongList>("songs").data)
            {
                levels.Add(new LevelData { id = song.ID, title = song.Name, url = song.Path, filename = Path.GetFileName(song.Path), start = song.Starttime, bpm = song.BMP, duration = song.Duration, unlockType = song.UnlockType });
            }
        }

        public LevelData GetCurrentLevel()
        {
            return levels[controller.environment.indexes.song];
        }

        /// <summary>
        /// Puts the current level's song into the source, then calls callback; a missing file
        /// leaves the source without a clip.
        /// </summary>
        public virtual void DownloadSong(Action callback)
        {
            LevelData level = GetCurrentLevel();
            string file = Path.Combine(AppContext.BaseDirectory, Settings.GetSongsFolder(), level.filename);
            ResetTimeSong();
            if (File.Exists(file))
            {
                source.clip = new AudioClip { name = level.filename };
            }
            else
            {
                source.clip = null;
                Debug.LogWarning("Song not found: " + file);
            }
            callback?.Invoke();
        }

        public float GetAudioTime()
        {
            return source.time;
        }

        /// <summary>
        /// Past the level's end the song starts again from the level's start.
        /// </summary>
        public virtual void CheckAndRepeat()
        {
            LevelData level = GetCurrentLevel();
            if (source.time >= level.start + level.duration)
            {
                source.time = level.start;
            }
        }

        /// <summary>
        /// Starts the song at the level's start, or goes on where it was paused (revive).
        /// </summary>
        public virtual void OnGame()
        {
            if (started)
            {
                source.UnPause();
                return;
            }
            started = true;
            Telretor.Audio.Music.Play(source);
            source.time = GetCurrentLevel().start;
        }

        public virtual void OnLose()
        {
            source.Pause();
        }

        public virtual void OnPause()
        {
            source.Pause();
        }

        public virtual void Resume()
        {
            source.UnPause();
        }

        public virtual void ResetTimeSong()
        {
            started = false;
            source.Stop();
        }

        public virtual void OnStore()
        {
            ResetTimeSong();
        }

        public virtual void Reset()
        {
            ResetTimeSong();
        }
    }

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
