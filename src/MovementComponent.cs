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

    public void StopFindWay()
    {
        m_FindWayQuestId = 0;
    }
}
