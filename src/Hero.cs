using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's own character.
/// </summary>
public class Hero : Locatable
{
    public static Hero MyHero;

    /// <summary>The quest slots the server uses; slot 0 holds the realm chapter's quest.</summary>
    public const int MAX_QUEST_LOG = 64;

    /// <summary>The behaviour that moves and drives the hero in the scene.</summary>
    public PlayerController Controller;

    /// <summary>The login account: name, password, id and the token the login server issued.</summary>
    public string username = string.Empty;
    public string password = string.Empty;
    public uint accountId;
    public ulong accountToken;
    /// <summary>Whether the account may see servers under maintenance.</summary>
    public bool isWhitelist;
    /// <summary>The login server's clock (seconds) when it greeted the client.</summary>
    public uint GlobalServerTime;
    /// <summary>The game server's clock (seconds): as the server last set it, advanced by the frames since.</summary>
    public uint GameServerTime
    {
        get { return mGameServerTime + (uint)(Time.unscaledTime - mGameServerTimeSetAt); }
        set
        {
            mGameServerTime = value;
            mGameServerTimeSetAt = Time.unscaledTime;
        }
    }
    private uint mGameServerTime;
    private float mGameServerTimeSetAt;

    public int Level;
    /// <summary>The hero's money by CurrencyType.</summary>
    public Dictionary<uint, ulong> m_Moneys = new Dictionary<uint, ulong>();
    /// <summary>The shop's limited-time sales.</summary>
    public List<ShopLimitTimeData> m_ShopLimitTimeDatas = new List<ShopLimitTimeData>();
    /// <summary>Liveness points of the day.</summary>
    public uint mLiveness;
    /// <summary>The class the hero was created with, and the class bits it has now.</summary>
    public PlayerClass BaseClass;
    public int Class;
    /// <summary>Combat power.</summary>
    public ulong m_Fighting;

    /// <summary>The session with the game server.</summary>
    public GameSession GameServerSession;

    private ItemStorage mItemStorage = new ItemStorage();

    public ItemStorage GetItemStorage()
    {
        return mItemStorage;
    }

    /// <summary>The map the hero is on and the instance of it (server id, instance id).</summary>
    public MapInfo MyMapInfo;
    /// <summary>The siege war the hero is in; null outside one.</summary>
    public SeizesWar m_ActiveSeizesWar;
    public SIDUID InstanceID;

    /// <summary>The hero's gang: its id and name, and its data once loaded.</summary>
    public SIDUID m_gangId;
    public string GangName = string.Empty;
    public Gang m_gang;

    /// <summary>The team the hero is in; null without a team.</summary>
    public Team m_Team;
    public stTeamAutoMatchInfo m_teamAutoMatchInfo = new stTeamAutoMatchInfo();
    public bool IsFollowLeader;

    public MarryInfo MarryInfo = new MarryInfo();
    /// <summary>The buffs the hero has from outside a fight (the spouse in the team).</summary>
    public List<BuffType> m_Buffs = new List<BuffType>();

    public Social m_Social = new Social();
    public VipManager m_VipManager = new VipManager();

    /// <summary>The hero's quests by slot, the quest followed automatically and the realm chapter.</summary>
    public QuestLog[] m_QuestLogs = new QuestLog[MAX_QUEST_LOG];
    public QuestPrototype AutoQuestPrototype;
    public RealmManager m_RealmManager = new RealmManager();

    /// <summary>Names that NPCs wear in the school defence, by GMAP_MAKE(type, template id).</summary>
    public Dictionary<ulong, string> SchoolDefenceFakeName = new Dictionary<ulong, string>();

    /// <summary>The hero's draw details (free draws).</summary>
    public LotteryConfigData LConfigData = new LotteryConfigData();

    /// <summary>
    /// The game guide by E_GAME_GUIDE_TYPE: each list's tasks, the ids of its finished tasks and of
    /// the gifts taken.
    /// </summary>
    public List<GameGuideData>[] m_gg_data = NewLists<GameGuideData>((int)E_GAME_GUIDE_TYPE.NUM);
    public List<uint>[] m_gg_finish = NewLists<uint>((int)E_GAME_GUIDE_TYPE.NUM);
    public List<uint>[] m_gg_giftGet = NewLists<uint>((int)E_GAME_GUIDE_TYPE.NUM);

