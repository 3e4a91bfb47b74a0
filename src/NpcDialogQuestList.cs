using UnityEngine;

/// <summary>
/// The dialogue the server opened with an NPC: the NPC's object and guid, the gossip's quest id
/// (0 or -1 for none) and the NPC's quests.
/// </summary>
public class NpcDialogQuestList
{
    public const int MAX_QUEST = 16;

    public GameObject gameObject;
    public ObjGUID objGUID;
    public int questId;
    public uint questCount;
    public UIQuestItemData[] questList = new UIQuestItemData[MAX_QUEST];
}
