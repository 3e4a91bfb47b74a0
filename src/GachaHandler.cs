/*
 * Connects the gacha, lottery and lucky-turn screens to the game session. The constructor
 * registers receive callbacks in the session's handler table, keyed by packet id. Send methods
 * build request packets and pass them to the session. Lottery replies are parsed into the shared
 * public lists or into event arguments, then announced through MPEventManager; lucky-turn replies
 * go straight to LuckyTurnMgr. Each registered id is one above a request id sent here, such as 309
 * sent by SendLotteryRatio and 310 handled by HandleLotteryRatio. Lottery failure codes go through
 * HandleLotteryError, which shows a prompt.
 */
using System.Collections.Generic;
using ZalleVik;

public class GachaHandler
{
	private Hero m_hero;

	private GameSession m_GameSession;

	/// <summary>
	/// Rebuilt on every ratio reply with RatioSlotItemData entries; listeners of LOTTERY_RATIO_LIST
	/// read it here because that event carries no data.
	/// </summary>
	public List<UIItemData> m_ratioList = new List<UIItemData>();

	/// <summary>
	/// Holds LotteryWinLog entries, newest first. Sortlot casts every entry to LotteryWinLog, so no
	/// other UIItemData type should be added.
	/// </summary>
	public List<UIItemData> m_lotteryWinLog = new List<UIItemData>();

	public Hero MyHero
	{
		get
		{
			return m_hero;
		}
		set
		{
			m_hero = value;
		}
	}

	public GachaHandler(GameSession gameSession)
	{
		m_GameSession = gameSession;
		m_hero = gameSession.MyHero;
		// Registering in the constructor makes the handlers live as soon as the object exists.
		// Assigning by index replaces any earlier callback for the same id, so the last instance
		// constructed receives the replies.
		InitHandler();
	}

	public void InitHandler()
	{
		m_GameSession._handles[306] = HandleLotteryResult;
		m_GameSession._handles[308] = HandleLotteryDetail;
		m_GameSession._handles[312] = HandleLotteryLog;
		m_GameSession._handles[310] = this.HandleLotteryRatio;
		m_GameSession._handles[316] = this.HandleLotteryPoints;
		m_GameSession._handles[1851] = this.HandleLuckyTurnGetResult;
		m_GameSession._handles[1853] = this.HandleLuckyTurnGetInfo;
		m_GameSession._handles[1855] = this.HandleLuckyTurnGetLog;
	}

