using System.Collections.Generic;

/// <summary>
/// The rule of a kind of quest (by questType): ringMod quests to a ring for a ring (period) quest.
/// </summary>
public class QuestTypeRule
{
    public static Dictionary<uint, QuestTypeRule> mTemplateList = new Dictionary<uint, QuestTypeRule>();

    public uint id;
    public uint ringMod;

    /// <summary>A ring quest: its quests come again ring after ring.</summary>
    public bool IsPeriodQuest()
    {
        return ringMod > 0;
    }
}
