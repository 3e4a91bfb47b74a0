/*
 * Handles the client side of the guess-card mini-game protocol on a GameSession. The constructor
 * registers two receive handlers in the session's handler table, keyed by message id. The Send
 * methods each build a packet, write their int arguments in order and send it. Both handlers first
 * read an error code; a non-OK code goes to LittleGameErrorPrompt and parsing stops. On OK, the
 * open response fills the shared m_GuessGameInfo and raises an init event, and the result response
 * raises a result event carrying the level and ticket values.
 */
using System;
using System.Net.Sockets;
using UnityEngine;

// 玩法小游戏类

public class LittleGameHandler
{
	public LittleGameHandler(GameSession gameSession)
	{
        // The session must be stored before InitHandler runs, because InitHandler writes into that
        // session's handler table.
        m_GameSession = gameSession;
        MyHero = gameSession.MyHero;

        InitHandler();
    }

    public Hero MyHero{get; set;}

    public void InitHandler()
    {
        // Assigning by index replaces any handler already registered for the same message id.
        m_GameSession._handles[(ushort)GameTypes.SC_MSG_RANDOMGAME_REQUIRE] = HandleGetLittleGameRequire;
        m_GameSession._handles[(ushort)GameTypes.SC_MSG_GUESSCARD_RESULT] = HandleGuessGameResult;
    }

    // 错误码显示
    public void LittleGameErrorPrompt(uint errType)
    {
        // Only ERR_ACTIVITY_ON shows a bubble; any other non-OK code matches no case and is
        // dropped silently.
        switch(errType)
        {
            //服务器端操作成功
            case (uint)ErrorCodes.OK: break;
            //玩法已经开启
            case (uint)ErrorCodes.ERR_ACTIVITY_ON: 
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17028), true);
                break;
        }
    }

    //客户端点击人物请求，打开游戏请求
    public void SendLittleGameRequire(int type)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GameTypes.CS_MSG_RANDOMGAME_REQUIRE, 0);
        packet.InitMemory();

        // Fields are written in argument order, so the receiver reads them in that same order, for
        // example mainType then subType then selectCard in SendSlectGuessCard.
        packet.Write(type);

        m_GameSession.SendPacket(packet);
    }

    //客户端点击再来请求，游戏重来
    public void SendRestartGame(int type)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GameTypes.CS_MSG_RANDOMGAME_RESTART, 0);
        packet.InitMemory();

        packet.Write(type);

        m_GameSession.SendPacket(packet);
    }

    //客户端向服务器发送游戏子类型
    public void SendSlectGameSubType(int mainType, int subType)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GameTypes.CS_MSG_RANDOMGAME_SELECT_TYPE, 0);
        packet.InitMemory();

        packet.Write(mainType);
        packet.Write(subType);

        m_GameSession.SendPacket(packet);
    }

    public void SendSlectGuessCard(int mainType, int subType, int selectCard)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GameTypes.CS_MSG_SELECT_GUESS_CARD, 0);
        packet.InitMemory();

        packet.Write(mainType);
        packet.Write(subType);
        packet.Write(selectCard);

        m_GameSession.SendPacket(packet);
    }

    //请求开启游戏
	public void HandleGetLittleGameRequire(NetPacket recvPacket)
    {
        uint err;
        recvPacket.Read(out err);

        // Returning here leaves the rest of the packet unread.
        if (err != (uint)ErrorCodes.OK)
        {
            LittleGameErrorPrompt(err);
            return;
        }

        uint mainType;
        recvPacket.Read(out mainType);

        // 打开猜牌游戏
        if (mainType == (uint)GameTypes.LITTLEGAME_TYPE_GUESS)
        {
            // The info object is created and Reset only once, then reused, so later responses
            // overwrite its fields in place.
            if(m_GuessGameInfo == null)
            {
                m_GuessGameInfo = new GuessGameInfo();
                m_GuessGameInfo.Reset();
            }

            // The reads below consume the packet in sequence, so their order must not change; when
            // mainType is not the guess type, nothing after it is read.
            m_GuessGameInfo.nMainType = mainType;

            //服务器告知有上次未玩完的游戏
            recvPacket.Read(out m_GuessGameInfo.nHasLastPlay);

            //服务器通知游戏未失败，提示客户端离开猜牌界面是否要扣除免费次数
            recvPacket.Read(out m_GuessGameInfo.nPopConfirmBox);

            //时间猜牌的玩法类型
            recvPacket.Read(out m_GuessGameInfo.nLastPlayType);

            //上次未玩完的游戏已赢得次数
            recvPacket.Read(out m_GuessGameInfo.nLastPlayWinTimes);

            //上次未玩完的游戏已完成次数（资源找回相关）
            recvPacket.Read(out m_GuessGameInfo.nLastPlayCompleteTimes);

            // 上次结果
            recvPacket.Read(out m_GuessGameInfo.strLastPlayResult);

            // 今日可以玩的游戏次数
            recvPacket.Read(out m_GuessGameInfo.nTodayPlayTimes);

            // 今日已花费的总元宝数
            recvPacket.Read(out m_GuessGameInfo.nTodayTotalTimes);

            // The event carries no params, so listeners read the values from m_GuessGameInfo.
            MPEventArgs evenArg = new MPEventArgs();
            evenArg.Type = MPETypes.LITTLE_GAME_GUESS_INIT;
            MPEventManager.Instance.AddNewEvent(evenArg);
        }
	}

    //服务器端返回猜牌结果
    public void HandleGuessGameResult(NetPacket recvPacket)
    {
        uint err;

        recvPacket.Read(out err);
        if (err != (uint)ErrorCodes.OK)
        {
            LittleGameErrorPrompt(err);
            return;
        }

        uint mainType;
        // mainType and subCardType are read only to move past them; neither one reaches the event.
        recvPacket.Read(out mainType);

        uint subCardType;
        recvPacket.Read(out subCardType);

        uint subResultLevel;
        recvPacket.Read(out subResultLevel);

        // 赢得获得的元宝数
        uint winTicket;
        recvPacket.Read(out winTicket);

        MPEventArgs evenArg = new MPEventArgs();
        evenArg.Type = MPETypes.LITTLE_GAME_GUESS_RESULT;
        // Listeners find the level at Params index 0 and winTicket at index 1.
        evenArg.Params.Add(subResultLevel);
        evenArg.Params.Add(winTicket);

        MPEventManager.Instance.AddNewEvent(evenArg);
    }

    public GuessGameInfo m_GuessGameInfo;
	private GameSession m_GameSession;
}
