/*
 * Tests dungeon and boss UI: the grade banner and its countdown, the gang league history view with
 * its request and reply packets, boss rows with level locks and respawn countdowns, and the angel,
 * attribute and promote cells. Grid builds a UIItemGrid from a prefab under UI/ and feeds it data,
 * and Slot reads one cell back. Each test sets hero level, server time, template tables, red-dot
 * nodes or packets before checking labels and visibility.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;
using static Packets;

public class DungeonCellsTests : Scene
{
    /// <summary>
    /// The named prefab is added under the grid as its template, and DataProvider is then set from
    /// the given items, whose cells Slot reads back by index.
    /// </summary>
    static UIItemGrid Grid(string cell, params UIItemData[] data)
    {
        GameObject prefab = Resources.Load<GameObject>("UI/" + cell);
        UIItemGrid grid = Make<UIItemGrid>("Grid", g => g.m_template = NGUITools.AddChild(g.gameObject, prefab));
        grid.DataProvider = new List<UIItemData>(data);
        return grid;
    }

    static T Slot<T>(UIItemGrid grid, int index) where T : UIItemSlot
    {
        return (T)grid.GetUIItemSlot(index);
    }

    [Fact]
    public void GradeBannerShowsGradeRewardAndCountdownThenResets()
    {
        Make<AppStart>("AppStart");
        GameObject buttons = MainView.Instance.transform.Find("Menu/gridBtns").gameObject;
        Hero.MyHero.MyMapInfo = new MapInfo { maptype = 2 };
        Hero.MyHero.GameServerTime = 5000;
        sngx_FbAppriaseChange banner = (sngx_FbAppriaseChange)UIMainLayer.Instance.PushForm("sngx_FbAppriaseChange");
        // Worked numbers: 90000 ms after server time 5000 gives a deadline of 5090, shown after 20
        // frames as 00:01:30 left.
        banner.OnSetValue(DuplicateHandler.ActInsRate.e_Act_Ins_Rate_SSS, 90000);
        Frames(20);
        Assert.Equal(new[] { "common_normal_sss", "Reward of grade SSS", "Time left: 00:01:30", "00:01:30 until grade A" },
            new[] { banner.appriaseSp.spriteName, banner.rewardlb.text, banner.time.text, banner.movetimelb.text });
        Assert.Equal(100, banner.appriaseSp.width);
        Assert.NotNull(banner.sfx.transform.Find("sfx_ui_tongyong_sss"));
        Assert.True(banner.appriaseObj.activeSelf && banner.sfx.activeSelf && !buttons.activeSelf);

        // The deadline passes: the countdown stops at zero.
        Hero.MyHero.GameServerTime = 5091;
        // 5091 is one second past 5090, and the later jump to 6000 checks that the text stays at
        // zero.
        Frames(1);
        Hero.MyHero.GameServerTime = 6000;
        Frames(1);
        Assert.Equal("Time left: 00:00:00", banner.time.text);
        // ResetPos shows the menu buttons again and hides both parts of the banner.
        banner.ResetPos();
        Assert.True(buttons.activeSelf && !banner.appriaseObj.activeSelf && !banner.MoveObj.activeSelf);

        // With the main view hidden the slide-in waits for it.
        MainView.Instance.gameObject.SetActive(false);
        banner.OnSetValue(DuplicateHandler.ActInsRate.e_Act_Ins_Rate_B, 1000);
        Assert.Equal(new[] { "common_normal_b", "Reward of grade B" }, new[] { banner.appriaseSp.spriteName, banner.moveLb.text });
        // Grade B uses a narrower sprite, 47 wide against 100 for SSS.
        Assert.Equal(47, banner.appriaseSp.width);
        Frames(20);
        Assert.False(banner.appriaseObj.activeSelf);
        MainView.Instance.gameObject.SetActive(true);
        // Called with the main view active again, playCoroutine shows the banner part that had
        // been held back.
        banner.playCoroutine();
        Assert.True(banner.appriaseObj.activeSelf);
    }

    [Fact]
    public void GangLeagueHistoryAsksOnOpenListsRoundsAndGangsAndAsksForAnotherRound()
    {
        Make<AppStart>("AppStart");
        var server = Connect();
        sdmb_GangLeagueHistoryRecordView view = (sdmb_GangLeagueHistoryRecordView)UIMainLayer.Instance.PushForm("sdmb_GangLeagueHistoryRecordView");
        int times;
        // Opening the view sends one 3000 packet asking for round 0.
        Sent(server, 3000)[0].Read(out times);
        Assert.Equal(0, times);
        // The first reply lists five rounds, shown newest first as 5 to 1 with the first row
        // selected, and two gangs.
        Recv("3001 u32:5 u32:5 u32:2 u32:1 str:Wolves u32:900 u32:2 str:Bears u32:700");
        Frames(1);
        Assert.Equal(new uint[] { 5, 4, 3, 2, 1 }, view.m_gridHistoryTimes.DataProvider.Cast<GangLeagueHistoryTimesData>().Select(d => d.nTimes));
        Assert.Equal(0, view.m_gridHistoryTimes.SelectItem.nIndex);
        Assert.Equal(new[] { "Wolves", "Bears" }, view.m_gridGangInfo.DataProvider.Cast<GangLeagueHistoryGangInfo>().Select(g => g.strGangName));

        // Round 3: the same rounds, other gangs; a sixth round rebuilds the list.
        view.SendGetHistoryInfo(3);
        // SendGetHistoryInfo(3) sends a second 3000 packet that carries 3.
        Sent(server, 3000, 2)[1].Read(out times);
        Assert.Equal(3, times);
        Recv("3001 u32:5 u32:3 u32:1 u32:1 str:Foxes u32:500");
        Frames(1);
        Assert.Equal(0, view.m_gridHistoryTimes.SelectItem.nIndex);
        Assert.Equal("Foxes", ((GangLeagueHistoryGangInfo)view.m_gridGangInfo.DataProvider.Single()).strGangName);
        // A reply with six rounds rebuilds the list; the test expects the selection at index 3,
        // where round 3 falls in a newest-first list of six.
        Recv("3001 u32:6 u32:3 u32:0");
        Frames(1);
        Assert.Equal(6, view.m_gridHistoryTimes.DataProvider.Count);
        Assert.Equal(3, view.m_gridHistoryTimes.SelectItem.nIndex);
        server.Stop();
    }

    [Fact]
    public void BossRowsShowLockedOutgrownCountdownAndRedDotOfTheirTab()
    {
        Make<AppStart>("AppStart");
        Hero hero = Hero.MyHero;
        hero.Level = 50;
        hero.GameServerTime = 1000;
        CreaturePrototype.mTemplateList = DataManager.LoadTable<CreaturePrototype>("id\tNameId\tLevel\n70\t100146\t60");
        // Worked numbers: the packet carries 1125 and server time is 1000, so after one frame the
        // waiting row counts down 125 s, shown as 00:02:05.
        Recv("138 u32:1 u32:1 u32:70 u32:1125");
        Make<sngx_BossTreasureTableForm>("Bosses", f => f.mOpenView = FUNC_FORM_ARG.PERSONAL_BOSS);
        RedDotManager.Instance.SetNode((uint)FUNC_FORM_ARG.PERSONAL_BOSS, true);
        // Against hero level 50, the range 55 to 90 locks the first row, 1 to 40 is outgrown by
        // the second, and 1 to 90 fits the third.
        List<BossTreasure> bosses = DataManager.LoadRows<BossTreasure>("creatureID\trequireLevelMin\trequireLevelMax\n70\t55\t90\n70\t1\t40\n70\t1\t90");
        UIItemGrid grid = Grid("sngx_BossCommonItemSlot", bosses.ToArray());
        sngx_BossCommonItemSlot locked = Slot<sngx_BossCommonItemSlot>(grid, 0), outgrown = Slot<sngx_BossCommonItemSlot>(grid, 1), waiting = Slot<sngx_BossCommonItemSlot>(grid, 2);
        Assert.Equal("Easy", locked.lblName.text);
        Assert.True(locked.gbLock.activeSelf && !locked.gbDead.activeSelf);
        // The locked row shows the realm text for level 60, the level in the creature's table row.
        Assert.Equal(DataManager.GetLevelRealmStringByLevel(60), locked.lblDesc.text);
        Assert.Equal("Your level is above this boss", outgrown.lblDesc.text);
        Frames(1);
        Assert.Equal("[FF2D2D]00:02:05", waiting.lblDesc.text);
        Assert.True(waiting.gbDead.activeSelf && !waiting.iconRed.gameObject.activeSelf);

        // The boss is back: the row leaves the countdown and the tab's red dot shows.
        hero.GameServerTime = 1200;
        // At 1200 the time from the packet has passed, so within 20 frames the waiting row drops
        // its countdown and shows its tab's red dot, while the locked row does not.
        Frames(20);
        Assert.Equal(DataManager.GetLevelRealmStringByLevel(60), waiting.lblDesc.text);
        Assert.True(!waiting.gbDead.activeSelf && waiting.iconRed.gameObject.activeSelf);
        Assert.False(locked.iconRed.gameObject.activeSelf);

        // Sub tabs: the text of their key and its red dot.
        RedDotManager.Instance.SetNode(100147, true);
        // Only node 100147 is set, so only the first tab shows a red dot.
        UIItemGrid tabs = Grid("sngx_BossCommonSubItemSlot", new sngx_BossCommonSubItemData { nSubType = 100147 }, new sngx_BossCommonSubItemData { nSubType = 100148 });
        sngx_BossCommonSubItemSlot tab = Slot<sngx_BossCommonSubItemSlot>(tabs, 0);
        Assert.Equal(new[] { "Normal", "Normal" }, new[] { tab.lblText.text, tab.selectLabel.text });
        Assert.True(tab.redPoint.gameObject.activeSelf && !Slot<sngx_BossCommonSubItemSlot>(tabs, 1).redPoint.gameObject.activeSelf);
    }

    [Fact]
    public void AngelCellsLockByLevelAndCheckTheSelectedOnesAndPromoteRowsShowTheirRedDot()
    {
        Make<AppStart>("AppStart");
        Hero.MyHero.Level = 50;
        // Hero level 50 meets map 897's minimum of 40 but not map 900's 80; map 5 has no row, so
        // its cell gets an empty name.
        MapInfo.mTemplateList = DataManager.LoadTable<MapInfo>("id\tmin_level\n897\t40\n900\t80");
        UIItemGrid grid = Grid("AngelFBSlot", new ActivityAngel { mapId = 897 }, new ActivityAngel { mapId = 900 }, new ActivityAngel { mapId = 5 });
        AngelFBSlot normal = Slot<AngelFBSlot>(grid, 0), master = Slot<AngelFBSlot>(grid, 1);
        Frames(1);
        Assert.Null(normal.mSelectSprite.GetComponent<TweenScale>());
        Assert.Equal(new[] { "Normal", "Normal", "Master", "" }, new[] { normal.m_name.text, normal.selectName.text, master.m_name.text, Slot<AngelFBSlot>(grid, 2).m_name.text });
        Assert.True(!normal.m_lockObj.activeSelf && master.m_lockObj.activeSelf);
        // A click checks a cell and unchecks the one before it, while clicking the locked master
        // cell leaves master unchecked.
        normal.OnClickItem();
        Assert.True(normal.m_CheckIcon.activeSelf && normal.mSelectSprite.gameObject.activeSelf);
        Slot<AngelFBSlot>(grid, 2).OnClickItem();
        Assert.True(Slot<AngelFBSlot>(grid, 2).m_CheckIcon.activeSelf && !normal.m_CheckIcon.activeSelf);
        master.OnClickItem();
        Assert.False(master.m_CheckIcon.activeSelf);

        angelLevelUpSlot attr = Slot<angelLevelUpSlot>(Grid("angelLevelUpSlot", new AttrRandPair { id = 1, value = 10, nextValue = 12 }), 0);
        Assert.Equal(new[] { "Attack", "10", "12" }, new[] { attr.attName.text, attr.attValue.text, attr.nextAttValue.text });

        // Node 77 is set, so only the row whose nCondintion is 77 shows its red dot.
        RedDotManager.Instance.SetNode(77, true);
        UIItemGrid promote = Grid("sngx_PromoteItemSlot", new PromoteMethod { nNameId = 100148, nCondintion = 77 }, new PromoteMethod { nNameId = 100149, nCondintion = 78 });
        Assert.Equal("Hard", Slot<sngx_PromoteItemSlot>(promote, 0).lblName.text);
        Assert.True(Slot<sngx_PromoteItemSlot>(promote, 0).gbRedDot.activeSelf && !Slot<sngx_PromoteItemSlot>(promote, 1).gbRedDot.activeSelf);
    }
}
