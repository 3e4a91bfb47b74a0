using System.Collections.Generic;

/// <summary>
/// A realm chapter: the chain of quests from its first to its last. The chapter's current quest
/// id is a quest of the chain, or one of the two marks: all done and the reward can be taken, or
/// the reward taken.
/// </summary>
public class RealmPrototype
{
    public static Dictionary<uint, RealmPrototype> mTemplateList = new Dictionary<uint, RealmPrototype>();

    public const int REALM_CAN_FINISHED = -2;
    public const int REALM_HAS_FINISHED = -3;
    /// <summary>The slot of a quest log that stands for a chapter's reward: this plus the chapter id.</summary>
    public const uint REALM_FINISHED_FLAG = 10000;

    public uint nId;
    public uint nBeginQuestId;
    public uint nEndQuestId;
}
