/*
 * Holds one quest entry of the hero's quest log as a sortable UI item. Init builds it from a
 * network packet in a fixed field order, and SetProto builds it from a prototype; both resolve the
 * type rule and display name from static template tables. OnQuestUpdate later refreshes progress
 * and the can-finish flag. RecalcSortValue has to run before SortShowData sorts a list, because
 * the comparer only reads the cached sortValue. GetQuestStatus turns a quest's condition type and
 * progress into a localized status line, and the other helpers answer ring, item-pickup and
 * cast-bar questions from the prototype and progress fields.
 */
using ZalleVik;
using System;
using UnityEngine;

public class QuestLog : UIItemData
{

    /// <summary>
    /// Exposed through Fialed; while true, the CanBeFinished getter reports false whatever
    /// m_bCanBeFinish holds.
    /// </summary>
    private bool m_bFailed = false;             //任务失败
    /// <summary>
    /// Changed only through the CanBeFinished setter, which reacts only when the value actually
    /// changes.
    /// </summary>
    private bool m_bCanBeFinish = false;        //任务完成条件达成

    public uint m_ring = 0;                     //任务环数  
    /// <summary>
    /// Overwritten by OnQuestUpdate, and forced to the prototype's condition_num when the quest
    /// turns finishable.
    /// </summary>
    public uint m_mobcount = 0;                 //已完成数量    

    public uint m_questItemCount = 0;

    public uint m_uQuestTypeFlag = 0;

    public int m_left_time = -1;     //任务限制时间 -1表示不限时间

    /// <summary>
    /// Read from the packet in Init; a value at or above RealmPrototype.REALM_FINISHED_FLAG pins
    /// the sort value, 60 hides the cast bar, and Destroy passes it to RemoveQuestLog.
    /// </summary>
    public uint m_slot = 0;

    public uint time = 0;

    public ulong m_time_start = 0;

    /// <summary>
    /// For quest type 17 its UID replaces condition_num as the target count in GetTargetCount.
    /// </summary>
    public SIDUID m_nExtParam1 = SIDUID.zero;


    public bool m_bShare = false;

    public bool m_isTextParsed = false;

    public QuestPrototype m_questProto = null;          //任务原型数据
    public QuestTypeRule m_questFlagRule = null;        //任务标志类型规表
    public string QuestName;                            //任务名 
    public string QuestRequestObjectiveName = "";       //任务的完成对象名称        

    /// <summary>
    /// Mirrors m_questProto.questType once Init or SetProto has run; before that it keeps the
    /// MAIN_QUEST default.
    /// </summary>
    public QUEST_TYPE m_questType = QUEST_TYPE.MAIN_QUEST;  //任务类型

    /// <summary>
    /// Cached ordering key, where a higher value sorts first; written only by RecalcSortValue and
    /// setSortValue.
    /// </summary>
    private int sortValue = 0;

    /// <summary>
    /// Reads the packet in strict wire order: id, slot, time limit, can-finish byte, failed flag,
    /// ring, start time, extension field, count. If the id has no prototype it returns false after
    /// consuming only the id, so the caller is left with the rest of this record unread.
    /// </summary>
    public bool Init(NetPacket recvPacket)
    {
        m_isTextParsed = false;
        m_questItemCount = 0;
        uint id;
        recvPacket.Read(out id);        // 任务ID

        if (!QuestPrototype.mTemplateList.TryGetValue(id, out m_questProto))
        {
            return false;
        }
        // A missing rule leaves m_questFlagRule null; RecalcSortValue and GetPeriodQuest check for
        // that.
        QuestTypeRule.mTemplateList.TryGetValue(m_questProto.questType, out m_questFlagRule);
        m_questType = (QUEST_TYPE)m_questProto.questType;

        recvPacket.Read(out m_slot);        // 任务顺序
        recvPacket.Read(out m_left_time);   // 任务限制时间 -1表示不限时间

        byte can_finish = 0;
        // Only a byte value of exactly 1 marks the quest as finishable later in this method.
        recvPacket.Read(out can_finish); //任务标记状态

        recvPacket.Read(out m_bFailed);     //任务是否失败

        recvPacket.Read(out m_ring);        //任务环数
        recvPacket.Read(out m_time_start);  //任务开始时间 
        recvPacket.Read(out m_nExtParam1);  //扩展字段 
        recvPacket.Read(out m_mobcount);    //已完成数量

        // Runs after m_mobcount has been read, so a false-to-true change overwrites the packet
        // count with condition_num and raises QUEST_BECANFINISHED. If the flag was already set,
        // the setter does nothing and no event fires.
        CanBeFinished = can_finish == 1 ? true : false;

        StringQuest stringQuest;
        // Keyed by quest id; when no entry exists, QuestName keeps its previous value.
        if (StringQuest.mTemplateList.TryGetValue(m_questProto.Id, out stringQuest))
        {
            QuestName = stringQuest.strName;
        }

        QuestRequestObjectiveName = String.Empty;

        return true;
    }

