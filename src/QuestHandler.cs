using ZalleVik;

/// <summary>
/// The quest packets: the hero's quest list, a quest accepted, its progress and its hand-in, the
/// dialogue the server opens with an NPC, an NPC's quest mark, the realm chapter; and the quest
/// requests.
/// </summary>
public class QuestHandler
{
    GameSession m_GameSession;

    public QuestHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        InitHandler();
    }

    public void InitHandler()
    {
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_QUEST_LIST] += HandleQuestList;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_QUEST_ADD] += HandleQuestAdd;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_QUEST_UPDATE] += HandleQuestUpdate;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_QUEST_COMPLETE] += HandleQuestComplete;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_NPC_DIALOG] += HandleNpcDialog;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_REALM_INFO] += HandleRealmInfo;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_NPC_QUEST_STATUS] += HandleNpcQuestStatus;
    }

    /// <summary>
    /// The hero's quests: a count, then each quest's record. The server's slots start at 1 (slot 0
    /// is the realm chapter's); a quest of an unknown id ends the list, its record being unread.
    /// </summary>
    public void HandleQuestList(NetPacket recvPacket)
    {
        Hero hero = m_GameSession.MyHero;
        for (int i = 1; i < hero.m_QuestLogs.Length; i++)
        {
            hero.m_QuestLogs[i] = null;
        }
        uint count;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            QuestLog questLog = new QuestLog();
            if (!questLog.Init(recvPacket))
            {
                break;
            }
            questLog.RecalcSortValue();
            hero.m_QuestLogs[questLog.GetSlot()] = questLog;
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_LOAD);
    }

    /// <summary>A quest the hero accepted: its record.</summary>
    public void HandleQuestAdd(NetPacket recvPacket)
    {
        QuestLog questLog = new QuestLog();
        if (!questLog.Init(recvPacket))
        {
            return;
        }
        questLog.RecalcSortValue();
        m_GameSession.MyHero.m_QuestLogs[questLog.GetSlot()] = questLog;
        MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_ACCEPT, questLog.GetQuestId());
    }

    /// <summary>A quest's progress: its slot, then the count and whether it can be handed in.</summary>
    public void HandleQuestUpdate(NetPacket recvPacket)
    {
        uint slot;
        recvPacket.Read(out slot);
        QuestLog questLog = slot < m_GameSession.MyHero.m_QuestLogs.Length ? m_GameSession.MyHero.m_QuestLogs[slot] : null;
        if (questLog != null)
        {
            questLog.OnQuestUpdate(recvPacket);
        }
    }

    /// <summary>
    /// A quest handed in: its id and whether the NPC dialogue closes. The quest leaves its own slot
    /// (slot 0 holds the realm chapter's copy); the chapter's current quest moves the chapter on.
    /// </summary>
    public void HandleQuestComplete(NetPacket recvPacket)
    {
        uint questId;
        bool closeDialog;
        recvPacket.Read(out questId);
        recvPacket.Read(out closeDialog);
        Hero hero = m_GameSession.MyHero;
        for (uint slot = 1; slot < hero.m_QuestLogs.Length; slot++)
        {
            if (hero.m_QuestLogs[slot] != null && hero.m_QuestLogs[slot].GetQuestId() == questId)
            {
                hero.RemoveQuestLog(slot, true);
            }
        }
        QuestPrototype questProto;
        if (hero.m_RealmManager.m_RealmQuestId == questId && QuestPrototype.mTemplateList.TryGetValue(questId, out questProto))
        {
            hero.m_RealmManager.TriggerQuest(questProto);
        }
        MPEventArgs args = new MPEventArgs(MPETypes.QUEST_COMPLETE, questId);
        args.Params.Add(closeDialog);
        MPEventManager.Instance.AddNewEvent(args);
    }

    /// <summary>
    /// The dialogue with an NPC: its guid, the gossip's quest id, then the count of its quests and
    /// each one's id and state (status in the low 8 bits, the quest's kind from bit 16). The NPC
    /// dialogue form shows it.
    /// </summary>
    public void HandleNpcDialog(NetPacket recvPacket)
    {
        NpcDialogQuestList dialog = ServerDataCache.Instance._npcDialogQuestList;
        recvPacket.Read(out dialog.objGUID);
        recvPacket.Read(out dialog.questId);
        uint count;
        recvPacket.Read(out count);
        uint questCount = 0;
        for (uint i = 0; i < count; i++)
        {
            UIQuestItemData data = new UIQuestItemData();
            uint status;
            recvPacket.Read(out data.questId);
            recvPacket.Read(out status);
            data.questStatusAndType.questStatus = (QUEST_STATUS)(status & 0xFF);
            data.questStatusAndType.questType = (QUEST_TYPE)(status >> 16);
            if (i < NpcDialogQuestList.MAX_QUEST)
            {
                dialog.questList[i] = data;
                questCount++;
            }
        }
        dialog.gameObject = AppGame.Instance.GetGameObject(dialog.objGUID);

        // A form that opens draws at once: it opens on the NPC alone, and NPC_DIALOG then starts the
        // dialogue with the quests.
        if (FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_NPCDAILG).Count == 0)
        {
            dialog.questCount = 0;
            UIMainLayer.Instance.PushForm("NpcViewForm");
        }
        dialog.questCount = questCount;
        MPEventManager.Instance.AddNewEvent(MPETypes.NPC_DIALOG, dialog.objGUID.UID);
    }

    /// <summary>The quest mark of an NPC in the scene: its guid, then its state (as in the dialogue).</summary>
    public void HandleNpcQuestStatus(NetPacket recvPacket)
    {
        ObjGUID guid;
        uint status;
        recvPacket.Read(out guid);
        recvPacket.Read(out status);
        NpcController npc = AppGame.Instance.GetGameObjectComponent<NpcController>(guid);
        if (npc != null)
        {
            npc.GetLocatable<Npc>().SetGiverQuestStatus(status);
        }
    }

    public void HandleRealmInfo(NetPacket recvPacket)
    {
        m_GameSession.MyHero.m_RealmManager.LoadRealm(recvPacket);
    }

    public void SendAcceptQuest(ObjGUID npcGuid, uint questId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_QUEST_ACCEPT, 0);
        packet.InitMemory();
        packet.Write(npcGuid);
        packet.Write(questId);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Hands a quest in to an NPC; rewardIndex picks the reward where the quest offers a choice.</summary>
    public void SendFinishQuest(ObjGUID npcGuid, uint questId, uint rewardIndex)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_QUEST_FINISH, 0);
        packet.InitMemory();
        packet.Write(npcGuid);
        packet.Write(questId);
        packet.Write(rewardIndex);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Finishes a gang quest at once for ingots.</summary>
    public void SendQuickFinishQuest(uint questId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_QUEST_QUICK_FINISH, 0);
        packet.InitMemory();
        packet.Write(questId);
        m_GameSession.SendPacket(packet);
    }
}
