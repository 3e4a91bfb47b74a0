using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's music and sounds. There is no sound device: the music is the clip last asked for,
/// and a sound counts as playing in the frame it started.
/// </summary>
public static class AudioController
{
    public static string m_MusicClip;
    public static float m_MusicVolume;
    public static float m_MusicDelay;
    public static float m_MusicInterval;

    private static Dictionary<string, int> s_SoundFrames = new Dictionary<string, int>();

    public static void PlayMusic(string clip, float volume = 1f, float delay = 0f, float interval = 0f)
    {
        m_MusicClip = clip;
        m_MusicVolume = volume;
        m_MusicDelay = delay;
        m_MusicInterval = interval;
    }

    /// <summary>A sound starts (AppGame.PlayAudio).</summary>
    public static void Play(string audioName)
    {
        s_SoundFrames[audioName] = Time.frameCount;
    }

    public static bool IsPlaying(string audioName)
    {
        int frame;
        return audioName == m_MusicClip || (s_SoundFrames.TryGetValue(audioName, out frame) && frame == Time.frameCount);
    }
}
