using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's additions to the engine's Animation component.
/// </summary>
public static class AnimationExtensions
{
    /// <summary>
    /// Plays the clip (from its start when rewind is set); yielded from a coroutine it waits while
    /// the clip plays and then calls onComplete.
    /// </summary>
    public static IEnumerator Play(this Animation animation, string clipName, bool rewind, Action onComplete)
    {
        if (rewind && animation[clipName] != null)
        {
            animation[clipName].time = 0f;
        }
        animation.Play(clipName);
        while (animation.IsPlaying(clipName))
        {
            yield return null;
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }
}
