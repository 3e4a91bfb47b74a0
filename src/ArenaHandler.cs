/*
 * Turns server packets about arena queues, arena matches, the country siege battle, its master and
 * the worship statues into client state, prompt bubbles and MPEventManager events. The Send
 * methods build request packets, and InitHandler binds each reply opcode to a handler. Arena
 * replies write into the hero's m_Arena object. Siege and statue replies fill
 * ServerDataCache.Instance, and siege start and end update this class's m_StartCountry,
 * m_battleMasterGang and m_battleGangs. HandleConfirmEnterArena must store the offered arena
 * before its message box callbacks send the confirmation. Packet fields are read in a fixed order,
 * so every read must match the server layout.
 */
using ZalleVik;
using System.Collections.Generic;
using UnityEngine;

public class ArenaHandler
{
    GameSession m_GameSession;
    /// <summary>
    /// Taken from the session at construction; MyHero exposes it. Several handlers use the static
    /// Hero.MyHero instead of this field.
    /// </summary>
    Hero m_hero;

    public Hero MyHero
    {
        get { return m_hero; }
        set { m_hero = value; }
    }

    /// <summary>
    /// Master gang of the running siege battle; stays SIDUID_NULL until HandleBattleStartInfo reads
    /// one.
    /// </summary>
    public SIDUID m_battleMasterGang = SIDUID.SIDUID_NULL;
    /// <summary>
    /// Raw "siege running" flag. It is set by HandleBattleStartInfo and cleared through
    /// IsStartCountry, whose getter also checks the map.
    /// </summary>
    bool m_StartCountry = false;
    /// <summary>
    /// Ids of the gangs in the current siege, cleared and refilled by each start-info packet.
    /// </summary>
    public List<uint> m_battleGangs = new List<uint>();

