/// <summary>
/// A quest's state at an NPC together with the kind of the quest (the NPC's head mark shows both).
/// </summary>
public struct QuestStatusAddType
{
    public QUEST_STATUS questStatus;
    public QUEST_TYPE questType;
}
