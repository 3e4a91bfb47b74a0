using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class WingEquipViewTests : Scene
{
    /// <summary>
    /// A class-1 hero at level 10, refined once of two; wings 1101 (level 2), 1102 (level 3, any
    /// class), 1103 (class 2) and 1105 (level 5) in the bag with two of the refine item 6001.
    /// Power counts attack (1) whole and defence (2) half.
    /// </summary>
    static sdmb_EquipView Open()
    {
        Make<AppStart>("AppStart");
        Hero.MyHero.BaseClass = PlayerClass.CLASS_LONGQIANG;
        Hero.MyHero.Level = 10;
        AttribFighting.mTemplateList = DataManager.LoadTable<AttribFighting>("id\tratios\n1\t100,100\n2\t50,50");
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\t_nameId\tquality\ttype\theroTypeLimit\n" +
            "1101\t12092\t4\t14\t1\n1102\t20013\t3\t14\t0\n1103\t0\t3\t14\t2\n1105\t0\t5\t14\t1\n6001\t400001216\t2\t0\t0\n6002\t0\t2\t0\t0");
        Wing_base.mTemplateList = DataManager.LoadTable<Wing_base>("wingid\twingnameid\tmodleid\tposition\twingclasslimit\twinglevel\tattributetypes\tattributevalues\n" +
            "1101\t12092\t501\t7\t1\t2\t1,2,0\t100,40,5\n1102\t20013\t502\t8\t1\t3\t1\t200\n1103\t0\t503\t9\t2\t3\t1\t1\n1105\t402000789\t505\t5\t1\t5\t2\t80");
        Wing_refine.mTemplateList = DataManager.LoadTable<Wing_refine>("refinecount\trefineitemid\trefineitemnumber\trefinepoints\trefineaddtionpercent\tattributetypes\tattributevalues\n" +
            "1\t6001\t2\t10\t1250\t1\t30\n2\t6001\t3\t10\t2500\t1\t60");
        Wing_useitem.mTemplateList = DataManager.LoadTable<Wing_useitem>("id\titemid\titemnumber\tmaxcount\tattributetypes\tattributevalues\n1\t6002\t1\t5\t1\t20");
        ItemStorage bag = Hero.MyHero.GetItemStorage();
        bag.SetItem(new Item(1101, default, 40, 1));
        bag.SetItem(new Item(1102, default, 41, 1));
        bag.SetItem(new Item(1103, default, 42, 1));
        bag.SetItem(new Item(1105, default, 43, 1));
        bag.SetItem(new Item(6001, default, 44, 2));
        // Refine state: count 1, limit 2, and no use-item entries.
        Packets.Recv("3300 u32:1 u32:2 u32:0");
        sdmb_EquipView view = (sdmb_EquipView)UIMainLayer.Instance.PushForm("sg_WingEquipView");
        // One frame lets the pushed form build before the tests read it.
        Frames(1);
        return view;
    }

    /// <summary>The server puts a wing into the worn slot.</summary>
    static void Wear(uint wingId)
    {
        // Gives the worn wing slot a count of 1 for the wing, then runs two frames so the view
        // refreshes.
        Packets.Recv("103 u64:0 u32:" + wingId + " u32:" + (uint)EquipParts.EQUIP_WING_SLOT + " u32:1");
        Frames(2);
    }

    static string Prompt()
    {
        // Last picks the newest prompt bubble, since earlier prompts may still be open.
        return FormManager.Instance.GetComponentsInChildren<BubblingBox>().Last(b => b.name == PromptBoxMgr.PROMPT_VIEW).tipsLabel.text;
    }

    [Fact]
    public void OpenShowsTheClassWingsAndTheWornWingWithItsRefineBonusAttributesAndPower()
    {
        sdmb_EquipView view = Open();
        // curClassAllWing keeps the wings whose wingclasslimit is 1, which drops 1103.
        Assert.Equal(new uint[] { 1101, 1102, 1105 }, view.curClassAllWing.Select(w => w.wingid));
        Assert.True(view.notHaveWing.activeSelf && view.redPoint.activeSelf && view.gbNowing.activeSelf);
        Assert.False(view.haveWing.activeSelf || view.model_main.gameObject.activeSelf);
        Assert.Equal("0", view.fightAllNumLbl.text);
        // The points come from the refine rows up to the current count (10 for count 1) and are
        // shown over the limit of 2.
        Assert.Equal("[3EFF00FF]10[-]/2", view.aptitudeLbl.text);
        // The bonus is refine row 1's 1250 divided by 100: 12.5%.
        Assert.Equal("12.5%", view.attributeLbl.text);
        // The next refine, row 2, needs three of 6001 and the bag has two, so the count shows as
        // short and Add shows; setting slot 44 to 3 turns it full.
        Assert.Equal("[FF2D2D]2[-]/3", view._needItem1Num.text);
        Assert.True(view.addItem1.activeSelf);
        Packets.Recv("103 u64:0 u32:6001 u32:44 u32:3");
        Frames(2);
        Assert.Equal("[5CFF64]3[-]/3", view._needItem1Num.text);
        Assert.False(view.addItem1.activeSelf);

        Wear(1101);
        Assert.True(view.haveWing.activeSelf && view.gbSfxEqup.activeSelf && view.model_main.gameObject.activeSelf);
        Assert.Equal("Permanent", view.wingName.text);
        // Power 150 = (attack 100 + refine 30) × 1 + defence 40 × 0.5; attribute type 0 adds
        // nothing.
        Assert.Equal("150", view.fightAllNumLbl.text);
        Assert.Equal(new[] { "Attack 100 (+30)", "Defence 40 " }, view.attrGrid.getComponentsInChildren(false).Cast<sdmb_AttrPairItem>()
            .Select(a => a._propertyName.text + " " + a._propertyVal.text + " " + a._propertytotalVal.text));
        Wear(1102);
        // Wing 1102: (200 + 30) × 1 = 230.
        Assert.Equal("230", view.fightAllNumLbl.text);
        Wear(1101);

        // Materials: the list follows the server's uses.
        UICamera.Click(view.transform.Find("Main/MaterialsBtn").gameObject);
        Assert.True(view.wingObj.activeSelf);
        // A use reply for 6002 with count 2 updates the material row to 2/5.
        Packets.Recv("3305 u32:3300 u32:6002 u32:2");
        Frames(1);
        Assert.Equal("2/5", ((sdmb_UseitemItem)view.wingGrid_wing.GetUIItemSlot(0)).numLbl.text);
    }

    [Fact]
    public void RefineIsRefusedWithoutAWingAtTheLimitOrShortOfItemsAndElseSent()
    {
        sdmb_EquipView view = Open();
        GameObject refine = view.transform.Find("Main/Refine").gameObject;
        UICamera.Click(refine);
        Assert.Equal("没有装备翅膀,不能精炼！", Prompt());
        Wear(1101);
        UICamera.Click(refine);
        // Wearing a wing moves the refusal on to the cost: 2 of 3 items.
        Assert.Equal("Not enough items", Prompt());

        StandInServer server = Packets.Connect();
        // A third 6001 in slot 45 covers the cost, and the capture shows that this click sends no
        // refine request.
        Hero.MyHero.GetItemStorage().SetItem(new Item(6001, default, 45, 1));
        UICamera.Click(refine);
        Assert.Empty(ServerLink.Take(server, (ushort)WingOpcode.CS_WING_REFINE));
        server.Stop();

        Packets.Recv("3300 u32:1 u32:1 u32:0");
        Frames(1);
        // The limit drops to 1 with count 1, so the next click gets the over-limit prompt.
        Assert.Equal("[3EFF00FF]10[-]/1", view.aptitudeLbl.text);
        UICamera.Click(refine);
        Assert.Equal("精炼超过上限！", Prompt());
        Packets.Recv("3300 u32:2 u32:5 u32:0");
        // One frame three seconds long. At count 2 the points are 10 + 10 = 20 over the new limit
        // of 5. Count 2 is the last row in Wing_refine, and the click is still refused.
        PlayerLoop.RunFrame(3f);
        Assert.Equal("[3EFF00FF]20[-]/5", view.aptitudeLbl.text);
        UICamera.Click(refine);
        Assert.Equal("精炼超过上限！", Prompt());
    }

    [Fact]
    public void PreviewListsTheClassWingsAndShowsTheSelectedOne()
    {
        sdmb_EquipView view = Open();
        UICamera.Click(view.transform.Find("Main/PreviewBtn").gameObject);
        Assert.True(view.previewObj.activeSelf);
        Assert.False(view.mainObj.activeSelf);
        // The preview lists the three class-1 wings.
        Assert.Equal(3, view.wingGrid_Preview.getComponentsInChildren(false).Count);
        Assert.Equal("Permanent", view.wingName_Preview.text);
        // The first wing, 1101, has a power of 100 × 1 + 40 × 0.5 = 120, with no refine bonus in
        // the preview.
        Assert.Equal("120", view.fightAllNumLbl_Preview.text);
        Assert.Equal(2, view.wingAttr_Preview.getComponentsInChildren(false).Count);

        // Slot 2 is 1105: defence 80 × 0.5 = 40, with one attribute.
        UICamera.Click(view.wingGrid_Preview.GetUIItemSlot(2).gameObject);
        Assert.Equal("No model to show", view.wingName_Preview.text);
        Assert.Equal("40", view.fightAllNumLbl_Preview.text);
        Assert.Single(view.wingAttr_Preview.getComponentsInChildren(false));

        UICamera.Click(view.transform.Find("Preview/Close").gameObject);
        Assert.True(view.mainObj.activeSelf);
    }

    [Fact]
    public void ChoosingAWingListsTheUnwornOnesHighestFirstAndSendsTheChoice()
    {
        sdmb_EquipView view = Open();
        // Wing item 1106 has no wing template: it comes last.
        ItemPrototype.mTemplateList[1106] = DataManager.LoadTable<ItemPrototype>("id\ttype\theroTypeLimit\n1106\t14\t1")[1106];
        Packets.Recv("103 u64:0 u32:1106 u32:45 u32:1");
        Frames(2);
        UICamera.Click(view.notHaveWing);
        sdm_SelectView select = sdm_SelectView.Instance;
        Assert.True(select.gameObject.activeSelf);
        // The choice panel opens one depth above the equip view.
        Assert.Equal(view.panel.depth + 1, select.panel.depth);
        List<WingDataServer> wings = select.itemGrid.DataProvider.Cast<WingDataServer>().ToList();
        // Wings are listed by winglevel, 5, 3 and 2, and 1103 is left out by its hero type limit.
        Assert.Equal(new uint[] { 1105, 1102, 1101, 1106 }, wings.Select(w => w.wingId));

        StandInServer server = Packets.Connect();
        UICamera.Click(select.itemGrid.GetUIItemSlot(0).gameObject);
        // Choosing the first entry sends bag slot 43, where 1105 lies, and closes the choice
        // panel.
        Assert.Equal(new uint[] { 43 }, ServerLink.Take(server, (ushort)WingOpcode.CS_WING_EQUIP));
        Assert.False(select.gameObject.activeSelf);
        server.Stop();
    }

    [Fact]
    public void ButtonsOpenTheWingIntroTheShopBehindItsLockTheCompoundAndTheItemSourceAndRedDotsFollowTheBag()
    {
        sdmb_EquipView view = Open();
        // A minimal store form prefab is written so the shop button has something to open.
        TestViews.Write("sg_StoreTableForm", """{ "components": [ { "type": "TableForm" }, { "type": "UIPanel" } ] }""");
        // Both the VIP and Purify features unlock at level 20.
        FunctionLockDef.mTemplateList = DataManager.LoadTable<FunctionLockDef>("id\tbEnable\tlevel\ttipId\n" + (uint)eLockFeatureType.VIP + "\t1\t20\t30000431\n" + (uint)eLockFeatureType.Purify + "\t1\t20\t0");
        List<MPETypes> events = new List<MPETypes>();
        MPEventManager.Instance.onMPEvent += args => events.Add(args.Type);
        Wear(1101);

        UICamera.Click(view.haveWing);
        sdmb_ItemIntroduceForm intro = FormManager.Instance.GetComponentInChildren<sdmb_ItemIntroduceForm>();
        Assert.Equal("Permanent", intro.m_lblName.text);
        // The worn wing's intro hides the source section, while the needed item's intro shows it.
        Assert.False(intro.m_goSource.activeSelf);
        intro.Close();
        UICamera.Click(view._needItem1.gameObject);
        Assert.Equal("Not enough items", intro.m_lblName.text);
        Assert.True(intro.m_goSource.activeSelf);

        GameObject shop = view.transform.Find("Main/Shop").gameObject;
        UICamera.Click(shop);
        // At level 10 the shop click only prompts and no store form is created; at level 20 the
        // form opens.
        Assert.Equal("Select a wing", Prompt());
        Assert.Null(FormManager.Instance.transform.Find("sg_StoreTableForm"));
        Hero.MyHero.Level = 20;
        UICamera.Click(shop);
        Assert.True(FormManager.Instance.transform.Find("sg_StoreTableForm").gameObject.activeSelf);

        UICamera.Click(view.transform.Find("Main/Compound").gameObject);
        Frames(1);
        Assert.Contains(MPETypes.LOTTERY_OPEN_COMPOUNDVIEW, events);

        // Red dots: a higher wing in the bag, else a material the bag can pay; none while refining is locked.
        Assert.True(sdmb_EquipView.CheckRedDot());
        Hero.MyHero.Level = 10;
        Assert.False(sdmb_EquipView.CheckRedDot());
        Hero.MyHero.Level = 20;
        Wear(1105);
        // With 1105 worn there is no higher wing, and the bag holds no 6002 for the one material,
        // so there is no dot; adding a 6002 brings the dot back.
        Assert.False(sdmb_EquipView.CheckRedDot());
        Hero.MyHero.GetItemStorage().SetItem(new Item(6002, default, 46, 1));
        Assert.True(sdmb_EquipView.CheckRedDot());
        // ITEM_ADD makes the open view refresh its material red dot.
        MPEventManager.Instance.AddNewEvent(MPETypes.ITEM_ADD);
        Frames(2);
        Assert.True(view.gbUseItemRedDot.activeSelf);
    }
}
