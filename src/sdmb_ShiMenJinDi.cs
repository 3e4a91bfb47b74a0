/*
 * Main panel for this challenge mode. It shows the next layer's details and rewards, the wipe-out
 * state and the challenge cooldown, and sends challenge, wipe-out and reward requests. OnOpen asks
 * the server for fresh info, and the SMJD_INFO_UPDATE event calls Dirty(true). OnReset reads three
 * GlobalVar settings and rebuilds the layout through PrepareData. Update runs every frame to show
 * the remaining wipe-out and cooldown time, and re-queries the server once the wipe-out time has
 * passed. All state comes from Hero.MyHero.m_ShiMenJinDiInfo and the game server time, which the
 * arithmetic treats as seconds.
 */
using System;
using System.Collections.Generic;
using ZalleVik;
using MPEventId = System.UInt32;

public class sdmb_ShiMenJinDi : AnimationForm
{
    public UIItemGrid m_grid_Reward;
    public UILabel m_lbl_time;
    public UILabel m_lbl_type;
    public UILabel m_lbl_levellimit;
    public UILabel m_lbl_enterTimes;
    public UILabel m_WipeOut;

    public UILabel m_lbl_recommandFight;
    public UILabel m_PastRecord;
    public UILabel m_CurFloor;

    public UIButton WipeOutBtn;
    public UIButton GetRewardBtn;
    public UIButton ChallengeBtn;
    public UILabel  ChallengeFailedTips;
    public UILabel  WipeOutTimeLabel;

    private uint m_RewardItemBoxID;
    /// <summary>
    /// Map data for the layer shown, set in PrepareData. It becomes null when the layer or its map
    /// has no template, and both click handlers then show the level-limit prompt.
    /// </summary>
    Struct_Duplicate ShowInfo =null;
    /// <summary>
    /// These three fields hold the seconds per wiped-out layer, the cooldown seconds after a failed
    /// challenge and the highest layer a wipe-out may reach. All three are loaded in OnReset.
    /// </summary>
    private uint mWipeoutTime;
    private uint mCoolingTime;
    private uint WipeoutMaxLevel;

    #region
    public sdmb_ShiMenJinDi()
    {

    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_SHIMENJINDI_VIEW;
    }

    protected override void Update()
    {
        base.Update();
        if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTING)
        {
            // Total wipe-out duration is the number of layers times the seconds per layer. For
            // example, begin 10, end 40 and 60 s each give 1800 s.
            uint lastTime = (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutEndLevel - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutBeginLevel) * mWipeoutTime;
            if (Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutTime < lastTime)
            {
                // Subtracting the elapsed time gives the remaining seconds. With 500 s elapsed,
                // 1300 s remain and 1300 / 60 + 1 = 22, so the floor shown is ChallengeLevel minus
                // 22, shown as 0 if that would go below zero.
                lastTime -= Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutTime;
                WipeOutTimeLabel.text = DataManager.GetStringLangById(17030) + Time2String(lastTime);
                uint CurWipeOutLevel = lastTime / mWipeoutTime + 1;
                m_CurFloor.text = (Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel < CurWipeOutLevel ? "0" : (Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel - CurWipeOutLevel).ToString());
            }
            else
            {
                // Once the full duration has passed, the server is asked for the new state instead
                // of showing a countdown.
                Hero.MyHero.GameServerSession.m_TeamHandler.SendQueryShiMenJinDiInfo();
            }
        }

        if (PlayerIsCooling())
        {
            ChallengeFailedTips.gameObject.SetActive(true);
            // Remaining cooldown is mCoolingTime minus the seconds since ChallengeFailTime.
            // PlayerIsCooling has just confirmed that fewer seconds than mCoolingTime have passed.
            ChallengeFailedTips.text = DataManager.GetStringLangById(17030) + Time2String(mCoolingTime - (Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.ChallengeFailTime));
            // While cooling down, the challenge button is shown disabled with a different label.
            UnityHelper.ShowOrHideBtn(ChallengeBtn, false, DataManager.GetStringLangById(17016), string.Empty, 22);
        }
        else
        {
            ChallengeFailedTips.gameObject.SetActive(false);
            ChallengeBtn.gameObject.SetActive(true);
            UnityHelper.ShowOrHideBtn(ChallengeBtn, true, DataManager.GetStringLangById(17013), string.Empty, 22);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Hero.MyHero.GameServerSession.m_TeamHandler.SendQueryShiMenJinDiInfo();
    }

