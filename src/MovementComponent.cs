using UnityEngine;

/// <summary>
/// Moves a character; while it finds its way it walks a path toward a goal (a quest target).
/// </summary>
public class MovementComponent : MonoBehaviour
{
    /// <summary>The quest whose target the character walks to; 0 when it finds no way.</summary>
    public uint m_FindWayQuestId;

    public void FindWayToQuest(uint questId)
    {
        m_FindWayQuestId = questId;
    }

    /// <summary>The three fly speeds an animation applies (as the event gives them).</summary>
    public int[] m_FlySpeed = new int[3];

    public void ApplyFlySpeed(int speed0, int speed1, int speed2)
    {
        m_FlySpeed[0] = speed0;
        m_FlySpeed[1] = speed1;
        m_FlySpeed[2] = speed2;
    }

    public void StopFindWay()
    {
        m_FindWayQuestId = 0;
    }
}
