// Stand-in for the Unity engine (Resources, TextAsset): reads what src/Resources ships, copied
// next to the program. A view (prefab) is a plain JSON description of its GameObject tree, built
// by PrefabReader; a .png loads as a Texture2D; other files load as TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset(string text) { m_Bytes = Encoding.UTF8.GetBytes(text); }
        public TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>The Resources folder: next to the program unless set.</summary>
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".csv", ".tsv", ".xml", ".ini" };

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            // Keyed by the requested type too, so one prefab loaded as Object and as GameObject
            // builds two objects; Unity returns the one asset.
            string key = type.Name + ":" + path;
            if (s_Loaded.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object loaded = null;
            string prefab = Path.Combine(root, path + ".prefab.json");
            if ((type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type)) && File.Exists(prefab))
            {
                GameObject go = PrefabReader.Read(File.ReadAllText(prefab), Path.GetFileName(path));
                loaded = typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
            }
            else if ((type == typeof(Object) || type.IsAssignableFrom(typeof(Texture2D))) && File.Exists(Path.Combine(root, path + ".png")))
            {
                loaded = AssetBundle.Decode(Path.GetFileName(path) + ".png", File.ReadAllBytes(Path.Combine(root, path + ".png")));
            }
            else if (type == typeof(TextAsset) || type == typeof(Object))
            {
                foreach (string ext in s_TextExtensions)
                {
                    string file = Path.Combine(root, path + ext);
                    if (File.Exists(file)) { loaded = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) }; break; }
                }
            }
            if (loaded != null) s_Loaded[key] = loaded;
            return loaded;
        }

        public static void UnloadAsset(Object asset)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(s_Loaded))
                if (pair.Value == asset) s_Loaded.Remove(pair.Key);
        }

        internal static void Clear() { s_Loaded.Clear(); }
    }
}
