using UnityEngine;

/// <summary>
/// The session with the game server: each handler registers its packets on _handles by opcode.
/// </summary>
public class GameSession : NetSession
{
    public static GameSession Instance;

    /// <summary>Handlers by opcode: every opcode a packet can carry.</summary>
    public NetSession.HandleFunc[] _handles = new NetSession.HandleFunc[ushort.MaxValue + 1];

    /// <summary>The value that stands for "none" in an id field.</summary>
    public readonly uint intMax = uint.MaxValue;

    /// <summary>Login id and name of the game server this session is for.</summary>
    public uint GsLoginId;
    public string GsName = string.Empty;

    public Hero MyHero;

    public ActivationCodeHandler m_ActivationCodeHandler;
    public WingHandler m_WingHandler;
    public SpellHandler m_SpellHandler;
    public ChatSocialHandler m_ChatSocialHandler;
    public TeamHandler m_TeamHandler;
    public QuestHandler m_QuestHandler;
    public BiaoJuHandler m_BiaoJuHandler;
    public ItemHandler m_ItemHandler;
    public GachaHandler m_GachaHandler;
    public LittleGameHandler m_LittleGameHandler;
    public GameGuideHandler m_GameGuideHandler;
    public ArenaHandler m_ArenaHandler;
    public MarrySysHandle m_MarrySysHandle;
    public ModuleHandler m_ModuleHandler;
    public GangLeagueHandler m_GangLeagueHandler;

    public GameSession(Hero hero)
    {
        Instance = this;
        MyHero = hero;
        hero.GameServerSession = this;
        m_ActivationCodeHandler = new ActivationCodeHandler(this);
        m_WingHandler = new WingHandler(this);
        m_SpellHandler = new SpellHandler(this);
        m_ChatSocialHandler = new ChatSocialHandler(this);
        m_TeamHandler = new TeamHandler(this);
        m_QuestHandler = new QuestHandler(this);
        m_BiaoJuHandler = new BiaoJuHandler(this);
        m_ItemHandler = new ItemHandler(this);
        m_GachaHandler = new GachaHandler(this);
        m_LittleGameHandler = new LittleGameHandler(this);
        m_GameGuideHandler = new GameGuideHandler(this);
        m_ArenaHandler = new ArenaHandler(this);
        m_MarrySysHandle = new MarrySysHandle(this);
        m_ModuleHandler = new ModuleHandler(this);
        m_GangLeagueHandler = new GangLeagueHandler(this);
        new ActivityHandler(this);
        _handles[(int)GAME_OPCODE.SMSG_HERO_DATA] += HandleHeroData;
        _handles[(int)GAME_OPCODE.SMSG_VIP_INFO] += hero.m_VipManager.LoadPlayerVipPacket;
        _handles[(int)GAME_OPCODE.SMSG_NPC_CREATE] += HandleNpcCreate;
        _handles[(int)GAME_OPCODE.SMSG_NPC_REMOVE] += HandleNpcRemove;
    }

    /// <summary>Enters the game with a character: connects to its game server, which is asked to enter once connected.</summary>
    public void EnterGame(CharacterBriefInfo character)
    {
        GameServerInfo server = ServerDataCache.Instance.CharacterList.m_Servers[character.serverId];
        GsLoginId = character.serverId;
        GsName = server.ServerName;
        MyHero.Guid = character.guid;
        OpenSession(server.ServerIp, server.Port);
    }

    public override void OnConnect(int errCode)
    {
        base.OnConnect(errCode);
        if (errCode == CONNECTRESULT_CODE.CONNECTED)
        {
            NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_ENTER_GAME, 0);
            packet.InitMemory();
            packet.Write(MyHero.accountId);
            packet.Write(MyHero.accountToken);
            packet.Write(MyHero.Guid);
            SendPacket(packet);
        }
    }

    /// <summary>The hero's own data; the first time, the hero comes into the scene.</summary>
    private void HandleHeroData(NetPacket packet)
    {
        MyHero.ReadFromCreatePacket(packet);
        if (MyHero.Controller == null)
        {
            MyHero.Controller = new GameObject(MyHero.Name).AddComponent<PlayerController>();
            MyHero.Controller._locatable = MyHero;
        }
    }

    /// <summary>An NPC comes into the scene: its object, whose controller holds it, is found by its guid.</summary>
    private void HandleNpcCreate(NetPacket packet)
    {
        Npc npc = new Npc();
        npc.ReadFromCreatePacket(packet);
        npc.m_GameObject = new GameObject(npc.Name);
        npc.m_GameObject.AddComponent<NpcController>()._locatable = npc;
    }

    /// <summary>An NPC leaves the scene: its guid.</summary>
    private void HandleNpcRemove(NetPacket packet)
    {
        ObjGUID guid;
        packet.Read(out guid);
        Object.Destroy(AppGame.Instance.GetGameObject(guid));
    }

    public override void HandlePacket(NetPacket packet)
    {
        if (_handles[packet.OpCode] != null)
        {
            _handles[packet.OpCode](packet);
            return;
        }
        base.HandlePacket(packet);
    }

    /// <summary>
    /// Prompts the text of a server error code (the ErrorPrompt table names its language string),
    /// filled with args when given; a code without a text (such as success) prompts nothing.
    /// </summary>
    public void HandleErrorPromt(uint errorCode, params object[] args)
    {
        string text = DataManager.GetErrorPrompt(errorCode);
        if (text == string.Empty)
        {
            return;
        }
        if (args != null && args.Length > 0)
        {
            text = StringBuilderManager.Format(text, args);
        }
        PromptBoxMgr.Instance.PopPromtpBubblingBox(text, true);
    }

    /// <summary>Leaves the copy the hero is in; bLeave false stays.</summary>
    public void SendLeaveInstance(bool bLeave)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_LEAVE_INSTANCE, 0);
        packet.InitMemory();
        packet.Write(bLeave);
        SendPacket(packet);
    }

    /// <summary>Ends the talk with an NPC that was about a quest.</summary>
    public void SendGossipEnd(ObjGUID npcGuid, uint questId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_GOSSIP_END, 0);
        packet.InitMemory();
        packet.Write(npcGuid);
        packet.Write(questId);
        SendPacket(packet);
    }
}
