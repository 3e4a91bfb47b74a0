// Stand-in for the Unity engine's media assets (Texture2D, AudioClip, AudioType): not the engine.
// No pixels or samples are decoded: a texture keeps the size from its PNG header, a clip the
// length from its WAV header.
using System;

namespace UnityEngine
{
    public class Texture2D : Texture
    {
        /// <summary>A texture of the PNG's size; null when the bytes are not a PNG.</summary>
        internal static Texture2D Decode(byte[] png)
        {
            byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A };
            if (png == null || png.Length < 24) return null;
            for (int i = 0; i < signature.Length; i++) if (png[i] != signature[i]) return null;
            return new Texture2D { width = BigEndian(png, 16), height = BigEndian(png, 20) };
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }

    public enum AudioType { UNKNOWN = 0, MPEG = 13, OGGVORBIS = 14, WAV = 20 }

    public sealed class AudioClip : Object
    {
        /// <summary>Seconds of sound.</summary>
        public float length { get; private set; }

        /// <summary>A clip of the WAV's length; null when the bytes are not a WAV.</summary>
        internal static AudioClip Decode(byte[] wav)
        {
            if (wav == null || wav.Length < 12 || Text(wav, 0) != "RIFF" || Text(wav, 8) != "WAVE") return null;
            int rate = 0, blockAlign = 0;
            for (int at = 12; at + 8 <= wav.Length; )
            {
                string id = Text(wav, at);
                int size = BitConverter.ToInt32(wav, at + 4);
                if (id == "fmt " && at + 22 <= wav.Length)
                {
                    rate = BitConverter.ToInt32(wav, at + 12);
                    blockAlign = BitConverter.ToInt16(wav, at + 20);
                }
                else if (id == "data" && rate > 0 && blockAlign > 0)
                    return new AudioClip { length = (float)(size / blockAlign) / rate };
                at += 8 + size + (size & 1);
            }
            return null;
        }

        static string Text(byte[] b, int at) { return System.Text.Encoding.ASCII.GetString(b, at, 4); }
    }
}
