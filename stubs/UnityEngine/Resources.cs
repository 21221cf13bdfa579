// Stand-in for Unity's Resources and TextAsset (engine not available here). Data comes from <app dir>/Resources;
// art (textures, sprites, clips, materials, fonts) is a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text => new StreamReader(new MemoryStream(m_bytes), Encoding.UTF8, true).ReadToEnd();
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
        static readonly Type[] placeholders = { typeof(Texture2D), typeof(Sprite), typeof(AudioClip), typeof(Material), typeof(Font) };

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance;
            if (loaded.TryGetValue((path, type), out var asset) && !Object.IsNull(asset)) return asset;
            // The file found is used only for text assets. Textures, sprites, clips, materials and
            // fonts get a placeholder even when no file exists at the path, where Unity returns
            // null.
            var file = FindFile(path);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                if (file == null) return null;
                asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            else if (type == typeof(Texture) || placeholders.Contains(type))
                asset = type == typeof(Texture) ? new Texture2D { name = path } : (Object)Activator.CreateInstance(type, true);
            else return null;
            if (asset.name == "") asset.name = path;
            return loaded[(path, type)] = asset;
        }

        // Unity's paths leave out the extension: take the file of that name with any extension.
        static string FindFile(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            var name = Path.GetFileName(full);
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta"));
        }

        public static Object[] FindObjectsOfTypeAll(Type type) => Engine.Find(type, true);
    }
}
