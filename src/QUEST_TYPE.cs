/// <summary>
/// Kinds of quest (QuestPrototype.questType): 1 the main line; gang quests may be finished at once.
/// </summary>
public enum QUEST_TYPE
{
    MAIN_QUEST = 1,
    QMGR_QUEST_GANG = 5,
}
