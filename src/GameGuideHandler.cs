/////////////////////////////////
//引导处理 -- 
//
/////////////////////////////////   

using UnityEngine;
using System;


public class GameGuideHandler
{
    /// <summary>
    /// Session whose handler table receives the registrations below and which also sends gift
    /// requests.
    /// </summary>
    private GameSession m_GameSession;
    /// <summary>
    /// Handlers are registered during construction, so create one instance per session; each +=
    /// appends another delegate, and a second instance would make every packet run twice.
    /// </summary>
    public GameGuideHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        InitHandler();
    }
    public void InitHandler()
    {
        m_GameSession._handles[(int)ProtoID.GFX_MSG_GG_UPDATE_ALL] += new NetSession.HandleFunc(HandleGameGuideUpdateAll);
        m_GameSession._handles[(int)ProtoID.GFX_MSG_GG_UPDATE] += new NetSession.HandleFunc(HandGameGuideUpdate);
        m_GameSession._handles[(int)ProtoID.GFX_MSG_GG_GET_GIFT_RESP] += new NetSession.HandleFunc(HandGameGuideGetGiftResp);
    }
    /// <summary>
    /// The full guide state is parsed by Hero; the reward event then lets listeners refresh.
    /// </summary>
    public void HandleGameGuideUpdateAll(NetPacket recvPacket)
    {
        Hero.MyHero.LoadPlayerGameGuidePacket(recvPacket);
        MPEventManager.Instance.AddNewEvent(MPETypes.GAMEGUIDE_GET_REWARD);
    }
    /// <summary>
    /// Packet layout is type then id; only the TW type also carries a finish flag, a progress value
    /// and a time, which is read only to advance the packet. Other types keep the defaults of
    /// finished and progress 1.
    /// </summary>
    public void HandGameGuideUpdate(NetPacket recvPacket)
    {
        UInt32 ggtype;
        UInt32 gid;
        bool bfinish = true;
        UInt32 iprogress = 1;
        recvPacket.Read(out ggtype);
        recvPacket.Read(out gid);
        // Out-of-range types are dropped before they are used to index the per-type collections.
        if (ggtype < (UInt32)E_GAME_GUIDE_TYPE.TW || ggtype >= (UInt32)E_GAME_GUIDE_TYPE.NUM)
            return;
        if (ggtype == (UInt32)E_GAME_GUIDE_TYPE.TW)
        {
            recvPacket.Read(out bfinish);
            recvPacket.Read(out iprogress);
            UInt32 time;
            recvPacket.Read(out time);
        }
        // Ids already marked finished are left alone; otherwise the first entry with a matching id
        // is updated. The reward event is raised either way.
        if (!Hero.MyHero.m_gg_finish[ggtype].Contains(gid))
        {
            for (int i = 0; i < Hero.MyHero.m_gg_data[ggtype].Count; i++)
            {
                if (Hero.MyHero.m_gg_data[ggtype][i].id == gid)
                {
                    Hero.MyHero.m_gg_data[ggtype][i].isfinish = bfinish;
                    Hero.MyHero.m_gg_data[ggtype][i].iProgress = iprogress;
                    if (bfinish)
                        Hero.MyHero.m_gg_finish[ggtype].Add(gid);
                    break;
                }
            }
        }
            

        MPEventManager.Instance.AddNewEvent(MPETypes.GAMEGUIDE_GET_REWARD);
    }
    /// <summary>
    /// Both values are written as int; the server's reply is handled by HandGameGuideGetGiftResp.
    /// </summary>
    public void SendGetGameGuideGift(int ggtype, int id)
    {
        NetPacket np = NetPacket.CreateNetPacket((ushort)ProtoID.PKT_MSG_GG_GET_GIFT, 0);
        np.InitMemory();
        np.Write(ggtype);
        np.Write(id);
        m_GameSession.SendPacket(np);
    }
    /// <summary>
    /// Reply layout is type, id, then a success flag.
    /// </summary>
    public void HandGameGuideGetGiftResp(NetPacket recvPacket)
    {
        UInt32 ggtype;
        recvPacket.Read(out ggtype);
        UInt32 id;
        recvPacket.Read(out id);

        bool bSuccess;
        recvPacket.Read(out bSuccess);

        if(bSuccess)
        {
            Hero.MyHero.m_gg_giftGet[ggtype].Add(id);
            
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetCommomState(StateName.eReceiveSuccess), true);
            // Integer division groups ids in threes: id 1 gives level 2, id 7 gives 6/3+2 = 4, and
            // the form then loads growth data for level*5, here 20.
            int level = UnityEngine.Mathf.FloorToInt((id - 1) / 3) + 2;
            // The level-up grid is refreshed only while that form exists and is open.
            if (GameGuideLevelupTableForm.Instance != null && !GameGuideLevelupTableForm.Instance.IsClosed())
            {
                GameGuideLevelupTableForm.Instance.m_grid_levelup_item.DataProvider = DataManager.GetLevelUpGrowthDataByLevel(level * 5);
            }
        
            MPEventManager.Instance.AddNewEvent(MPETypes.GAMEGUIDE_GET_REWARD);

            //用于主角界面图标刷新
            ActivityMgr.Instance.UpdateLivenessAwardState(Hero.MyHero.mLiveness);
        }
        else
        {
            // On failure only the prompt is shown and no guide state changes.
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetCommomState(StateName.eReceiveFailed), true);
        }
    }
}
