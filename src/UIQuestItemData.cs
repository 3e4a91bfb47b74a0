using ZalleVik;

/// <summary>
/// A quest of an NPC's dialogue: its id, and its state and kind at this NPC.
/// </summary>
public class UIQuestItemData : UIItemData
{
    public uint questId;
    public QuestStatusAddType questStatusAndType;
}