    public void RecalcSortValue()
    {

        // A slot at or above the realm-finished flag sets sortValue to 100000 and returns here, so
        // the type bonuses, the auto-quest bonus and the completion bonus are all skipped.
        if (m_slot >= RealmPrototype.REALM_FINISHED_FLAG)
        {
            sortValue = 100000;
            return;
        }

        // Because m_questType is set from questType, this base and the first subtraction at the
        // end cancel out. The final value is the bonuses minus questType, so among equal bonuses a
        // lower type number sorts first. Example: a finishable main quest that is not the auto
        // quest gets 100000 + 1000 - questType.
        sortValue = (int)GetQuestType();

        if (Hero.MyHero.AutoQuestPrototype != null)
        {
            // Type 12 gets no type bonus even when it matches the auto quest. The inner check
            // repeats the outer type comparison, so a matching type adds 120000 whether or not the
            // rule is a period quest.
            if (m_questProto.questType == Hero.MyHero.AutoQuestPrototype.questType && m_questProto.questType != 12u)
            {
                if (m_questFlagRule != null && m_questFlagRule.IsPeriodQuest())     //环任务
                {
                    if (Hero.MyHero.AutoQuestPrototype.questType == m_questProto.questType)
                    {
                        sortValue += 120000;
                    }
                }
                else
                {
                    sortValue += 120000;
                }
            }

            // This stacks with the type bonus, so the auto quest itself (type other than 12) gains
            // 240000 before the type bonuses below.
            if (m_questProto.Id == Hero.MyHero.AutoQuestPrototype.Id)
            {
                sortValue += 120000;
            }

        }

        // Exactly one of these type bonuses applies at most; any type not listed gets none.
        if (m_questProto.questType == 18)
        {
            sortValue += 400000;
        }
        else if (m_questProto.questType == (uint)QUEST_TYPE.MAIN_QUEST)
        {
            sortValue += 100000;
        }
        else if (m_questProto.questType == 14)
        {
            sortValue += 80000;
        }
        else if (m_questProto.questType == 13)
        {
            sortValue += 60000;
        }
        else if (m_questProto.questType == 17)
        {
            sortValue += 40000;
        }

        // A failed quest reads as not finishable, so it never gets this bonus.
        if (this.CanBeFinished)
        {
            sortValue += 1000;
        }


        sortValue -= (int)GetQuestType();
        sortValue -= (int)m_questProto.questType;
    }

    /// <summary>
    /// Overrides the computed key; the next RecalcSortValue call replaces it.
    /// </summary>
    public void setSortValue(int value)
    {
        sortValue = value;
    }

    /// <summary>
    /// Comparison for descending order: it returns B minus A. For example, A = 101000 and B = 1000
    /// gives -100000, so A sorts first. Both arguments must be QuestLog instances, or the casts
    /// throw.
    /// </summary>
    public static int SortShowData(UIItemData a, UIItemData b)
    {
        QuestLog logA = (QuestLog)a;
        QuestLog logB = (QuestLog)b;
        return -(logA.sortValue - logB.sortValue);
    }


    public bool Fialed
    {
        set { m_bFailed = value; }
        get { return m_bFailed; }
    }

