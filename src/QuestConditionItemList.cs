using System.Collections.Generic;

/// <summary>
/// A list of items any of which fulfils a quest condition.
/// </summary>
public class QuestConditionItemList
{
    public static Dictionary<uint, QuestConditionItemList> mTemplateList = new Dictionary<uint, QuestConditionItemList>();

    public uint id;
    public uint[] items = new uint[0];
}
