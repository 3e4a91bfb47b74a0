/*
 * Tracks the player's progress through a realm's quest chain and mirrors it into quest log slot 0.
 * LoadRealm reads the realm and current quest from a packet and passes them to BeginRealm.
 * BeginRealm recomputes the total and finished counts, puts the current quest or a finished marker
 * in slot 0, and raises QUEST_REFRESH. TriggerQuest advances the same state as quests are
 * triggered, then repeats the slot update and refresh. The current-quest field holds either a
 * quest id or one of the realm status constants.
 */
using ZalleVik;
using UnityEngine;

public class RealmManager
{
    public uint m_RealmId;
    public int m_RealmQuestId;
    public uint m_RealmQuestAllCount;
    public uint m_RealmQuestFinishedCount;
    public void LoadRealm(NetPacket recvPacket)
    {
        recvPacket.Read(out m_RealmId);
        recvPacket.Read(out m_RealmQuestId);

        // The session's intMax value means no current quest and is stored as -1.
        if(Hero.MyHero.GameServerSession.intMax == m_RealmQuestId)
        {
            m_RealmQuestId = -1;
        }
        BeginRealm(m_RealmId, m_RealmQuestId);
    }
    public void BeginRealm(uint realmId, int realmQuestId)
    {
        m_RealmId = realmId;
        m_RealmQuestId = realmQuestId;
        CalcRealmQuestState();
        CalcNextQuest();
        // Clearing comes after CalcNextQuest, so a finished realm leaves slot 0 empty whatever
        // CalcNextQuest placed there.
        if (m_RealmId != 0 && m_RealmQuestId == RealmPrototype.REALM_HAS_FINISHED)
        {
            Hero.MyHero.m_QuestLogs[0] = null;
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_REFRESH);
    }
    public void CalcRealmQuestState()
    {
        if(m_RealmId == 0)
        {
            m_RealmQuestAllCount = 0;
            m_RealmQuestFinishedCount = 0;
            return;
        }
        RealmPrototype realmProto = null;
        // If the prototype is missing, both counts keep their previous values.
        if(RealmPrototype.mTemplateList.TryGetValue(m_RealmId, out realmProto) == true)
        {
            //计算任务总数
            m_RealmQuestAllCount = QuestLog.CalcQuestCount(realmProto.nBeginQuestId, realmProto.nEndQuestId);
            //计算已完成数
            if(m_RealmQuestId == RealmPrototype.REALM_CAN_FINISHED || m_RealmQuestId == RealmPrototype.REALM_HAS_FINISHED)
            {
                m_RealmQuestFinishedCount = m_RealmQuestAllCount;
            }
            else
            {
                // The count up to the current quest includes that unfinished quest, so one is
                // taken off; a count of 3 gives 2 finished. Max with 1 turns a count of 0 into 0
                // instead of wrapping the unsigned subtraction.
                m_RealmQuestFinishedCount = System.Math.Max(QuestLog.CalcQuestCount(realmProto.nBeginQuestId, (uint)m_RealmQuestId), 1u) - 1;
            }
            
        }
    }
    public bool CanRewardRealm(uint nChapter)
    {
        // True only while this realm is the current one and its status is CAN_FINISHED.
        if(m_RealmId == nChapter)
        {
            return m_RealmQuestId == RealmPrototype.REALM_CAN_FINISHED;
        }
        return false;
    }
    //计算可以显示的任务 //返回值 true任务有变化,并且锁定新的任务
    public bool CalcNextQuest()
    {
        // Slot 0 is kept when its quest uses a slot other than 60 or already is the current quest;
        // a log without a prototype, like the finished marker below, does not block replacement.
        if (Hero.MyHero.m_QuestLogs[0] != null && Hero.MyHero.m_QuestLogs[0].m_questProto != null)
        {
            if(Hero.MyHero.m_QuestLogs[0].GetSlot() != 60)
            {
                return false;
            }
            if(Hero.MyHero.m_QuestLogs[0].m_questProto.Id == m_RealmQuestId)
            {
                return false;
            }
        }

        if (m_RealmId != 0 && m_RealmQuestId == RealmPrototype.REALM_CAN_FINISHED)
        {
            QuestLog NewLog = new QuestLog();
            // The marker log has no prototype and carries the realm id in its slot value.
            NewLog.SetSlot(RealmPrototype.REALM_FINISHED_FLAG + m_RealmId);
            Hero.MyHero.m_QuestLogs[0] = NewLog;
            return true;
        }
        QuestPrototype questProto = null; 
        if(QuestPrototype.mTemplateList.TryGetValue((uint)m_RealmQuestId, out questProto) == false)
        {
            // An unknown quest id leaves slot 0 unchanged.
            return false;
        }
        QuestLog newQuestLog = new QuestLog();
        newQuestLog.SetSlot(60);
        newQuestLog.SetProto(questProto);
        Hero.MyHero.m_QuestLogs[0] = newQuestLog;
        return true;
    }
    //任务触发
    public void TriggerQuest(QuestPrototype questProto)
    {
        RealmPrototype realmProto = null;
        if (RealmPrototype.mTemplateList.TryGetValue(m_RealmId, out realmProto) == true)
        {
            if (realmProto.nEndQuestId == questProto.Id)
            {
                // Reaching the end quest of realm 1 changes nothing here; other realms become
                // CAN_FINISHED with every quest counted.
                if(realmProto.nId != 1)
                {
                    m_RealmQuestFinishedCount = m_RealmQuestAllCount;
                    m_RealmQuestId = RealmPrototype.REALM_CAN_FINISHED;
                }

            }
            else
            {
                if(realmProto.nBeginQuestId == questProto.Id)
                {
                    // Starting a realm whose id is above 2 opens the realm view form.
                    if(realmProto.nId > 2)
                    {
                        UIMainLayer.Instance.PushForm("sg_ShowRealmView", new FormParamter(realmProto.nId, false));
                    }
                }
                // The triggered quest is counted as finished and its next_quest_id becomes the
                // current quest.
                m_RealmQuestId = (int)questProto.next_quest_id;
                m_RealmQuestFinishedCount ++;
            }
        }
        else
        {
            // Without a known realm prototype the state is untouched and no refresh event is
            // raised.
            return;
        }
        
        // Runs after the state change so slot 0 shows the new current quest or the finished
        // marker.
        CalcNextQuest();

        MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_REFRESH);
    }
}
