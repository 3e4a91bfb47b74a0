using ZalleVik;

/// <summary>
/// An entry of the NPC dialogue list: a service of the NPC (its flag, the NPC's prototype and id)
/// or one of its quests.
/// </summary>
public class UINpcDailogItemData : UIItemData
{
    public NpcPrototype.NPCFlags flags;
    public NpcPrototype npcPro;
    public uint npcId;
    public UIQuestItemData questItemData;
}
