using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

/// <summary>Files the resource tests load: a fresh persistent folder, bundles, PNG and WAV headers.</summary>
static class TestFiles
{
    /// <summary>Points the persistent folder at a new empty one; returns it with its trailing '/'.</summary>
    public static string NewPersistentFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.persistentDataPath = dir;
        return dir + "/";
    }

    /// <summary>A bundle as bytes: pairs of entry name and content (a string or bytes).</summary>
    public static byte[] Bundle(params object[] entries)
    {
        MemoryStream zip = new MemoryStream();
        using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        {
            for (int i = 0; i < entries.Length; i += 2)
            {
                byte[] bytes = entries[i + 1] as byte[] ?? Encoding.UTF8.GetBytes((string)entries[i + 1]);
                using (Stream s = archive.CreateEntry((string)entries[i]).Open()) s.Write(bytes);
            }
        }
        return zip.ToArray();
    }

    /// <summary>Writes a bundle under the persistent folder as name + ".assetbundle".</summary>
    public static void WriteBundle(string name, params object[] entries)
    {
        string path = ResourcePath.GetPersistentPath() + name + ".assetbundle";
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, Bundle(entries));
    }

    /// <summary>The signature and header chunk of a PNG of that size.</summary>
    public static byte[] Png(int width, int height)
    {
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0 };
        png[18] = (byte)(width >> 8); png[19] = (byte)width;
        png[22] = (byte)(height >> 8); png[23] = (byte)height;
        return png;
    }

    /// <summary>A silent 8-bit mono WAV of that many samples at 8000 Hz.</summary>
    public static byte[] Wav(int samples)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples); w.Write(new byte[samples]);
        return m.ToArray();
    }
}