    protected override void OnReset()
    {
        base.OnReset();
        // The template entries are indexed directly, so a missing key throws here.
        mWipeoutTime = (uint)GlobalVar.mTemplateList[16u].value;
        mCoolingTime = (uint)GlobalVar.mTemplateList[17u].value;
        WipeoutMaxLevel = (uint)GlobalVar.mTemplateList[18u].value;
        PrepareData();
    }

    void PrepareData()
    {
        // Each of the four wipe-out states decides which of the wipe-out and reward buttons
        // appear, whether they are enabled, and whether the countdown label is visible.
        if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTNOTSTART)
        {
            GetRewardBtn.gameObject.SetActive(false);
            WipeOutBtn.gameObject.SetActive(true);
            WipeOutTimeLabel.gameObject.SetActive(false);


            // Wipe-out is offered only once the best record reaches 10, because GetWipeOutLevel
            // rounds the record down to a multiple of 10.
            if (Hero.MyHero.m_ShiMenJinDiInfo.PastRecord < 10)
            {
                WipeOutBtn.gameObject.SetActive(false);
            }
            else
            {
                UnityHelper.ShowOrHideBtn(WipeOutBtn,
                    true,
                    StringBuilderManager.Format(DataManager.GetStringLangById(17012), GetWipeOutLevel()),
                    string.Empty, 22);
            }
        }
        else if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTING)
        {
            GetRewardBtn.gameObject.SetActive(false);
            WipeOutBtn.gameObject.SetActive(true);
            UnityHelper.ShowOrHideBtn(WipeOutBtn,
                false,
                DataManager.GetStringLangById(17018),
                string.Empty, 22);
            WipeOutTimeLabel.gameObject.SetActive(true);
        }
        else if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTDONE_NOT_GETREWARD)
        {
            GetRewardBtn.gameObject.SetActive(true);
            UnityHelper.ShowOrHideBtn(GetRewardBtn,
                true,
                DataManager.GetStringLangById(400004590),
                string.Empty, 22);
            WipeOutBtn.gameObject.SetActive(false);
            WipeOutTimeLabel.gameObject.SetActive(false);
        }
        else if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTDONE_GETREWARD)
        {
            GetRewardBtn.gameObject.SetActive(true);
            UnityHelper.ShowOrHideBtn(GetRewardBtn,
                false,
                DataManager.GetStringLangById(20003),
                string.Empty, 22);
            WipeOutBtn.gameObject.SetActive(false);
            WipeOutTimeLabel.gameObject.SetActive(false);
        }


        Struct_SMJDInfo mData = null;
        // The layer shown is the next one to challenge, except at level 100, where the top layer
        // itself is shown.
        uint CurLayer = Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel == 100 ? 100 : Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel + 1;
        if (!Struct_SMJDInfo.mTemplateList.TryGetValue(CurLayer,
            out mData))
        {
            // If a template is missing, the labels and reward grid keep their earlier contents.
            return;
        }

        if (!Struct_Duplicate.mTemplateList.TryGetValue(mData.MapID,
            out ShowInfo))
        {
            return;
        }

        m_lbl_time.text = ShowInfo.time;
        m_lbl_levellimit.text = ShowInfo.levellimit.ToString();
        m_CurFloor.text = Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel.ToString();
        m_PastRecord.text = Hero.MyHero.m_ShiMenJinDiInfo.PastRecord.ToString();


        m_lbl_recommandFight.text = mData.AdviseFightValue.ToString();
        // Types 0 and 1 each have their own label. Larger values are formatted into the text, and
        // OnClickChallenge treats them as the required number of online team members.
        if (ShowInfo.type == 0)
            m_lbl_type.text = DataManager.GetStringLangById(400001049);
        else if (ShowInfo.type == 1)
            m_lbl_type.text = DataManager.GetStringLangById(400001050);
        else
            m_lbl_type.text = StringBuilderManager.Format(DataManager.GetStringLangById(400001051), ShowInfo.type);


        m_grid_Reward.DataProvider = DataManager.GetDuplicateReward(mData.MapID);
    }

    public void CheckWipeOutReward()
    {
        // The reward request is sent only while a finished wipe-out's reward is still unclaimed.
        if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTDONE_NOT_GETREWARD)
        {
            Hero.MyHero.GameServerSession.m_TeamHandler.SendGetSMJDWipeOutReward();
        }
    }

    public string Time2String(uint TotalTime)
    {
        // Picks one of three localized templates by the largest unit present. 3725 gives 1, 2 and
        // 5 for hours, minutes and seconds, 125 gives 2 and 5, and 45 gives just 45.
        if (TotalTime / 3600 > 0)
        {
            return StringBuilderManager.Format(DataManager.GetStringLangById(30000206), TotalTime / 3600, TotalTime % 3600 / 60, TotalTime % 60);
        }
        else if (TotalTime / 60 > 0)
        {
            return StringBuilderManager.Format(DataManager.GetStringLangById(30000207), TotalTime / 60, TotalTime % 60);
        }
        return StringBuilderManager.Format(DataManager.GetStringLangById(30000208), TotalTime);


    }

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        base.OnMPEventHandler(args);
        if (args.Type == MPETypes.SMJD_INFO_UPDATE)
        {
            Dirty(true);
        }
    }
    #endregion

    public uint GetWipeOutLevel()
    {
        // Rounds the best record down to a multiple of 10 and caps it at WipeoutMaxLevel. A record
        // of 47 gives 40, or 30 if the cap is 30.
        if ((Hero.MyHero.m_ShiMenJinDiInfo.PastRecord / 10) * 10 > WipeoutMaxLevel)
        {
            return WipeoutMaxLevel;
        }
        return (Hero.MyHero.m_ShiMenJinDiInfo.PastRecord / 10) * 10;
    }

    public bool PlayerIsWipeOut()
    {
        bool wipeOut = false;
        // Uses the same duration check as Update: true while fewer seconds have passed since
        // WipeOutTime than the wiped-out layers times mWipeoutTime.
        uint lastTime = (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutEndLevel - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutBeginLevel) * mWipeoutTime;
        if(Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutTime < lastTime)
        {
            wipeOut = true;
        }
        return wipeOut;
    }

    public bool PlayerIsCooling()
    {
        // True while fewer than mCoolingTime seconds have passed since the last failed challenge.
        if(Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.ChallengeFailTime < mCoolingTime)
        {
            return true;
        }
        return false;
    }

    #region 按钮

    private void OnClickClose()
    {
        this.SafeClose();
    }

    public void OnClickWipeOut()
    {
        // Wipe-out needs the layer data, and the hero's level must meet that layer's level limit.
        if (ShowInfo == null || Hero.MyHero.GetLevel() < ShowInfo.levellimit)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17021), true);
            return;
        }
        // The wipe-out target must be above the current challenge level, or there would be no
        // layers to pass.
        if(GetWipeOutLevel() <= Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17026), true);
            return;
        }

        // VIP players start the wipe-out at once. Others must first accept a box stating the total
        // time; for example, target 40 from level 25 at 60 s per layer needs 900 s.
        if (Hero.MyHero.m_VipManager.m_vipLevel > 0)
        {
            Hero.MyHero.GameServerSession.m_TeamHandler.SendWipeOutShiMenJinDi(GetWipeOutLevel());
        }
        else
        {
            uint NeedTime = (GetWipeOutLevel() - Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel)*mWipeoutTime;
            MessageManager.Instance.PopMsgBox(StringBuilderManager.Format(DataManager.GetStringLangById(17031), Time2String(NeedTime)),
                                              DataManager.GetCommandName(CommandName.eOK),
                                              new Response(WipeOut),
                                              DataManager.GetCommandName(CommandName.eCancel),
                                              null);
        }
    }

    /// <summary>
    /// Confirmation callback for non-VIP players. It recomputes the target level at the moment the
    /// button is pressed.
    /// </summary>
    void WipeOut(MessageBox messageBox)
    {
        Hero.MyHero.GameServerSession.m_TeamHandler.SendWipeOutShiMenJinDi(GetWipeOutLevel());
    }

    /// <summary>
    /// Hands team leadership to an empty ObjGUID, stops following the leader, then runs the
    /// challenge checks again.
    /// </summary>
    void TempLevelTeamAndChangeLeader(MessageBox messgaeBox)
    {

        if (Hero.MyHero.m_Team != null)
            Hero.MyHero.m_Team.ChangeLeader(new ObjGUID());

        if (Hero.MyHero.Controller != null)
            Hero.MyHero.Controller.EndFollowLeader();

        OnClickChallenge();
    }

    /// <summary>
    /// Same steps as the handler above: clears the leader, stops following and reruns
    /// OnClickChallenge.
    /// </summary>
    void TempLevelTeam(MessageBox messgaeBox)
    {
        if (Hero.MyHero.m_Team != null)
            Hero.MyHero.m_Team.ChangeLeader(new ObjGUID());

        if (Hero.MyHero.Controller != null)
            Hero.MyHero.Controller.EndFollowLeader();

        OnClickChallenge();
    }

    public void OnClickChallenge()
    {
        // For type 1, a team leader with online members or a player not following anyone goes on
        // to the checks below. A player following a leader is first asked to break off.
        if (ShowInfo != null && ShowInfo.type == 1)
        {
            bool haveTeamLeader = (Hero.MyHero.m_Team != null && Hero.MyHero.m_Team.IsTeamLeader() && Hero.MyHero.m_Team.GetTeamOnlineMemCount() > 0);
            if (haveTeamLeader)
            {
                //do nothing
            }
            else if (Hero.MyHero.IsFollowLeader)//跟随队友解除关系
            {
                MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(16037),
                        DataManager.GetCommandName(CommandName.eOK),
                        new Response(TempLevelTeam),
                        DataManager.GetCommandName(CommandName.eCancel),
                        null);
                return;
            }
        }
        else if (ShowInfo != null && ShowInfo.type > 1)
        {
            // For larger types the hero must be in a team with at least that many online members,
            // so type 3 needs three.
            if (Hero.MyHero.m_Team == null)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17037), true);
                return;
            }

            if (Hero.MyHero.m_Team.GetTeamOnlineMemCount() < ShowInfo.type)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBox
                    (StringBuilderManager.Format(DataManager.GetStringLangById(400001051), ShowInfo.type), true);
                return;
            }
        }


        // Non-VIP players cannot challenge while a wipe-out is still running.
        if (Hero.MyHero.m_VipManager.m_vipLevel == 0)
        {
            uint lastTime = (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutEndLevel - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutBeginLevel) * mWipeoutTime;
            if (Hero.MyHero.GameServerTime - Hero.MyHero.m_ShiMenJinDiInfo.WipeOutTime < lastTime)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17020), true);
                return;
            }
        }

        // The remaining checks run in order: layer data and level limit, then an unclaimed
        // wipe-out reward, then the top level 100. Only after all pass is the next layer,
        // ChallengeLevel + 1, requested from the server.
        if (ShowInfo == null || Hero.MyHero.GetLevel() < ShowInfo.levellimit)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17021), true);
            return;
        }
        if (Hero.MyHero.m_ShiMenJinDiInfo.WipeOutState == (uint)SMJD_WIPESTATE.WIPEOUTDONE_NOT_GETREWARD)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17047),true);
            return;
        }

        if (Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel == 100)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(17015), true);
            return;
        }

        Hero.MyHero.GameServerSession.m_TeamHandler
            .SendChallengeShiMenJinDi(Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel+1);
    }
    #endregion
}