    /// <summary>The arena the hero is queued for or fights in.</summary>
    public Arena m_Arena = new Arena();
    /// <summary>Seconds until the siege's snap starts; whether the hero's gang holds the city.</summary>
    public float m_battleSnapCountDown;
    public bool m_isCountryGang;
    /// <summary>The hero's ShiMenJinDi challenge (floors, record, wipe-out), as the server last told it.</summary>
    public CShiMenJinDiInfo m_ShiMenJinDiInfo;

    /// <summary>When each boss comes back (server time), by MAKE_UInt64(server id, creature id).</summary>
    public Dictionary<ulong, uint> m_BossRefreshTime = new Dictionary<ulong, uint>();

    public Hero() : base(ObjectDef.OBJECT_TYPE.TYPE_PLAYER)
    {
    }

    /// <summary>
    /// The hero's own data after the guid: name, level, base class and class bits, the money (a
    /// count, then currency type and amount of each), the map id and instance, the gang and the
    /// server's clock.
    /// </summary>
    public override void ReadFromCreatePacket(NetPacket recvPacket)
    {
        base.ReadFromCreatePacket(recvPacket);
        recvPacket.Read(out Name);
        recvPacket.Read(out Level);
        recvPacket.Read(out BaseClass);
        recvPacket.Read(out Class);
        m_Moneys.Clear();
        recvPacket.Read(out uint count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out uint currencyType);
            recvPacket.Read(out ulong amount);
            m_Moneys[currencyType] = amount;
        }
        recvPacket.Read(out uint mapId);
        MapInfo.mTemplateList.TryGetValue(mapId, out MyMapInfo);
        recvPacket.Read(out InstanceID);
        recvPacket.Read(out m_gangId);
        recvPacket.Read(out uint serverTime);
        GameServerTime = serverTime;
    }

    private static List<T>[] NewLists<T>(int count)
    {
        List<T>[] lists = new List<T>[count];
        for (int i = 0; i < count; i++)
        {
            lists[i] = new List<T>();
        }
        return lists;
    }

    /// <summary>
    /// The whole game guide: the day's liveness, then for each list (E_GAME_GUIDE_TYPE order) its
    /// tasks (count; id, finished, progress each) and the gifts taken (count; ids).
    /// </summary>
    public void LoadPlayerGameGuidePacket(NetPacket packet)
    {
        packet.Read(out mLiveness);
        for (int type = 0; type < m_gg_data.Length; type++)
        {
            m_gg_data[type].Clear();
            m_gg_finish[type].Clear();
            m_gg_giftGet[type].Clear();
            packet.Read(out uint count);
            for (uint i = 0; i < count; i++)
            {
                GameGuideData data = new GameGuideData();
                packet.Read(out data.id);
                packet.Read(out data.isfinish);
                packet.Read(out data.iProgress);
                m_gg_data[type].Add(data);
                if (data.isfinish)
                {
                    m_gg_finish[type].Add(data.id);
                }
            }
            packet.Read(out uint gifts);
            for (uint i = 0; i < gifts; i++)
            {
                packet.Read(out uint giftId);
                m_gg_giftGet[type].Add(giftId);
            }
        }
    }

    public int GetLevel()
    {
        return Level;
    }

    public ulong GetMoney(uint currencyType)
    {
        ulong money;
        return m_Moneys.TryGetValue(currencyType, out money) ? money : 0;
    }

    /// <summary>The limited-time sales still running; null when none is.</summary>
    public List<ShopLimitTimeData> GetCurShopLimitItems()
    {
        List<ShopLimitTimeData> items = m_ShopLimitTimeDatas.FindAll(d => d.endTime > GameServerTime);
        return items.Count > 0 ? items : null;
    }

    public void DeleteShopLimitTimeData(uint groupId)
    {
        m_ShopLimitTimeDatas.RemoveAll(d => d.shopTimes == groupId);
    }

    /// <summary>Whether a liveness gift (of the day's list) is taken.</summary>
    public bool HasGetReward(uint giftId)
    {
        return m_gg_giftGet[(int)E_GAME_GUIDE_TYPE.TW].Contains(giftId);
    }

    /// <summary>
    /// Whether a function (its id in the function lock table) is locked: switched off, or above the
    /// hero's level. With bShowTip a locked function says so in a prompt. Functions the table lacks
    /// are open.
    /// </summary>
    public bool ClickCheckIsLocked(uint featureId, bool bShowTip = true)
    {
        FunctionLockDef def;
        if (!FunctionLockDef.mTemplateList.TryGetValue(featureId, out def))
        {
            return false;
        }
        bool locked = def.bEnable == 0 || Level < def.level;
        if (locked && bShowTip)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(def.tipId), def.level), true);
        }
        return locked;
    }

    /// <summary>
    /// Whether an entry (subId) of a function shows before it is obtained: the function show table
    /// has it, at the hero's level or below.
    /// </summary>
    public bool CheckFuncShow(uint funcId, uint subId)
    {
        foreach (FunctionShowDef def in FunctionShowDef.mTemplateList.Values)
        {
            if (def.funcId == funcId && def.subId == subId && Level >= def.level)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The combat power of value points of an attribute (AttribFighting) for a class; playerClass 0
    /// is the hero's own.
    /// </summary>
    public uint GetAttribFighting(uint attrType, uint value, uint playerClass)
    {
        if (playerClass == 0)
        {
            playerClass = (uint)BaseClass;
        }
        AttribFighting row;
        if (!AttribFighting.mTemplateList.TryGetValue(attrType, out row) || playerClass < 1 || playerClass > row.ratios.Length)
        {
            return 0;
        }
        return value * row.ratios[playerClass - 1] / 100;
    }

    /// <summary>When a boss of a server comes back (server time); 0 when it is up or unknown.</summary>
    public uint GetBossRefreshTime(uint creatureId, uint sid)
    {
        uint time;
        return m_BossRefreshTime.TryGetValue((ulong)sid << 32 | creatureId, out time) ? time : 0;
    }

    /// <summary>The spouse is in the team: the hero gets the team buff.</summary>
    public void AddBuff()
    {
        m_Buffs.Add(BuffType.TeamAddition);
        MPEventManager.Instance.AddNewEvent(MPETypes.UPDATE_AURA_BUFF);
    }

    public void RemoveBuff()
    {
        m_Buffs.Remove(BuffType.TeamAddition);
        MPEventManager.Instance.AddNewEvent(MPETypes.UPDATE_AURA_BUFF);
    }

    /// <summary>Whether the hero is in his gang's map instance: the instance id is his gang's id.</summary>
    public bool IsInGangMapInstance()
    {
        return m_gangId.sidUID != 0 && InstanceID.sidUID == m_gangId.sidUID;
    }

    public QuestLog GetQuestLogByEntry(uint questId)
    {
        for (int i = 0; i < m_QuestLogs.Length; i++)
        {
            if (m_QuestLogs[i] != null && m_QuestLogs[i].GetQuestId() == questId)
            {
                return m_QuestLogs[i];
            }
        }
        return null;
    }

    /// <summary>Drops the quest of a slot; bNotify tells the quest views.</summary>
    public void RemoveQuestLog(uint slot, bool bNotify)
    {
        QuestLog questLog = slot < m_QuestLogs.Length ? m_QuestLogs[slot] : null;
        if (questLog == null)
        {
            return;
        }
        m_QuestLogs[slot] = null;
        if (AutoQuestPrototype != null && AutoQuestPrototype.Id == questLog.GetQuestId())
        {
            AutoQuestPrototype = null;
        }
        if (bNotify)
        {
            MPEventManager.Instance.AddNewEvent(MPETypes.QUEST_REMOVE, questLog.GetQuestId());
        }
    }

    /// <summary>Walks to where the quest is done (its target, or its NPC); bAuto follows it from now on.</summary>
    public void GoToQuester(uint questId, bool bAuto)
    {
        QuestPrototype questProto;
        if (!QuestPrototype.mTemplateList.TryGetValue(questId, out questProto))
        {
            return;
        }
        if (bAuto)
        {
            AutoQuestPrototype = questProto;
        }
        if (Controller != null)
        {
            Controller.m_MovementComponent.FindWayToQuest(questId);
        }
    }
}
