using UnityEngine;

/// <summary>
/// A character's animation: takes the events its clips raise for it.
/// </summary>
public class AnimationComponent : MonoBehaviour
{
    /// <summary>The last event's parts ("AnimationComponent|...").</summary>
    public string[] m_LastEvent;

    public void OnAnimEvent(string[] param)
    {
        m_LastEvent = param;
    }
}