	public void SendLotteryRatio(uint type)
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(309);
		netPacket.Write(type);
		m_GameSession.SendPacket(netPacket);
	}

	public void HandleLotteryRatio(NetPacket recvPacket)
	{
		// Cleared first so that replies do not pile up. If the count is 0, the list stays empty
		// but the event is still raised.
		m_ratioList.Clear();
		recvPacket.Read(out uint itemCount);
		// The body is the count followed by that many pairs, each a uint item id and then a float
		// ratio.
		for (int i = 0; i < itemCount; i++)
		{
			recvPacket.Read(out uint itemId);
			recvPacket.Read(out float ratio);
			RatioSlotItemData ratioSlotItemData = new RatioSlotItemData();
			ratioSlotItemData.itemid = itemId;
			ratioSlotItemData.ratio = ratio;
			m_ratioList.Add(ratioSlotItemData);
		}
		MPEventManager.Instance.AddNewEvent(MPETypes.LOTTERY_RATIO_LIST);
	}

	public void SendPerformGacha(int type)
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(300);
		netPacket.InitMemory();
		// The int is cast to uint before writing, so a negative type wraps around: -1 goes out as
		// 4294967295.
		netPacket.Write((uint)type);
		m_GameSession.SendPacket(netPacket);
	}

	public void SendGetLotteryDetail()
	{
		NetPacket packet = NetPacket.CreateNetPacket(307);
		m_GameSession.SendPacket(packet);
	}

	public void SendGetLotteryLog()
	{
		NetPacket packet = NetPacket.CreateNetPacket(311);
		m_GameSession.SendPacket(packet);
	}

	public void SendGetLotteryWithdraw()
	{
		NetPacket packet = NetPacket.CreateNetPacket(313);
		m_GameSession.SendPacket(packet);
	}

	public void HandleLotteryWithdraw(NetPacket pack)
	{
		pack.Read(out int retCode);
	}

	public void SendDrawLottery(E_LOTTERY_TYPE type)
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(305);
		netPacket.InitMemory();
		netPacket.Write((uint)type);
		m_GameSession.SendPacket(netPacket);
	}

	public void SendMagicFigureData(List<ObjGUID> itemids, List<byte> datas)
	{
	}

	/// <summary>
	/// Maps a failure code to a prompt; codes not matched below show nothing. Two branches read one
	/// more field from the packet, so the caller must pass the packet with its read position just
	/// after the return code.
	/// </summary>
	private void HandleLotteryError(GachaError errCode, NetPacket recvPacket)
	{
		if (errCode == GachaError.GACHA_ERROR_CONFIG_ERROR)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(18031u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_NO_SPACE)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000375u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_LOTTER_BAG_NO_SPACE)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(100933u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_MONEY_NOT_ENOUGH)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(33005u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_JADE_NOT_ENOUGH)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(40000074u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_ITEM_NOT_ENOUGH)
		{
			// The extra field is the id of the missing item, and its name is put into the format
			// string.
			recvPacket.Read(out uint itemId);
			PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(18023u), DataManager.GetItemName(itemId)));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_PERSON_LIMIT)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100018u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_SERVER_LIMIT)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100018u));
			return;
		}
		if (errCode == GachaError.GACHA_ERROR_DISABLE)
		{
			recvPacket.Read(out int status);
			// Status 0 picks one prompt, 1 and 3 share a second, 2 uses a third, and any other
			// value shows nothing.
			switch (status)
			{
			case 0:
				PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100363u));
				break;
			case 1:
			case 3:
				PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100364u));
				break;
			case 2:
				PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100365u));
				break;
			}
		}
	}

	public void HandleLotteryResult(NetPacket recvPacket)
	{
		recvPacket.Read(out int retCode);
		MPEventArgs mPEventArgs = new MPEventArgs();
		mPEventArgs.Type = MPETypes.GACHA_RESULT;
		// The return code is always Params[0]. On success, the lottery type and the reward list
		// follow it.
		mPEventArgs.Params.Add(retCode);
		if (retCode == (int)GachaError.GACHA_ERROR_NONE)
		{
			List<uint> list = new List<uint>();
			recvPacket.Read(out int lotteryType);
			recvPacket.Read(out int createItem);
			// Rewards are stored as a flat list of pairs: two rewards give [power1, count1,
			// power2, count2].
			for (int i = 0; i < createItem; i++)
			{
				recvPacket.Read(out uint itempower);
				recvPacket.Read(out uint itemcount);
				list.Add(itempower);
				list.Add(itemcount);
			}
			mPEventArgs.Params.Add(lotteryType);
			mPEventArgs.Params.Add(list);
			// The template is looked up only when the type is below the template count. If that
			// template grants money (addmoney > 0), a bubble shows addmoneynum and the name of
			// that currency type.
			if (lotteryType < LotteryType.mTemplateList.Count)
			{
				LotteryType lotteryTemplate = LotteryType.mTemplateList[lotteryType];
				if (lotteryTemplate.addmoney > 0)
				{
					PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(20032u), lotteryTemplate.addmoneynum, DataManager.GetCurrencyTypeName((CurrencyType)lotteryTemplate.addmoney)));
				}
			}
		}
		else
		{
			HandleLotteryError((GachaError)retCode, recvPacket);
		}
		// The event is raised on both success and failure, so listeners must check Params[0]
		// before reading the rest.
		MPEventManager.Instance.AddNewEvent(mPEventArgs);
	}

	public void HandleLotteryDetail(NetPacket recvPacket)
	{
		// LConfigData parses the packet on Hero.MyHero itself. GACHA_UPDATE then tells listeners
		// to refresh, with no parameters.
		Hero.MyHero.LConfigData.PacketTo(recvPacket);
		MPEventArgs mPEventArgs = new MPEventArgs();
		mPEventArgs.Type = MPETypes.GACHA_UPDATE;
		MPEventManager.Instance.AddNewEvent(mPEventArgs);
	}

	public void HandleLotteryLog(NetPacket recvPacket)
	{
		m_lotteryWinLog.Clear();
		recvPacket.Read(out uint itemCount);
		for (int i = 0; i < itemCount; i++)
		{
			LotteryWinLog lotteryWinLog = new LotteryWinLog();
			lotteryWinLog.Read(recvPacket);
			m_lotteryWinLog.Add(lotteryWinLog);
		}
		m_lotteryWinLog.Sort(Sortlot);
		MPEventManager.Instance.AddNewEvent(MPETypes.GACHA_LOG);
	}

	/// <summary>
	/// Orders by descending timeStamp, so stamps 5 and 9 sort as 9 then 5. Equal stamps return 0,
	/// and List.Sort does not keep their input order.
	/// </summary>
	private int Sortlot(UIItemData _log1, UIItemData _log2)
	{
		LotteryWinLog log1 = _log1 as LotteryWinLog;
		LotteryWinLog log2 = _log2 as LotteryWinLog;
		if (log1.timeStamp > log2.timeStamp)
		{
			return -1;
		}
		if (log1.timeStamp < log2.timeStamp)
		{
			return 1;
		}
		return 0;
	}

	public void SendLotteryPoints(int type)
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(315);
		netPacket.InitMemory();
		netPacket.Write(type);
		m_GameSession.SendPacket(netPacket);
	}

	public void HandleLotteryPoints(NetPacket recvPacket)
	{
		recvPacket.Read(out int retCode);
		// Points are announced only on success. On failure no GACHA_POINT event is raised; only
		// the prompt is shown.
		if (retCode == (int)GachaError.GACHA_ERROR_NONE)
		{
			recvPacket.Read(out int points);
			MPEventArgs mPEventArgs = new MPEventArgs();
			mPEventArgs.Type = MPETypes.GACHA_POINT;
			mPEventArgs.Params.Add(points);
			MPEventManager.Instance.AddNewEvent(mPEventArgs);
		}
		else
		{
			HandleLotteryError((GachaError)retCode, recvPacket);
		}
	}

	public void SendLuckyTurnDraw(uint nType)
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(1850);
		netPacket.InitMemory();
		netPacket.Write(nType);
		m_GameSession.SendPacket(netPacket);
	}

	public void HandleLuckyTurnGetResult(NetPacket recvPacket)
	{
		LuckyTurnMgr.mInstance.LoadResultFormPacket(recvPacket);
	}

	public void SendLuckyTurnGetInfo()
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(1852);
		netPacket.InitMemory();
		// Sends the manager's current nOpacTimes value; the reply goes to LoadInfoFromPacket on
		// the same manager.
		netPacket.Write(LuckyTurnMgr.mInstance.nOpacTimes);
		m_GameSession.SendPacket(netPacket);
	}

	public void HandleLuckyTurnGetInfo(NetPacket recvPacket)
	{
		LuckyTurnMgr.mInstance.LoadInfoFromPacket(recvPacket);
	}

	public void SendLuckyTurnGetLog()
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(1854);
		netPacket.InitMemory();
		// Sends the manager's nLogVersion with the log request; the log reply is parsed by
		// LoadLogFromPacket.
		netPacket.Write(LuckyTurnMgr.mInstance.nLogVersion);
		m_GameSession.SendPacket(netPacket);
	}

	public void HandleLuckyTurnGetLog(NetPacket recvPacket)
	{
		LuckyTurnMgr.mInstance.LoadLogFromPacket(recvPacket);
	}

	public void SendLuckyTurnReceiveLottery()
	{
		NetPacket netPacket = NetPacket.CreateNetPacket(1856);
		netPacket.InitMemory();
		m_GameSession.SendPacket(netPacket);
	}

	/// <summary>
	/// Takes the code as a bare uint rather than from a packet. Codes not listed show nothing, and
	/// the money case names gold as the missing currency.
	/// </summary>
	public void HandleLuckyTurnError(uint errCode)
	{
		switch (errCode)
		{
		case (uint)GachaError.GACHA_ERROR_CONFIG_ERROR:
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(18031u);
			break;
		case (uint)GachaError.GACHA_ERROR_MONEY_NOT_ENOUGH:
			PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(18023u), DataManager.GetCurrencyTypeName(CurrencyType.eGold)));
			break;
		case (uint)GachaError.GACHA_ERROR_LUCKY_TURN_CLOSE:
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(41009u);
			break;
		case (uint)GachaError.GACHA_ERROR_LUCKY_TURN_BAG_NO_SPACE:
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(100100u);
			break;
		}
	}
}
