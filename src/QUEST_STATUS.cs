/// <summary>
/// A quest's state at an NPC: nothing to do, can be accepted, accepted but not done, can be handed in.
/// </summary>
public enum QUEST_STATUS
{
    QMGR_QUEST_NOT_AVAILABLE = 0,
    QMGR_QUEST_AVAILABLE,
    QMGR_QUEST_NOT_FINISHED,
    QMGR_QUEST_FINISHED,
}
