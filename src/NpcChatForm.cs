using ZalleVik;

/// <summary>
/// A talk with an NPC in the middle of the screen: the lines of chat menu m_chatId, the NPC's and
/// the player's in turn. After the last line it tells _Finished (once) and closes.
/// </summary>
public class NpcChatForm : Form
{
    public delegate void ChatFinishedHandler(ObjGUID npcGuid, uint questId);

    public ChatFinishedHandler _Finished;
    public uint m_chatId;
    public uint m_npcId;

    public UILabel m_lblName;
    public UILabel m_lblContent;

    private int m_curIndex;

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_NPCCHAT;
    }

    protected override void OnOpen()
    {
        m_curIndex = 0;
        base.OnOpen();
    }

    /// <summary>The lines of the talk: NPC, player, NPC... up to the first empty one.</summary>
    private string GetLine(int index)
    {
        ChatMenu chatMenu;
        if (!ChatMenu.mTemplateList.TryGetValue(m_chatId, out chatMenu))
        {
            return null;
        }
        string[] lines = { chatMenu.strNpc1, chatMenu.strPlayer1, chatMenu.strNpc2, chatMenu.strPlayer2,
            chatMenu.strNpc3, chatMenu.strPlayer3, chatMenu.strNpc4, chatMenu.strPlayer4 };
        return index < lines.Length && !string.IsNullOrEmpty(lines[index]) && lines[index] != "0" ? lines[index] : null;
    }

    protected override void OnReset()
    {
        m_lblName.text = m_curIndex % 2 == 1 ? Hero.MyHero.Name : DataManager.GetNpcName(m_npcId);
        m_lblContent.text = GetLine(m_curIndex);
    }

    /// <summary>The next line, or the end of the talk after the last.</summary>
    public void OnClickNext()
    {
        m_curIndex++;
        if (GetLine(m_curIndex) != null)
        {
            Dirty(true);
            return;
        }
        ChatFinishedHandler finished = _Finished;
        _Finished = null;
        SafeClose();
        if (finished != null)
        {
            NpcDialogQuestList dialog = ServerDataCache.Instance._npcDialogQuestList;
            finished(dialog.objGUID, (uint)dialog.questId);
        }
    }
}
