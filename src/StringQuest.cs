using System.Collections.Generic;

/// <summary>
/// The texts of a quest (by quest id): its name, target, what the NPC says at accepting, while
/// unfinished and at hand-in, and the talks (NpcChatForm chat ids) played before accepting and
/// before handing in.
/// </summary>
public class StringQuest
{
    public static Dictionary<uint, StringQuest> mTemplateList = new Dictionary<uint, StringQuest>();

    public uint Id;
    public string strName = string.Empty;
    public string descTarget = string.Empty;
    public string strAccept = string.Empty;
    public string strUnFinished = string.Empty;
    public string strFinished = string.Empty;
    public uint accpetChatId;
    public uint finishedChatId;
}