    public bool CanBeFinished
    {
        // Becoming true requires m_questProto to be set, because it copies condition_num into
        // m_mobcount and raises the event once per false-to-true change. Becoming false leaves
        // m_mobcount as it is.
        set 
        {
            if (m_bCanBeFinish == value)
            {
                return;
            }
            m_bCanBeFinish = value;
            if (value)
            {
                m_mobcount = m_questProto.condition_num;
                MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_BECANFINISHED, m_questProto.Id);
            }

        }


        get
        {
            // Failure overrides the stored flag.
            if (m_bFailed == true)
            {
                return false;
            }
            return m_bCanBeFinish;
        }
    }

    /// <summary>
    /// Returns 0 when there is no prototype; type 17 takes its target from the extension field
    /// instead of condition_num.
    /// </summary>
    public uint GetTargetCount()
    {
        if (m_questProto == null)
        {
            return 0;
        }
        if (m_questProto.questType == 17u) return m_nExtParam1.UID;
        return m_questProto.condition_num;
    }

    public void LoadQuestItems(NetPacket recvPacket)
    {
    }

    /// <summary>
    /// Does the same lookups as Init without a packet; it does not reset QuestRequestObjectiveName,
    /// and the prototype must not be null.
    /// </summary>
    public void SetProto(QuestPrototype questProto)
    {
        m_questProto = questProto;
        m_questType = (QUEST_TYPE)m_questProto.questType;
        QuestTypeRule.mTemplateList.TryGetValue(m_questProto.questType, out m_questFlagRule);
        StringQuest stringQuest;
        if (StringQuest.mTemplateList.TryGetValue(m_questProto.Id, out stringQuest))
        {
            QuestName = stringQuest.strName;
        }
    }

    public void SetSlot(uint i) { m_slot = i; }
    public uint GetSlot() { return m_slot; }

    public void Destroy()
    {
        Hero.MyHero.RemoveQuestLog(m_slot, false);
    }

    /// <summary>
    /// If there is no hero, it returns before reading, so the update record stays unconsumed.
    /// Otherwise it reads the count before the flag, so a false-to-true change immediately replaces
    /// the count just read with condition_num.
    /// </summary>
    public void OnQuestUpdate(NetPacket recvPacket)
    {
        if (Hero.MyHero == null)
        {
            return;
        }

        bool canbeFinish = false;
        recvPacket.Read(out m_mobcount);
        recvPacket.Read(out canbeFinish);

        CanBeFinished = canbeFinish;

        MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_UPDATE, m_questProto.Id);
        AppGame.Instance.RefreshEnterMapNPCs();

        // After the refresh, an unfinished slay quest that is the hero's current auto quest
        // triggers GoToQuester for that quest.
        if(!CanBeFinished && m_questProto.condition_type == (uint)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SLAY  && Hero.MyHero.AutoQuestPrototype != null && Hero.MyHero.AutoQuestPrototype.Id == m_questProto.Id)
        {
            Hero.MyHero.GoToQuester(Hero.MyHero.AutoQuestPrototype.Id,false);
        }


    }

    public string GetQuestTargetStr(int TargetNum)
    {
        return "you are electricity, you are light, you are my only myth!";
    }

    /// <summary>
    /// Returns 0 when no prototype is set.
    /// </summary>
    public uint GetQuestId()
    {
        if(m_questProto == null)
        {
            return 0;
        }
        return m_questProto.Id;
    }

    public QUEST_TYPE GetQuestType()
    {
        return m_questType;
    }

    /// <summary>
    /// Static: it gets progress from the hero's live log for this quest and returns empty when the
    /// hero has no such log. Non-empty descTarget text from the quest strings takes priority over
    /// the per-condition formats below. Condition types that match no case return null, unlike the
    /// empty strings returned elsewhere.
    /// </summary>
    public static string GetQuestStatus(QuestPrototype questProto)
    {
        QuestLog questLog = Hero.MyHero.GetQuestLogByEntry(questProto.Id);

        if (questLog == null)
        {
            return String.Empty;
        }
        // This instance is replaced by the TryGetValue output.
        StringQuest stringQuest = new StringQuest();
        
        if ( StringQuest.mTemplateList.TryGetValue(questProto.Id, out stringQuest) &&  !String.IsNullOrEmpty(stringQuest.descTarget))
        {
            switch((QUEST_CONDITION_TYPE)questProto.condition_type)
            {
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_FIND_PEOPLE:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_PLAY_CUTSCENE:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_JIGSAW:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_INTERACTIVE:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_DRINKNPC:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_DAILOG:
                case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELUP:
                    return stringQuest.descTarget;
                default:
                    // Appends a localized progress suffix using GetTargetCount, so a type-17 quest
                    // shows its extension-field target here.
                    return stringQuest.descTarget + StringBuilderManager.Format(DataManager.GetStringLangById(400100424), questLog.m_mobcount, questLog.GetTargetCount());
            }
        }

        

        // Reached only when the quest has no descTarget text. Most cases compare m_mobcount
        // against condition_num directly; the slay and the four crafting or partner-level cases
        // use GetTargetCount instead.
        switch ((QUEST_CONDITION_TYPE)questProto.condition_type)
        {
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SLAY:
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SLAY_CALL_ENEMY:
                //20000100 杀死{0}{1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000100), DataManager.GetCreatureName(questProto.condition_id), questLog.m_mobcount, questLog.GetTargetCount());
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_CREATEEQUIP:
                // The required amount condition_num is passed as the first format argument as well
                // as the progress pair.
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100148),questProto.condition_num, questLog.m_mobcount, questLog.GetTargetCount());
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GEM_MOUNT:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100150), questProto.condition_num, questLog.m_mobcount, questLog.GetTargetCount());
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GEM_COMPOSE:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100153), questProto.condition_num, questLog.m_mobcount, questLog.GetTargetCount());
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELUP_PARTNER:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100162), questProto.condition_num, questLog.m_mobcount, questLog.GetTargetCount());
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_PARTNER_LEARN_SKILL:
                // condition_num fills both the first and the last format argument.
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100166), questProto.condition_num,questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_JOIN_GANG:
                return DataManager.GetStringLangById(400100164);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SKILL_LEVELUPTIMES:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400200214), questLog.m_mobcount, questProto.condition_num);  //提升{0}技能{1}次
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SKILL_LEVELUP:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400200215), DataManager.GetSpellName(questProto.condition_ext), questProto.condition_num);  //提升{0}到{1}级
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SUBMIT_MONEY:
                // Shows an amount from condition_ext and a currency from condition_id; no progress
                // count is shown.
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100167), questProto.condition_ext, DataManager.GetCurrencyTypeName((CurrencyType)questProto.condition_id));
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LOOT:
                //20000101 获得{0}{1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000101), DataManager.GetItemName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_DAILOG:
                //20000102 对话 {0}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000102), DataManager.GetNpcName(questProto.condition_id));
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_PLAY_CUTSCENE:
                //20000102 对话 {0}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000102), "场景对话");
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_ANSWER:
                //20000103 与{0}对话{1}次/{2}次 
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000103), DataManager.GetNpcName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_JIGSAW:
                //拼图 {0}/{1}
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100032), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_FIGERGUESS:
                //猜拳{0}猜拳{1}次/{2}次
                return StringBuilderManager.Format(DataManager.GetStringLangById(400100037), DataManager.GetNpcName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_CAST:
                ItemPrototype itemPrototype = null;
                string usedName = DataManager.GetSpellName(questProto.condition_id);
                // When srcitem names a known item, the item's name replaces the spell name.
                if (ItemPrototype.mTemplateList.TryGetValue(questProto.srcitem, out itemPrototype))
                {
                    usedName = DataManager.GetStringLangById(itemPrototype.nameId);
                }
                //20000104 使用{0} {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000104), usedName, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_BUY:
                //20000105 购买{0} {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000105), DataManager.GetItemName(questProto.condition_id),questLog.m_mobcount,questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_ESCORT:
                BiaoJuProtoType biaojuProto;
                string name =null;
                // Returns empty when condition_id has no escort prototype.
                if (BiaoJuProtoType.mTemplateList.TryGetValue(questProto.condition_id, out biaojuProto))
                {
                    name = DataManager.GetStringLangById(biaojuProto._nameId);
                    //20000106 护送{0} {1}/{2}
                    return StringBuilderManager.Format(DataManager.GetStringLangById(20000106), name, questLog.m_mobcount, questProto.condition_num);
                }
                return String.Empty;
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SEND_ITEM:
                //20000107 完成递送  {0}/{1} 
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000107), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_KILL_GETITEM:
                //20000108 杀死{0}可以获得{1}  {2}/{3}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000108), DataManager.GetCreatureName(questProto.condition_ext), DataManager.GetItemName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_PASS_MAPINSTANCE:
                //20000109 通过 {0} {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000109), DataManager.GetMapName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEARNSPELL:
                //20000110 学习{0}{1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000110), DataManager.GetSpellName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELUP:
                //20000111 练级 角色达到{0}级
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000111), questProto.condition_id);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_EXPLORE:
                //20000112 探索区域 {0} {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000112), DataManager.GetStringLangById(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GUARD:
                //20000113 挑战{0}成功{1}/{2} 
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000113), DataManager.GetMapTargetBossName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_STENGTHEQUIP:
                // condition_id chooses the format: 1 and 2 each have their own string, and any
                // other value gives empty.
                if (questProto.condition_id == 1)
                {  
                    return StringBuilderManager.Format(DataManager.GetStringLangById(20000114), questProto.condition_num, questLog.m_mobcount, questProto.condition_num);
                }
                else if (questProto.condition_id == 2)
                {
                    return StringBuilderManager.Format(DataManager.GetStringLangById(400100160), questProto.condition_num, questLog.m_mobcount, questProto.condition_num);
                }
                return String.Empty;
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_HASGEM:
                //20000115 开启{0}孔 {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000115), questProto.condition_id, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELUPGANG:
                //20000116 帮派建设 达到{0} {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000116), questProto.condition_id, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELTALISMAN:
                //20000117 洗髓{0}星 {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000117), questProto.condition_id, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_ADDFRIEND:
                //20000118 添加{0}个好友 {1}/{2}
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000118), questProto.condition_num, questLog.m_mobcount,questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELUPTALENT:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400000857), questProto.condition_id, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LEVELSUBTALISMAN:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400000858), questProto.condition_id, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GET_ITEM:
                return StringBuilderManager.Format(DataManager.GetStringLangById(400001021), DataManager.GetItemName(questProto.condition_id), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GET_ITEM_IN_LIST:
                string itemFormat = DataManager.GetStringLangById(400001021);
                QuestConditionItemList conditionItemList = null;
                // Only the first item of the list is named; if the list is missing, the raw format
                // string is returned unformatted.
                if (QuestConditionItemList.mTemplateList.TryGetValue(questProto.condition_id, out conditionItemList))
                {
                    return StringBuilderManager.Format(itemFormat, DataManager.GetItemName(conditionItemList.items[0]), questLog.m_mobcount, questProto.condition_num);
                }
                return itemFormat;
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_FIND_PEOPLE:
                // The NPC comes from NavNpcId, not condition_id.
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000600), DataManager.GetNpcName(questProto.NavNpcId));
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_JOIN_ACTIVITY:
                // An unknown activity shows an empty name rather than failing.
                Activity activity = ActivityMgr.Instance.GetActivity(questProto.condition_id);
                string activityName = activity == null ? string.Empty : activity.Name;
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000384), activityName, questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_QUICK_TRANS:
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000385), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_BOSS_TREASURE:
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000386), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_GANG_DONATE:
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000387), questLog.m_mobcount, questProto.condition_num);
            case QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_ANGEL_LEVELUP:
                return StringBuilderManager.Format(DataManager.GetStringLangById(20000388), questLog.m_mobcount, questProto.condition_num);
        }
        return null;
    }

    /// <summary>
    /// Maps three statuses to sprite names; any other status gives an empty string.
    /// </summary>
    public static string GetQuestStatusIcon(QuestStatusAddType questStatusAndType)
    {
        switch (questStatusAndType.questStatus)
        {
            case QUEST_STATUS.QMGR_QUEST_AVAILABLE:
                return "btn_bg";
            case QUEST_STATUS.QMGR_QUEST_FINISHED:
                return "btn_check";
            case QUEST_STATUS.QMGR_QUEST_NOT_FINISHED:
                return "btn_check4";
        }
        return String.Empty;
    }

    /// <summary>
    /// Counts the quests from beginQuestId to endQuestId inclusive by following next_quest_id. For
    /// example, with begin A, where A leads to B and B leads to C (the end), the loop runs twice
    /// and returns 3; begin equal to end returns 1. It returns 0 when any id on the way has no
    /// prototype.
    /// </summary>
    public static uint CalcQuestCount(uint beginQuestId, uint endQuestId)
    {
        uint nCount = 1;
        while (beginQuestId != endQuestId)
        {
            QuestPrototype questProto = null;
            if (!QuestPrototype.mTemplateList.TryGetValue(beginQuestId, out questProto)) return 0;
            beginQuestId = questProto.next_quest_id;
            ++nCount;
        }

        return nCount;
    }

    /// <summary>
    /// True only for a loot quest whose target is this item and that is not finishable; a failed
    /// loot quest also reads as not finishable, so it returns true too.
    /// </summary>
    public bool IsNeedPickItem(uint itemId)
    {
        if (m_questProto.condition_type == (uint)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_LOOT
            && m_questProto.condition_id == itemId && !CanBeFinished)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Looks the rule up again on each call instead of using m_questFlagRule; type 0 means no rule
    /// and gives null.
    /// </summary>
    public QuestTypeRule GetQuestFlagRule()
    {
        if (m_questProto.questType != 0)
        {
            QuestTypeRule rule;
            QuestTypeRule.mTemplateList.TryGetValue(m_questProto.questType, out rule);
            return rule;
        }
        return null;
    }

    public uint GetQuestFlagId() { return m_questProto.questType; }

    /// <summary>
    /// Leaves both refs untouched when it returns false. Otherwise the ring is reported one-based:
    /// m_ring 2 with ringMod 10 gives 3 of 10.
    /// </summary>
    public bool GetPeriodQuest(ref uint nowCount, ref uint allCount)
    {
        if (m_questFlagRule == null || !m_questFlagRule.IsPeriodQuest()) return false;

        allCount = m_questFlagRule.ringMod;
        nowCount = m_ring + 1;
        return true;
       
    }

    /// <summary>
    /// Empty when there is no rule, ringMod is 0, or progress has reached condition_num. Otherwise,
    /// for example, m_ring 0 with ringMod 20 gives "(1/20)".
    /// </summary>
    public string GetRingStr()
    {
        QuestTypeRule rule = GetQuestFlagRule();
        if (rule != null && rule.ringMod != 0)
        {
            if (m_mobcount >= m_questProto.condition_num) return String.Empty;
            return StringBuilderManager.Format("({0}/{1})", m_ring + 1, rule.ringMod);
        }
        return String.Empty;
    }


    /// <summary>
    /// Type 0 counts as no type, so two type-0 quests match only when their ids are equal.
    /// </summary>
    public bool IsSameQuestType(QuestPrototype other)
    {
        uint flagThis = GetQuestFlagId();
        uint flagOther = other.questType;
        
        if(flagThis != 0 && flagOther == flagThis) return true;
        if (m_questProto.Id == other.Id) return true;
        
        return false;
    }

    /// <summary>
    /// Never shown for finishable or failed quests. CAST needs a non-zero srcitem, while
    /// INTERACTIVE and SEND_ITEM qualify unconditionally.
    /// </summary>
    public bool IsNeedShowCastBar()
    {
        if (CanBeFinished || Fialed) return false;
        if (m_slot == 60) return false; // 公会任务特殊处理 

        if (m_questProto.condition_type == (uint)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_CAST && m_questProto.srcitem != 0)
        {
            return true;
        }
        if (m_questProto.condition_type == (uint)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_INTERACTIVE
            || m_questProto.condition_type == (uint)QUEST_CONDITION_TYPE.QUEST_CONDITION_TYPE_SEND_ITEM)
        {
            return true;
        }
        return false;
    }

    public bool IsCanShowCastbar()
    {
        if (!IsNeedShowCastBar()) return false;
        // Also hidden for a quest flagged IsDoInOtherGang while the hero is inside a gang map
        // instance.
        if (m_questProto.IsDoInOtherGang && Hero.MyHero.IsInGangMapInstance())
        {
            return false;
        }
        return true; 
    }
}