    public ArenaHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_hero = m_GameSession.MyHero;
        InitHandler();
    }

    public void InitHandler()
    {
        // These opcodes use +=, which adds to any handler already in the slot. The opcodes from
        // 1523 onward use =, which replaces whatever was registered before.
        m_GameSession._handles[1511] += HandleArenaJoinQueueResp;
        m_GameSession._handles[1518] += HandleConfirmEnterArena;
        m_GameSession._handles[1513] += HandleQuitArenaQueueResp;
        m_GameSession._handles[1515] += HandleArenaInfo;
        m_GameSession._handles[1516] += HandleGladiateState;
        m_GameSession._handles[1517] += HandleCoutDown;
        m_GameSession._handles[1522] += HandleArenaAbort;
        m_GameSession._handles[1514] += HandleArenaResult;
        m_GameSession._handles[1520] += HandleArenaStateUpdate;
        m_GameSession._handles[1523] = HandleArenaPlayerArenaType;
        m_GameSession._handles[1526] = HandleArenaPlayerDeadCoolDown;
        m_GameSession._handles[1524] = HandleArenaScore;
        m_GameSession._handles[1525] = HandelArenaKill;
        m_GameSession._handles[1527] = HandleArenaConfirmResp;

        m_GameSession._handles[2051] = HandleBattleCountryInfoResp;
        m_GameSession._handles[2053] = HandleBattleCountryApplyResp;
        m_GameSession._handles[2054] = HandleBattleCountryUpdateList;
        m_GameSession._handles[2055] = HandleSnapCountDown;
        m_GameSession._handles[2056] = HandleBattleStartInfo;
        m_GameSession._handles[2057] = HandleBattleCountryEnd;

        m_GameSession._handles[2060] = HandleCountryMaster;
        m_GameSession._handles[2059] = HandleCountryMountResp;

        m_GameSession._handles[2062] = HandleCountryAllStatueResp;
        m_GameSession._handles[2064] = HandleCountryWorshipResp;

        m_GameSession._handles[2078] = HandleFameBattleCountryInfo;
    }

    /// <summary>
    /// Writes the NPC guid, then the arena type and mode as one byte each.
    /// </summary>
    public void SendJoinArena(ObjGUID npcGUID, ArenaType arenaType, ArenaMode arenaMode)
	{
		NetPacket packet = NetPacket.CreateNetPacket(1510, 0);
		packet.InitMemory();
		packet.Write(npcGUID);
		packet.Write((byte)arenaType);
        packet.Write((byte)arenaMode);
		m_GameSession.SendPacket(packet);
	}

    /// <summary>
    /// Maps an arena server code to a localized bubble. Codes not listed produce no prompt at all.
    /// </summary>
    public void HandleArenaError(uint errorCode)
	{
		switch (errorCode)
		{
            case 0:
                //<!--错误! -->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000355u), true);
                break;
			case 1201:
                //<!--已成功加入战场!-->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000356u), true);
				break;
			case 1202:
                //<!--你已经离开战场队列!-->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000357u), true);
                break;
            case 1901:
                //<!--角斗场: 帮会不存在 -->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000358u), true);
                break;
			case 1902:
                //<!--角斗场: 没有帮会联盟关系 -->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000359u), true);
				break;
			case 1903:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000360u), true);
				break;
			case 1905:
                //<!--角斗场: 帮会银两不足 -->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000361u), true);
				break;
            case 1904:
				//<!--角斗场: 帮会职位不足 -->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000362u), true);
				break;
            case 1421:
				//<!--已在队列中!-->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000363u), true);
				break;
            case 1424:
                //<!--不支持服务器函数-->
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000364u), true);
				break;
			case 1906:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000365u), true);
				break;
			default:
				break;
		}
	}


    /// <summary>
    /// The wager and arena type are read before the error code to keep the packet position right.
    /// The code is then shown through the session's general HandleErrorPromt, not through
    /// HandleArenaError.
    /// </summary>
    private void HandleArenaJoinQueueResp(NetPacket pack)
	{
		byte wager;
		pack.Read(out wager);
        byte arenaType;
        pack.Read(out arenaType);
		uint errorCode;
		pack.Read(out errorCode);
        Hero.MyHero.GameServerSession.HandleErrorPromt(errorCode, null);
    }

    

	/// <summary>
	/// Stores the offered arena's guid, type and side on the hero before asking the player.
	/// ClickEnter and ClickCancel read these back, so a second offer arriving before the answer
	/// replaces what gets confirmed.
	/// </summary>
	void HandleConfirmEnterArena(NetPacket pack)
	{
        uint arenaType;
        pack.Read(out arenaType);
        ObjGUID arenaGuid;
        pack.Read(out arenaGuid);
        uint arenaTeamSide;
        pack.Read(out arenaTeamSide);

        MyHero.m_Arena.arenaGuid = arenaGuid;
        MyHero.m_Arena.arenaType = (ArenaType)arenaType;
        MyHero.m_Arena.arenaTeamSide = (ArenaTeamSide)arenaTeamSide;

		MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(400000366u), DataManager.GetCommandName(CommandName.eOK), ClickEnter, DataManager.GetCommandName(CommandName.eCancel), ClickCancel);

	}

	/// <summary>
	/// Accepts the stored arena offer; ClickCancel below sends the same request with accept set to
	/// false.
	/// </summary>
	void ClickEnter(MessageBox box)
    {
        SendConfirm(MyHero.m_Arena.arenaGuid, (uint)MyHero.m_Arena.arenaType, true);
    }

	void ClickCancel(MessageBox box)
    {
        SendConfirm(MyHero.m_Arena.arenaGuid, (uint)MyHero.m_Arena.arenaType, false);  
    }

	/// <summary>
	/// The packet body is the arena guid followed by the accept flag.
	/// </summary>
	public void SendConfirm(ObjGUID arenaGuid, uint type, bool accept)
	{
		NetPacket packet = NetPacket.CreateNetPacket(1519, 0);
		packet.InitMemory();
		packet.Write(arenaGuid);
		packet.Write(accept);

		m_GameSession.SendPacket(packet);
	}


	public void SendQuitArenaQueue(ArenaType type, ArenaMode mode)
	{
		NetPacket packet = NetPacket.CreateNetPacket(1512, 0);
		packet.InitMemory();
		packet.Write((byte)type);
		packet.Write((byte)mode);
		m_GameSession.SendPacket(packet);
	}


	/// <summary>
	/// Every field is read before branching, because the layout is the same whatever the outcome.
	/// </summary>
	void HandleQuitArenaQueueResp(NetPacket pack)
	{
		byte arenaType;
		pack.Read(out arenaType);
		uint errorCode;
		pack.Read(out errorCode);

		ObjGUID heroGUID;
		pack.Read(out heroGUID);

		string masterName;
		pack.Read(out masterName);

        string gangName;
        pack.Read(out gangName);

		// A success for this hero shows a bubble. Any other case, whether an error or a different
		// player's guid, is posted through ShowChatMessage using the sender's master and gang
		// names. Both branches reset the arena type to eArenaCount.
		if (errorCode == 0u && heroGUID == Hero.MyHero.Guid)
		{
            //<!--已成功退出队列!-->
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000367u), true);
            MyHero.m_Arena.arenaType = ArenaType.eArenaCount;

		}
		else
		{
            string content = DataManager.GetStringLangById(400000368u);
            Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(3, masterName, gangName, heroGUID, 0, content, ObjGUID.ObjGUID_NULL, 0);
			MyHero.m_Arena.arenaType = ArenaType.eArenaCount;
		}
        MPEventManager.Instance.AddNewEvent(MPETypes.PVP_ARENA_TYPE);
	}

	/// <summary>
	/// Parsing of the whole arena info body is left to LoadArenaInfo.
	/// </summary>
	void HandleArenaInfo(NetPacket pack)
	{
		MyHero.m_Arena.LoadArenaInfo(pack);
	}

	void HandleGladiateState(NetPacket pack)
	{
		ObjGUID heroGUID;
		pack.Read(out heroGUID);

		byte state;
		pack.Read(out state);

		// An unknown guid leaves nothing updated and raises no event. States other than the three
		// handled are stored silently but still raise the update event.
		GladiatorInfo gladiator = MyHero.m_Arena.FindGladiator(heroGUID);
		if (gladiator != null)
		{
			gladiator.playerState = (ArenaPlayerState)state;

            switch (gladiator.playerState)
            {
			    case ArenaPlayerState.Arena_Player_Enter:
                    //<!--加入观战-->
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(gladiator.name + DataManager.GetStringLangById(400000201u), true);
                    break;
			    case ArenaPlayerState.Arena_Player_Leave:
                    //<!--退出观战-->
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(gladiator.name + DataManager.GetStringLangById(400000202u), true);
                    break;
			    case ArenaPlayerState.Arena_player_Dead:
                    //<!--死亡-->
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(gladiator.name + DataManager.GetStringLangById(400000203u), true);
                    break;
            }
			MPEventManager.Instance.AddNewEvent(MPETypes.ARENA_WAIT_FORM_UPDATE);
		}
	}

	 void HandleCoutDown(NetPacket pack)
	{
		// When the hero has no arena object the packet is not read. The millisecond value is
		// converted to seconds, so 15000 becomes 15.0.
		if (MyHero.m_Arena != null)
		{

			uint countDownTime;
			pack.Read(out countDownTime);  // 倒计时时间(毫秒)
            MyHero.m_Arena.countDown = (float)countDownTime/1000;
			//<!-- 通知界面开始倒计时-->
			MPEventManager.Instance.AddNewEvent(MPETypes.ARENA_TIME_UPDATE);
		}
	}

	/// <summary>
	/// Sends the abort request with no body.
	/// </summary>
	public void SendArenaAbort()
	{
		NetPacket packet = NetPacket.CreateNetPacket(1521, 0);
		m_GameSession.SendPacket(packet);
	}

    void HandleArenaAbort(NetPacket pack)
	{
	}

	/// <summary>
	/// Result parsing is left to LoadResult, which consumes the packet.
	/// </summary>
	void HandleArenaResult(NetPacket pack)
	{
		MyHero.m_Arena.LoadResult(pack);
	}


	/// <summary>
	/// Stores the server's state value as BattleGroudState, with no event raised.
	/// </summary>
	void HandleArenaStateUpdate(NetPacket pack)
	{
		uint state;
		pack.Read(out state);

		MyHero.m_Arena.ArenaServerState = (BattleGroudState) state;
	}

    /// <summary>
    /// Type and mode arrive as one byte each and are stored before PVP_ARENA_TYPE is raised.
    /// </summary>
    void HandleArenaPlayerArenaType(NetPacket pack)
    {
        byte arenaType;
        byte arenaMode;

        pack.Read(out arenaType);
        pack.Read(out arenaMode);

        MyHero.m_Arena.arenaType = (ArenaType)arenaType;
        MyHero.m_Arena.arenaMode = (ArenaMode)arenaMode;

        MPEventManager.Instance.AddNewEvent(MPETypes.PVP_ARENA_TYPE);
    }

    /// <summary>
    /// Stored exactly as received. Unlike HandleCoutDown and HandleSnapCountDown, there is no
    /// division by 1000.
    /// </summary>
    void HandleArenaPlayerDeadCoolDown(NetPacket pack)
    {
        uint dead_countdown;
        pack.Read(out dead_countdown);
        Hero.MyHero.m_Arena.deadCountDown = dead_countdown;

        MPEventManager.Instance.AddNewEvent(MPETypes.PVP_PLAYER_DEAD_COOL_DOWN);
    }

    void HandelArenaKill(NetPacket pack)
    {
        ObjGUID guid = ObjGUID.ObjGUID_NULL;
        pack.Read(out guid);

        uint serialKill = 0;
        pack.Read(out serialKill);

        GladiatorInfo info = MyHero.m_Arena.FindGladiator(guid);
        // A streak of 1 shows nothing, and neither does a killer absent from the arena lists. A
        // streak of 3 for a known gladiator shows the formatted message with the name and 3.
        if (serialKill > 1 && info != null)
        {
            string content = StringBuilderManager.Format(DataManager.GetStringLangById(400000204u), info.name, serialKill);

            PromptBoxMgr.Instance.PopPromtpBubblingBox(content, true);
        }
    }

    /// <summary>
    /// The layout is a gang index and gang score, then for each of the two teams a player count
    /// followed by that many (kills, deaths, score) triples. The triples are read directly into the
    /// GladiatorInfo objects already in m_ArenaTeam[j], in list order. Each team list must
    /// therefore hold at least the count the server sends.
    /// </summary>
    void HandleArenaScore(NetPacket pack)
    {
        byte idx;//帮会局部索引 0-1
        pack.Read(out idx);
        uint gangScore;//帮会积分
        pack.Read(out gangScore);
        for (uint j = 0; j < 2; ++j)
        {
            uint arenaMemslot = 0; //帮会战场实例内玩家数量
            pack.Read(out arenaMemslot);
            for (uint i = 0; i != arenaMemslot; ++i)
            {
                GladiatorInfo info = (GladiatorInfo)Hero.MyHero.m_Arena.m_ArenaTeam[j][(int)i];
                pack.Read(out info.curKillNum);
                pack.Read(out info.curBeKilledNum);
                pack.Read(out info.score);
            }

        }
        // The gang score goes to the slot chosen by the index. For example, index 1 with score 250
        // sets m_ArenaScore[1] to 250.
        MyHero.m_Arena.m_ArenaScore[idx] = gangScore;
        MPEventManager.Instance.AddNewEvent(MPETypes.PVP_GANG_SCORE);
    }
    
    void HandleArenaConfirmResp(NetPacket pack)
    {
        uint errorCode;
        pack.Read(out errorCode);
        // Only code 1904 is reported here; every other code, including success, is ignored.
        switch (errorCode)
        {
            case 1904:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000205u), true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 攻城掠地
    /// </summary>
    /// <param name="pack"></param>
    void HandleBattleCountryInfoResp(NetPacket pack)
    {
        // The cache is rebuilt from scratch on each reply. Entries whose gang id is SIDUID_NULL
        // carry no further fields and are not added.
        ServerDataCache.Instance.grabCityDatas.Clear();

        byte gangCount = 0;
        pack.Read(out gangCount);
        pack.Read(out ServerDataCache.Instance.hasMaster);
        for (int i = 0; i < gangCount; i++)
        {
            GrabCityData data = new GrabCityData();
            pack.Read(out data.gangId);
            if (data.gangId != SIDUID.SIDUID_NULL)
            {
                pack.Read(out data.gangName);
                pack.Read(out data.fight);

                bool isMaster = false;
                pack.Read(out isMaster);

                // The master's appearance data follows the isMaster flag in the same packet, and
                // SetNetPacket reads it in place. After that the mount is overwritten with a fixed
                // id.
                if (ServerDataCache.Instance.hasMaster && isMaster)
                {
                    data.isAttact = true;
                    ServerDataCache.Instance.masterRoleModel.SetNetPacket(pack);
                    ServerDataCache.Instance.masterRoleModel.mountId = 1800221;
                }

                ServerDataCache.Instance.grabCityDatas.Add(data);
            }
            
        }

        MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_COUNTRY_LIST);
    }

    /// <summary>
    /// Each listed code maps to one bubble; unlisted codes show nothing.
    /// </summary>
    public void HandleBattleCountryError(uint respCode)
    {
        switch (respCode)
        {
            case 0:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000890), true);
                break;
            case 2302:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000891), true);
                break;
            case 2301:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000158), true);
                break;
            case 2303:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000892), true);
                break;
            case (uint)GangError.GANG_NOT_AUTHORITY:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000887), true);
                break;
            case 2307:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000893), true);
                break;
            case 2304:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000894), true);
                break;
            case 2305:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000889), true);
                break;
            default:
                break;
        }
    }

    void HandleBattleCountryApplyResp(NetPacket pack)
    {
        uint respCode;
        pack.Read(out respCode);

        HandleBattleCountryError(respCode);
    }

    /// <summary>
    /// A removal carries only the gang id, while an addition carries id, gang name, master name and
    /// level. Both paths raise BATTLE_COUNTRY_LIST.
    /// </summary>
    void HandleBattleCountryUpdateList(NetPacket pack)
    {
        bool isAdd;
        pack.Read(out isAdd);

        if (!isAdd)
        {
            uint gangId;
            pack.Read(out gangId);
            ServerDataCache.Instance._countryBattleInfo.RemoveGangId(gangId);
            MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_COUNTRY_LIST);
        }
        else
        {
            CountryBattleApplyData data = new CountryBattleApplyData();
            pack.Read(out data.gangId);
            pack.Read(out data.gangName);
            pack.Read(out data.masterName);
            pack.Read(out data.gangLevel);

            ServerDataCache.Instance._countryBattleInfo.m_applyList.Add(data);
            MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_COUNTRY_LIST);
        }
    }

    /// <summary>
    /// Sends the siege apply request, which has no body.
    /// </summary>
    public void SendApplyBattleCountry()
    {
        NetPacket packet = NetPacket.CreateNetPacket(2052, 0);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>
    /// Sends the siege info request, which has no body; HandleBattleCountryInfoResp rebuilds the
    /// cache from the reply.
    /// </summary>
    public void SendBattleCountryInfo()
    {
        NetPacket packet = NetPacket.CreateNetPacket(2050, 0);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>
    /// Sends a bodyless request for the famed siege master's info.
    /// </summary>
    public void SendFameBattleCountryInfo()
    {
        NetPacket packet = NetPacket.CreateNetPacket(2077, 0);
        m_GameSession.SendPacket(packet);
    }

    void HandleFameBattleCountryInfo(NetPacket pack)
    {
        bool hasMaster = false;
        pack.Read(out hasMaster);

        // With a master, the gang name is read first and then the model's data from the same
        // packet. Without one, the name becomes null and the model guid becomes ObjGUID_NULL.
        if (hasMaster)
        {
            pack.Read(out ServerDataCache.Instance.grabCityFameGangName);
            ServerDataCache.Instance.grabCityFameMasterModel.SetNetPacket(pack);
            ServerDataCache.Instance.grabCityFameMasterModel.mountId = 1800221;
        }
        else
        {
            ServerDataCache.Instance.grabCityFameGangName = null;
            ServerDataCache.Instance.grabCityFameMasterModel.guid = ObjGUID.ObjGUID_NULL;
        }

        MPEventManager.Instance.AddNewEvent(MPETypes.FAME_BATTLE_COUNTRY_INFO);
    }

    /// <summary>
    /// Converts milliseconds to seconds onto the hero, so 3000 becomes 3.0.
    /// </summary>
    void HandleSnapCountDown(NetPacket pack)
    {
        uint time = 0;
        pack.Read(out time);
        Debug.Log("HandleSnapCountDown : " + time);
        MyHero.m_battleSnapCountDown = (float)time / 1000;
       
    }

    /// <summary>
    /// The getter is true only while the flag is set and the hero is in instance SID 1 on a map of
    /// subtype 43. The setter raises BATTLE_MASTER only on a change from true to false.
    /// </summary>
    public bool IsStartCountry
    {
        get
        {
            if (m_StartCountry)
            {
                return Hero.MyHero.InstanceID.SID == 1 && Hero.MyHero.MyMapInfo.subType == 43;
            }
            else
            {
                return false;
            }
        }
        set
        {
            if (m_StartCountry && value == false)
            {
                MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_MASTER);
            }
            
            m_StartCountry = value;
        }
    }

    /// <summary>
    /// Sets the field directly rather than through IsStartCountry, then raises BATTLE_MASTER
    /// itself. The layout is master gang, a one-byte gang count, then that many uint gang ids.
    /// </summary>
    void HandleBattleStartInfo(NetPacket pack)
    {
        m_StartCountry = true;
        m_battleGangs.Clear();

        pack.Read(out m_battleMasterGang);

        byte gangCount = 0;
        pack.Read(out gangCount);

        for (byte i = 0; i < gangCount; i++)
        {
            uint gangId = 0;
            pack.Read(out gangId);
            m_battleGangs.Add(gangId);
        }

        MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_MASTER);
    }

    /// <summary>
    /// 攻城掠地结束
    /// </summary>
    /// <param name="pack"></param>
    void HandleBattleCountryEnd(NetPacket pack)
    {
        // Goes through the setter, so BATTLE_MASTER fires only if a siege was marked running.
        IsStartCountry = false;
    }

    /// <summary>
    /// The guid is read before the flag. For another player, the flag is applied only if a
    /// PlayerController for that guid exists. BATTLE_MASTER is raised either way.
    /// </summary>
    void HandleCountryMaster(NetPacket pack)
    {
        bool isCountryMaster;
        ObjGUID playerGuid;
        pack.Read(out playerGuid);
        pack.Read(out isCountryMaster);

        if (Hero.MyHero.Guid == playerGuid)
        {
            Hero.MyHero.m_isCountryGang = isCountryMaster;
        }
        else
        {
            PlayerController playerController = AppGame.Instance.GetGameObjectComponent<PlayerController>(playerGuid);
            if (playerController != null)
            {
                Player player = playerController.GetLocatable<Player>();
                player.m_isCountryGang = isCountryMaster;
            }
        }

        MPEventManager.Instance.AddNewEvent(MPETypes.BATTLE_MASTER);
    }

    public void SendGetBattleCountryMount()
    {
        NetPacket packet = NetPacket.CreateNetPacket(2058, 0);
        // The request body is only the hero's guid.
        packet.Write(Hero.MyHero.Guid);
        m_GameSession.SendPacket(packet);
    }

    void HandleCountryMountResp(NetPacket pack)
    {
        uint respCode;
        pack.Read(out respCode);
        // Zero shows the success text, and any nonzero code shows the single failure text.
        if (respCode == 0u)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000927u), true);
        }
        else
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000928u), true);
        }        
    }

    public void SendGetCountryAllStatue()
    {
        // Sends a bodyless request for all statues; the reply opens CountryWorshipView.
        NetPacket packet = NetPacket.CreateNetPacket(2061, 0);
        m_GameSession.SendPacket(packet);
    }

    void HandleCountryAllStatueResp(NetPacket pack)
    {
        // The list is reset to three null slots, so the view can index statues by position even
        // when fewer arrive.
        ServerDataCache.Instance._StatuePackList.Clear();
        for (int i = 0; i < 3; i++)
        {
            ServerDataCache.Instance._StatuePackList.Add(null);
        }

        byte statueNum = 0;
        pack.Read(out statueNum);
        for (byte i = 0; i < statueNum; i++)
        {
            StatuePack statue = new StatuePack();
            pack.Read(out statue.playerId);
            pack.Read(out statue.face);
            pack.Read(out statue.faceColor);
            pack.Read(out statue.hair);
            pack.Read(out statue.hairColor);
            pack.Read(out statue.body);
            pack.Read(out statue.bodyColor);
            pack.Read(out statue.headwear);
            pack.Read(out statue.headwearColor);
            pack.Read(out statue.weapon);
            pack.Read(out statue.weaponEffectId);
            pack.Read(out statue.weaponEffectLevel);
            pack.Read(out statue.activationEffect);
            pack.Read(out statue.name);
            pack.Read(out statue.subTitle);
            pack.Read(out statue.playerClass);

            // Statues past the third are still read, which keeps the packet position right, but
            // they are not stored.
            int slot = i;
            if (slot < ServerDataCache.Instance._StatuePackList.Count)
            {
                ServerDataCache.Instance._StatuePackList[slot] = statue;
            }
        }

        // The worship view is opened after the slots are filled, on every reply.
        UIMainLayer.Instance.PushForm("CountryWorshipView");
    }

    /// <summary>
    /// The request body is only the target player id.
    /// </summary>
    public void SendCountryWorshop(uint playerId)
    {
        NetPacket packet = NetPacket.CreateNetPacket(2063, 0);
        packet.Write(playerId);
        m_GameSession.SendPacket(packet);
    }

    void HandleCountryWorshipResp(NetPacket pack)
    {
        uint respCode;
        pack.Read(out respCode);
        // Code 2306 shows a bubble. Code 0 reads the worship amount and shows "+", the amount and
        // the bound-silver name, so 50 yields "+", "50" and that currency name passed to
        // FormatStr. Other codes show nothing.
        if (respCode == 2306u)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000929), true);
        }
        else if (respCode == 0u)
        {
            uint worshipNum = 0;
            pack.Read(out worshipNum);
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.FormatStr("+", worshipNum.ToString(), DataManager.GetCurrencyTypeName(CurrencyType.eBindSilver)), true);
        }
    }
}
