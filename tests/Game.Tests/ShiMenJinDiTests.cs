/*
 * Tests the sect forbidden-ground forms against a connected server, using tables loaded in Start.
 * The server info packet drives the main form, which shows the floor, rewards, wipe-out timer,
 * challenge checks and cooldowns. There are also the challenge result view, the wipe-out reward
 * view, and the floor banner that freezes the map and counts down. Info sends the info packet and
 * runs one frame, so each assertion sees the form after it has handled the packet.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;
using static Packets;

public class ShiMenJinDiTests : Scene
{
    StandInServer mServer;

    /// <summary>
    /// The hero is level 50 with server time 10000. Floors 13 and 41 both use copy 5013, with
    /// advised fight values 900 and 950. Copy 5013 has a level limit of 40, type 3, and rewards of
    /// two of 801 and five of 802.
    /// </summary>
    Hero Start()
    {
        Make<AppStart>("AppStart");
        mServer = Connect();
        Hero hero = Hero.MyHero;
        hero.Level = 50;
        hero.GameServerTime = 10000;
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\t_nameId\n28010001\t0\n28010002\t0");
        Struct_SMJDInfo.mTemplateList = DataManager.LoadTable<Struct_SMJDInfo>("id\tMapID\tAdviseFightValue\n13\t5013\t900\n41\t5013\t950");
        Struct_Duplicate.mTemplateList = DataManager.LoadTable<Struct_Duplicate>(
            "id\ttime\tlevellimit\ttype\treward_item\treward_num\n5013\t10 min\t40\t3\t801,802\t2,5");
        return hero;
    }

    // Guid, floor, record, fail time, wipe-out time, wipe-outs today, wipe state, wipe from, wipe to.
    static void Info(uint floor, uint record, uint state = 0, uint wipeTime = 0, uint from = 0, uint to = 0, uint failTime = 0)
    {
        // The fields go in the order given in the comment above, with the wipe-outs-today field
        // fixed at 0.
        Recv("1235 u32:1 u32:" + floor + " u32:" + record + " u32:" + failTime + " u32:" + wipeTime + " u32:0 u32:" + state + " u32:" + from + " u32:" + to);
        Frames(1);
    }

    static T Open<T>(string view, FormParamter p = null) where T : Form
    {
        return (T)UIMainLayer.Instance.PushForm(view, p);
    }

    static string Label(UIButton button)
    {
        return button.GetComponentInChildren<UILabel>().text;
    }

    static void Said(string text)
    {
        Assert.Contains(text, Prompts());
    }

    static uint U32(NetPacket p)
    {
        uint value;
        p.Read(out value);
        return value;
    }

    [Fact]
    public void OpenAsksShowsTheFloorAndItsRewardsAndTheButtonsFollowTheWipeState()
    {
        Hero hero = Start();
        var server = mServer;
        sdmb_ShiMenJinDi form = Open<sdmb_ShiMenJinDi>("sdmb_ShiMenJinDi");
        // Opening the form sends exactly one info request.
        Assert.Single(Sent(server, 1230));
        // At floor 12 the form shows the next floor's row: 900 is floor 13's advised fight value,
        // and type 3 becomes the team text.
        Info(12, 47);
        Assert.Equal(new[] { "10 min", "40", "12", "47", "900", "A team of 3 online" },
            new[] { form.m_lbl_time.text, form.m_lbl_levellimit.text, form.m_CurFloor.text, form.m_PastRecord.text, form.m_lbl_recommandFight.text, form.m_lbl_type.text });
        RewardItem[] rewards = form.m_grid_Reward.DataProvider.Cast<RewardItem>().ToArray();
        Assert.Equal(new[] { 801u, 2u, 802u, 5u }, new[] { rewards[0].mItemId, rewards[0].mCount, rewards[1].mItemId, rewards[1].mCount });
        Assert.True(form.WipeOutBtn.isEnabled && !form.GetRewardBtn.gameObject.activeSelf);
        Assert.Equal("Wipe out to floor 40", Label(form.WipeOutBtn));

        // Wiping out floors 12 to 40 at 60 s each, 100 s gone: 1580 s left, 27 floors still to go.
        Info(40, 47, 1, 9900, 12, 40);
        Frames(1);
        Assert.False(form.WipeOutBtn.isEnabled);
        // The whole wipe-out takes 28 × 60 = 1680 s and 100 s have passed, which leaves 1580 s.
        // The current floor reads 13 because one full floor, 12 + 1, has passed.
        Assert.Equal("Time left: 26m 20s", form.WipeOutTimeLabel.text);
        Assert.Equal("13", form.m_CurFloor.text);
        // The timer ran out: the form asks again.
        hero.GameServerTime = 11580;
        Frames(1);
        Assert.True(Sent(server, 1230, 2).Count >= 2);

        // Done: the reward can be claimed once; claimed, the button is greyed.
        Info(40, 47, 2);
        Assert.True(form.GetRewardBtn.isEnabled && !form.WipeOutBtn.gameObject.activeSelf);
        UICamera.Click(form.GetRewardBtn.gameObject);
        Assert.Single(Sent(server, 1233));
        Info(40, 47, 3);
        Assert.False(form.GetRewardBtn.isEnabled);
        Assert.Equal("Claimed", Label(form.GetRewardBtn));
        server.Stop();
    }

    [Fact]
    public void WipeOutChecksLevelAndFloorGoesAtOnceForVipAndAsksOtherwise()
    {
        Hero hero = Start();
        var server = mServer;
        sdmb_ShiMenJinDi form = Open<sdmb_ShiMenJinDi>("sdmb_ShiMenJinDi");
        Info(12, 47);
        // Level 30 is below the copy's limit of 40. Floor 40 is refused next because the wipe-out
        // target does not lie past it.
        hero.Level = 30;
        form.OnClickWipeOut();
        Said("Your level is too low for this floor");
        hero.Level = 50;
        Info(40, 47);
        form.OnClickWipeOut();
        Said("The wipe-out must reach past your current floor");

        // 28 floors at 60 s: the box says how long; OK sends the target floor.
        Info(12, 47);
        UICamera.Click(form.WipeOutBtn.gameObject);
        MessageBox box = Object.FindObjectOfType<MessageBox>();
        Assert.Equal("The wipe-out takes 28m 0s. Start it?", box.lblContent.text);
        UICamera.Click(box.btnOK);
        // VIP level 2 skips the confirmation box, so two wipe-out requests, each carrying target
        // floor 40, are sent in total.
        hero.m_VipManager.m_vipLevel = 2;
        form.OnClickWipeOut();
        Assert.Equal(new[] { 40u, 40u }, Sent(server, 1231, 2).Select(U32).ToArray());
        // Time2String turns 3605 into 1h 0m 5s, 125 into 2m 5s, and 45 into 45s.
        Assert.Equal("3600s 1h 0m 5s 2m 5s 45s", "3600s " + form.Time2String(3605) + " " + form.Time2String(125) + " " + form.Time2String(45));
        server.Stop();
    }

    [Fact]
    public void ChallengeRunsItsChecksInOrderThenAsksForTheNextFloor()
    {
        Hero hero = Start();
        var server = mServer;
        sdmb_ShiMenJinDi form = Open<sdmb_ShiMenJinDi>("sdmb_ShiMenJinDi");
        // No floor template yet (floor 1): a prompt, not a crash.
        form.OnClickChallenge();
        Said("Your level is too low for this floor");
        Info(12, 47);
        form.OnClickChallenge();
        Said("Form a team first");
        Info(12, 47, 1, 9990, 12, 20);
        // Type 3 needed a team. Type 0 lets the check pass so the wipe-out state is what blocks,
        // followed by the unclaimed reward and then the top floor.
        Struct_Duplicate.mTemplateList[5013].type = 0;
        form.OnClickChallenge();
        Said("Wait until the wipe-out is over");
        Info(12, 47, 2);
        form.OnClickChallenge();
        Said("Claim the wipe-out reward first");
        Info(100, 100);
        form.OnClickChallenge();
        Said("You have reached the top floor");

        // A follower is asked to stop following; OK stops and challenges floor 41.
        Info(40, 47);
        Struct_Duplicate.mTemplateList[5013].type = 1;
        // A follower is asked to stop following. After OK the challenge request carries floor 40 +
        // 1 = 41.
        hero.IsFollowLeader = true;
        form.OnClickChallenge();
        UICamera.Click(Object.FindObjectOfType<MessageBox>().btnOK);
        Assert.False(hero.IsFollowLeader);
        Assert.Equal(41u, U32(Sent(server, 1232)[0]));

        // A lost fight cools the button down for 300 s.
        Info(40, 47, 0, 0, 0, 0, 9900);
        Frames(1);
        Assert.False(form.ChallengeBtn.isEnabled);
        Assert.Equal("Time left: 3m 20s", form.ChallengeFailedTips.text);
        server.Stop();
    }

    [Fact]
    public void ResultAndRewardViewsListTheRewardsAndContinueOrLeave()
    {
        Hero hero = Start();
        var server = mServer;
        Info(12, 47);
        // Won: 500 exp, 300 silver, gold (no item for it here), 2 of item 801.
        Recv("1236 bool:1 u32:500 u32:2 u32:1 u32:300 u32:3 u32:9 u32:1 u32:801 u32:2");
        sdmb_SMJDChallengeResult result = Object.FindObjectOfType<sdmb_SMJDChallengeResult>();
        RewardItem[] items = result.RewardGrid.DataProvider.Cast<RewardItem>().ToArray();
        Assert.Equal(new[] { 28010002u, 500u, 28010001u, 300u, 801u, 2u }, items.SelectMany(i => new[] { i.mItemId, i.mCount }).ToArray());
        Assert.Equal("success", result.SuccessOrFail.spriteName);
        Assert.True(result.ContinueBtn.gameObject.activeSelf && !hero.Controller.m_bAutoCombat);
        Assert.Equal("Leave for now", Label(result.LeaveBtn));
        // Continue closes the view, turns auto combat back on, and sends one continue request.
        UICamera.Click(result.ContinueBtn.gameObject);
        Assert.True(result.IsClosed() && hero.Controller.m_bAutoCombat);
        Assert.Single(Sent(server, 1234));

        // Lost: no rewards, no continue; leaving leaves the copy.
        Recv("1236 bool:0 u32:0 u32:0 u32:0");
        result = Object.FindObjectOfType<sdmb_SMJDChallengeResult>();
        Assert.Equal("fail", result.SuccessOrFail.spriteName);
        Assert.False(result.ContinueBtn.gameObject.activeSelf);
        Assert.Null(result.RewardGrid.DataProvider);
        UICamera.Click(result.LeaveBtn.gameObject);
        bool leave;
        Sent(server, 1310)[0].Read(out leave);
        Assert.True(leave);
        // The win sound and then the lose sound were played, one per result.
        Assert.Equal(new[] { "1013_ui_win", "1014_ui_lose" }, AppGame.Instance.m_PlayedAudio.ToArray());

        // The wipe-out reward: 100 exp and 4 of item 801, no intros.
        Recv("1237 u32:100 u32:0 u32:1 u32:801 u32:4");
        sdmb_SMJDGetRewardView reward = Object.FindObjectOfType<sdmb_SMJDGetRewardView>();
        items = reward.RewardGrid.DataProvider.Cast<RewardItem>().ToArray();
        Assert.Equal(new[] { 28010002u, 100u, 801u, 4u }, items.SelectMany(i => new[] { i.mItemId, i.mCount }).ToArray());
        Assert.DoesNotContain(items, i => i.mCanShowIntro);
        UICamera.Click(reward.ConfimBtn.gameObject);
        Assert.True(reward.IsClosed());
        server.Stop();
    }

    [Fact]
    public void FloorBannerFliesInCountsDownAndClosesItselfOrOnUnlock()
    {
        Hero hero = Start();
        // The banner shows floor 7, and the map freezes for 2 + 1 = 3 seconds.
        sdmb_SMJDLevelTips tips = Open<sdmb_SMJDLevelTips>("sdmb_SMJDLevelTips", new FormParamter(7, 2f, 1f));
        Assert.Equal("Floor 7", tips.LevelTip.text);
        Assert.Equal(3f, AppGame.Instance.m_MapFreezeTime);
        Frames(15);
        Assert.Equal(-400f, tips.LevelTip.transform.localPosition.x, 0);
        Assert.Equal("3", tips.Timer.spriteName);
        Frames(60);
        Assert.Equal(0f, tips.LevelTip.transform.localPosition.x);
        Assert.Equal("1", tips.Timer.spriteName);
        Frames(20);
        Assert.True(tips.IsClosed());

        // Without arguments: the next floor; the unlock ends it early.
        Info(12, 47);
        // With no arguments the banner shows the next floor, 12 + 1 = 13. The unlock event closes
        // it within three frames.
        tips = Open<sdmb_SMJDLevelTips>("sdmb_SMJDLevelTips", new FormParamter());
        Assert.Equal("Floor 13", tips.LevelTip.text);
        MPEventManager.Instance.AddNewEvent(MPETypes.PLAYER_SHIMENJIDI_UNLOCK_MOVE);
        Frames(3);
        Assert.True(tips.IsClosed());
    }
}
