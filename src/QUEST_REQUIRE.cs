/// <summary>
/// What a quest requires at hand-in (QuestPrototype.condition_type): a talk is the dialogue condition.
/// </summary>
public enum QUEST_REQUIRE
{
    QUEST_REQUIRE_TYPE_CHAT = (int)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_DAILOG,
}
