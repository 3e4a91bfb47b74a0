/*
 * Tracks whether a creature is inside its sound trigger range, plus a trigger timer.
 */
using UnityEngine;

public struct CreatureAudio
{
    public bool bInRange;				//是否已在触发声音范围内
    public float triggerTimer;
}
