/*
 * Tests the relic view's list, detail, level up, red dot and skill tips. Open loads the relic,
 * level, show, spell and item tables from tab-separated text, puts five of item 7002 in the bag,
 * opens the view and feeds a level-info reply. Texts reads the labels of a grid's active slots.
 * Tests then click through UICamera, read upgrade requests with ServerLink.Take and feed replies
 * through Packets.Recv.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class HorcruxesTests : Scene
{
    /// <summary>
    /// Relic 1 at level 1 (30 exp) with skills 501 (level 1) and 502 (level 2) among empty ones;
    /// relic 2 not obtained but shown from level 5; relic 3 not obtained and hidden; ring 9. Five
    /// of the tier-2 item 7002 (25 exp each) in the bag.
    /// </summary>
    static sdmb_HorcruxesView Open()
    {
        Make<AppStart>("AppStart");
        // Level 10 lies between the show levels 5 and 50 in the function show table, which is what
        // shows relic 2 and hides relic 3.
        Hero.MyHero.Level = 10;
        HorcruxesBase.SetTemplates(DataManager.LoadTable<HorcruxesBase>("nId\tstrName\tnMaxlevel\tnConsumeItemIds\tnConsumeItemExps\tnSkillIds\tnUnlockSkillLevels\tbWeddingRing\n" +
            "1\tBell\t3\t7001,7002,7003\t10,25,50\t0,501,502,0\t1,1,2,0\t0\n2\tMirror\t3\t7004,7005,7006\t10,25,50\t0,0,0,0\t0,0,0,0\t0\n" +
            "3\tSword\t3\t7004,7005,7006\t10,25,50\t0,0,0,0\t0,0,0,0\t0\n9\tRing\t3\t7004,7005,7006\t10,25,50\t0,0,0,0\t0,0,0,0\t1"));
        HorcruxesLevelUp.mTemplateList = DataManager.LoadTable<HorcruxesLevelUp>("nId\tnBaseId\tnLevel\tnNeedExp\tnCombatValue\tarrAttribute\n" +
            "11\t1\t1\t100\t50\t1:10,2:0,0:0,0:0\n12\t1\t2\t200\t80\t1:20,2:5,0:0,0:0\n13\t1\t3\t0\t120\t1:30,2:10,0:0,0:0");
        FunctionShowDef.mTemplateList = DataManager.LoadTable<FunctionShowDef>("id\tfuncId\tsubId\tlevel\n1\t2046\t2\t5\n2\t2046\t3\t50");
        SpellPrototype.mTemplateList = DataManager.LoadTable<SpellPrototype>("id\tspellName\ticonId\tspellDes\trecoveryTime\n501\tRing out\t0\tStuns\t1500\n502\tEcho\t0\tHits twice\t2000");
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\tquality\n7001\t1\n7002\t2\n7003\t3");
        Hero.MyHero.GetItemStorage().SetItem(new Item(7002, default, 40, 5));
        UIMainLayer.Instance.PushForm("sg_HorcruxesView");
        // Count 1, then relic 1 at level 1 with 30 exp.
        Packets.Recv("4901 u32:1 u32:1 u32:1 u32:30");
        Frames(2);
        return FormManager.Instance.GetComponentInChildren<sdmb_HorcruxesView>();
    }

    static string[] Texts<T>(UIItemGrid grid, System.Func<T, string> text) where T : UIItemSlot
    {
        // Only active children are read, so hidden slots drop out of the result.
        return grid.getComponentsInChildren(false).Cast<T>().Select(text).ToArray();
    }

    [Fact]
    public void ListAndDetailFollowTheTablesAndTheLevelInfo()
    {
        sdmb_HorcruxesView view = Open();
        // Two entries: Sword is hidden by its show level and Ring, the wedding ring row, is not
        // listed.
        Assert.Equal(new[] { "Bell Lv 1", "Mirror Lv 0" }, Texts<sdmb_HorcruxesItemSlot>(view.gridHorcruxesList, s => s.lblName.text + " " + s.lblLevel.text));
        Assert.True(((sdmb_HorcruxesItemData)view.gridHorcruxesList.DataProvider[0]).bRed);
        Assert.Equal("Lv 1/Lv 2/30/100", view.lblLevel.text + "/" + view.lblNextLevel.text + "/" + view.lblExp.text);
        // 30 of the level's 100 needed exp gives 0.3.
        Assert.Equal(0.3f, view.sldExp.value, 3);
        Assert.Equal(new[] { "Combat value 50 80", "Attack 10 20", "Defence 0 5" }, Texts<sngx_AttrPairItemSlot>(view.gridAttrLevelUp, s => s.lblName.text + " " + s.lblValue.text + " " + s.lblNextValue.text));
        // Zero skill ids get no slot; 501 unlocks at level 1 and shows fully, while 502 needs
        // level 2 and is dimmed to 0.2.
        Assert.Equal(new[] { 1f, 0.2f }, Texts<sdmb_HorcruxesSkillItemSlot>(view.gridSkillList, s => s.sprIcon.alpha.ToString()).Select(float.Parse));
        // Counts of 7001, 7002 and 7003 in the bag: only 7002's 5 is white; the zeros are red.
        Assert.Equal(new[] { "[FF2D2D]0[-] / 1", "[FFFFFF]5[-] / 1", "[FF2D2D]0[-] / 1" }, Texts<sdmb_HorcruxesConsumeItemSlot>(view.gridConsumeList, s => s.lblNum.text));

        // A slot that showed a relic without a template shows the icon again for a real one.
        UIItemSlot first = view.gridHorcruxesList.GetUIItemSlot(0);
        // Base id 99 has no template, which hides the icon; the info event below refreshes the
        // slot with a real relic.
        first.SetItemData(new sdmb_HorcruxesItemData { nBaseId = 99 });
        first.Dirty(true);
        Frames(1);
        Assert.False(((sdmb_HorcruxesItemSlot)first).sprIcon.gameObject.activeSelf);
        MPEventManager.Instance.AddNewEvent(MPETypes.MODULE_MPE_HORCRUXES_GET_INFO);
        Frames(2);
        Assert.True(((sdmb_HorcruxesItemSlot)first).sprIcon.gameObject.activeSelf);
    }

    [Fact]
    public void LevelUpSendsOneItemAndTheReplyPlaysTheEffectsAndUnlocksTheSkill()
    {
        sdmb_HorcruxesView view = Open();
        StandInServer server = Packets.Connect();
        UICamera.Click(view.gridConsumeList.GetUIItemSlot(1).gameObject);
        UICamera.Click(view.transform.Find("LevelUp").gameObject);
        // Clicking slot 1 selects 7002, and a plain level up spends exactly one item.
        Assert.Equal(new uint[] { 1, 1, 1 }, ServerLink.Take(server, (ushort)ModuleOpcode.CS_HORCRUXES_UPGRADE));

        // Relic 1 reaches level 2 with 10 exp, which plays two effects and unlocks skill 502
        // (unlock level 2).
        Packets.Recv("4903 u32:4900 u32:1 u32:2 u32:10");
        Frames(2);
        Assert.True(view.gbSfxList[3].activeSelf);
        Assert.True(view.gbSfxList[1].activeSelf);
        Assert.Equal("Lv 2/Lv 3/10/200", view.lblLevel.text + "/" + view.lblNextLevel.text + "/" + view.lblExp.text);
        Assert.Equal(new[] { 1f, 1f }, Texts<sdmb_HorcruxesSkillItemSlot>(view.gridSkillList, s => s.sprIcon.alpha.ToString()).Select(float.Parse));
        // The slider moves over several frames before settling at 10/200 = 0.05.
        Frames(60);
        Assert.Equal(0.05f, view.sldExp.value, 3);

        // The bag now holds 4 of 7002.
        Packets.Recv("103 u64:0 u32:7002 u32:40 u32:4");
        Frames(2);
        // One key: 8 items are needed and 4 left, so it asks and then spends all four.
        UICamera.Click(view.transform.Find("LevelUpOneKey").gameObject);
        // Need 200 minus exp 10 = 190; at 25 exp each that rounds up to 8 items, more than the 4
        // held, hence the confirmation box.
        MessageBox box = FormManager.Instance.GetComponentsInChildren<MessageBox>().Last();
        UICamera.Click(box.btnOK);
        Assert.Equal(new uint[] { 1, 1, 4 }, ServerLink.Take(server, (ushort)ModuleOpcode.CS_HORCRUXES_UPGRADE));
        // Exp exactly at the need still sends one item, never none.
        Packets.Recv("4903 u32:4900 u32:1 u32:2 u32:200");
        Frames(2);
        UICamera.Click(view.transform.Find("LevelUpOneKey").gameObject);
        Assert.Equal(new uint[] { 1, 1, 1 }, ServerLink.Take(server, (ushort)ModuleOpcode.CS_HORCRUXES_UPGRADE));
        server.Stop();

        // Level 3 is the max level and has a need of 0, so the view switches to the max panel.
        Packets.Recv("4903 u32:4900 u32:1 u32:3 u32:0");
        Frames(2);
        Assert.True(view.gbShowMaxLevel.activeSelf && !view.gbShowNextLevel.activeSelf);
        Assert.Equal("Max level 3/Max", view.lblIsMaxLevel.text + "/" + view.lblExp.text);
    }

    [Fact]
    public void RedDotNeedsTheFunctionAnItemAndALevelBelowTheMax()
    {
        Open();
        // All three conditions hold: the function is open, 7002 is in the bag and level 1 is below
        // max 3.
        Assert.True(sdmb_HorcruxesView.CheckRedDot());
        // Locking function 2046 behind level 20, above the hero's 10, turns the dot off.
        FunctionLockDef.mTemplateList = DataManager.LoadTable<FunctionLockDef>("id\tbEnable\tlevel\ttipId\n2046\t1\t20\t0");
        Assert.False(sdmb_HorcruxesView.CheckRedDot());
        FunctionLockDef.mTemplateList.Clear();
        // With the lock cleared, level 3 (the max) alone turns it off again.
        Packets.Recv("4901 u32:1 u32:1 u32:3 u32:0");
        Assert.False(sdmb_HorcruxesView.CheckRedDot());
    }

    [Fact]
    public void SkillTipsShowTheSpellAndItsUnlockOrTheNextRingTier()
    {
        sdmb_HorcruxesView view = Open();
        UICamera.Click(view.gridSkillList.GetUIItemSlot(0).gameObject);
        Frames(1);
        sdmb_HorcruxesSkillTips tips = FormManager.Instance.GetComponentInChildren<sdmb_HorcruxesSkillTips>();
        // recoveryTime 1500 shows as 1.5s, and the unlock line uses 501's unlock level 1.
        Assert.Equal("Ring out/Stuns/Cooldown: 1.5s/Unlocks at relic level 1", tips.lblName.text + "/" + tips.lblDesc.text + "/" + tips.lblCD.text + "/" + tips.lblUnlock.text);

        // Slot 1 holds 501 at ring level 1 and 502 at ring level 4, so 501 has a next tier and 502
        // is the last.
        MarrySkillDef.SetTemplates(DataManager.LoadRows<MarrySkillDef>("nSlot\tnSkillId\tnLevel\n1\t501\t1\n1\t502\t4"));
        string Ring(uint skillId, bool locked, int index)
        {
            // Each call reuses the open tips with new arguments and returns the unlock text after
            // one frame.
            tips.SetupArg(new FormParamter(new sdmb_HorcruxesSkillItemData { nSkillId = skillId, bIsLock = locked, nUnlockLevel = 1, bIsMarryRing = true }, index));
            tips.Dirty(true);
            Frames(1);
            return tips.lblUnlock.text;
        }
        Assert.Equal("Next tier at ring level 4", Ring(501, false, 1));
        Assert.Equal("Highest tier reached", Ring(502, false, 1));
        // A locked ring skill shows its own unlock level, 1, rather than the tier text.
        Assert.Equal("Unlocks at ring level 1", Ring(502, true, 1));

        // A reused skill slot without a skill opens no tips.
        UIItemSlot slot = view.gridSkillList.GetUIItemSlot(0);
        // Empty item data leaves the slot without a skill id.
        slot.SetItemData(new sdmb_HorcruxesSkillItemData());
        slot.Dirty(true);
        Frames(1);
        tips.OnClickClose();
        // Frames pass so the closed tips are gone before the click, and the null check below sees
        // only what that click opens.
        Frames(30);
        ((sdmb_HorcruxesSkillItemSlot)slot).OnClickShowTips();
        Frames(1);
        Assert.Null(FormManager.Instance.GetComponentInChildren<sdmb_HorcruxesSkillTips>());
    }
}
