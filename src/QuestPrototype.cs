using System.Collections.Generic;

/// <summary>
/// A row of the quest table: its kind, its condition (type, target id, count, extra value), the
/// NPC it is handed in to, the next quest of its chain and its rewards.
/// </summary>
public class QuestPrototype
{
    public static Dictionary<uint, QuestPrototype> mTemplateList = new Dictionary<uint, QuestPrototype>();

    public uint Id;
    public uint questType;
    public uint condition_type;
    public uint condition_id;
    public uint condition_num;
    public uint condition_ext;
    /// <summary>The item the quest hands out to be used.</summary>
    public uint srcitem;
    /// <summary>The NPC the quest leads to.</summary>
    public uint NavNpcId;
    public uint next_quest_id;
    /// <summary>Done in another gang's map.</summary>
    public bool IsDoInOtherGang;
    /// <summary>The NPC that takes the quest in.</summary>
    public uint questFinishedId;
    public uint reward_exp;
    public uint reward_money;
    public uint reward_gang_Contribute;
    public uint reward_ext;
    /// <summary>Reward items and their counts, by position.</summary>
    public uint[] reward_item = new uint[0];
    public uint[] reward_item_num = new uint[0];
}
