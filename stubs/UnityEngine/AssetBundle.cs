// Stand-in for the Unity engine's asset bundles (AssetBundle, AssetBundleCreateRequest): not the
// engine. A bundle is a zip file whose entries are assets in the plain forms src/Resources ships:
// "<name>.prefab.json" views (built by PrefabReader), ".png" textures, ".wav" clips, any other
// file a TextAsset. LoadAsset finds an asset by its file name less the extension, or by its path
// in the bundle, case aside. As in Unity, a bundle file cannot be loaded twice at once: the second
// load gives null until the first is unloaded. A "file://" URL names the same file as its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> s_Loaded = new Dictionary<string, AssetBundle>();

        readonly string m_Key;
        readonly Dictionary<string, KeyValuePair<string, byte[]>> m_Entries = new Dictionary<string, KeyValuePair<string, byte[]>>();
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>();

        AssetBundle(string key, byte[] zip)
        {
            m_Key = key;
            name = Path.GetFileNameWithoutExtension(key);
            using (ZipArchive archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.FullName.EndsWith("/")) continue;
                    MemoryStream bytes = new MemoryStream();
                    using (Stream s = entry.Open()) s.CopyTo(bytes);
                    KeyValuePair<string, byte[]> file = new KeyValuePair<string, byte[]>(entry.Name, bytes.ToArray());
                    m_Entries[AssetName(entry.Name).ToLowerInvariant()] = file;
                    m_Entries[entry.FullName.ToLowerInvariant()] = file;
                }
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (path.StartsWith("file://")) path = new Uri(path).LocalPath;
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return Open(Path.GetFullPath(path), File.ReadAllBytes(path));
        }

        /// <summary>Loads the file at once; the request reports done from the next frame of a coroutine.</summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(LoadFromFile(path));
        }

        /// <summary>A bundle from downloaded bytes; key names it for the one-load rule (its URL).</summary>
        internal static AssetBundle Open(string key, byte[] zip)
        {
            if (s_Loaded.ContainsKey(key))
            {
                Debug.LogError("The AssetBundle '" + key + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            AssetBundle bundle;
            try { bundle = new AssetBundle(key, zip); }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle '" + key + "'.");
                return null;
            }
            s_Loaded[key] = bundle;
            return bundle;
        }

        /// <summary>The named asset, built once per loaded bundle; null when the bundle has no such asset.</summary>
        public Object LoadAsset(string name)
        {
            if (m_Destroyed || name == null) return null;
            string key = name.ToLowerInvariant();
            KeyValuePair<string, byte[]> file;
            if (!m_Entries.TryGetValue(key, out file)) return null;
            Object asset;
            if (!m_Assets.TryGetValue(file.Key, out asset))
            {
                asset = Decode(file.Key, file.Value);
                m_Assets[file.Key] = asset;
            }
            return asset;
        }

        /// <summary>Frees the bundle (it then equals null); true also destroys the assets loaded from it.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (m_Destroyed) return;
            if (unloadAllLoadedObjects)
                foreach (Object asset in m_Assets.Values) DestroyImmediate(asset);
            m_Assets.Clear();
            s_Loaded.Remove(m_Key);
            m_Destroyed = true;
        }

        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (AssetBundle bundle in new List<AssetBundle>(s_Loaded.Values)) bundle.Unload(unloadAllObjects);
        }

        static string AssetName(string fileName)
        {
            return fileName.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase)
                ? fileName.Substring(0, fileName.Length - ".prefab.json".Length)
                : Path.GetFileNameWithoutExtension(fileName);
        }

        /// <summary>An asset from the bytes of its file, by the file's extension.</summary>
        internal static Object Decode(string fileName, byte[] bytes)
        {
            string assetName = AssetName(fileName);
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            Object asset;
            if (fileName.EndsWith(".prefab.json", StringComparison.OrdinalIgnoreCase)) return PrefabReader.Read(Encoding.UTF8.GetString(bytes), assetName);
            else if (ext == ".png") asset = Texture2D.Decode(bytes);
            else if (ext == ".wav") asset = AudioClip.Decode(bytes);
            else asset = new TextAsset(bytes);
            if (asset != null) asset.name = assetName;
            return asset;
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            assetBundle = bundle;
            Complete();
        }

        public AssetBundle assetBundle { get; private set; }
    }
}
