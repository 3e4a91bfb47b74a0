using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class WingCellsTests : Scene
{
    /// <summary>The wing view's material list and preview list.</summary>
    const string Lists = """
        {"name":"WingLists","children":[{"name":"Materials","components":[{"type":"UIItemGrid","fields":{"m_template":"#Materials/Template","arrangement":"Vertical","cellWidth":400,"cellHeight":120}}],"children":[{"name":"Template","components":[{"type":"sdmb_UseitemItem","fields":{"_needItem1":"#Materials/Template/Need","_needItem1Num":"#Materials/Template/Need/Num","_needItem1Quality":"#Materials/Template/Need/Quality","_needItem1Name":"#Materials/Template/Need/Name","num":"#Materials/Template/Uses","numLbl":"#Materials/Template/Uses/Label","attrGrid":"#Materials/Template/Attrs","addItem1":"#Materials/Template/Add","useObj":"#Materials/Template/Use","redDot":"#Materials/Template/Use/RedDot"}},{"type":"UISprite","fields":{"mWidth":400,"mHeight":120}}],"children":[{"name":"Need","components":[{"type":"UISprite","fields":{"mWidth":64,"mHeight":64}},{"type":"UIButton","fields":{"onClick":[{"mTarget":"#Materials/Template","mMethodName":"OnClickItem1"}]}}],"children":[{"name":"Quality","components":[{"type":"UISprite","fields":{"mWidth":64,"mHeight":64}}]},{"name":"Num","components":[{"type":"UILabel"}],"position":[0,-40,0]},{"name":"Name","components":[{"type":"UILabel"}],"position":[0,40,0]}]},{"name":"Uses","position":[100,40,0],"components":[{"type":"UISlider"}],"children":[{"name":"Label","components":[{"type":"UILabel"}]}]},{"name":"Attrs","components":[{"type":"UIItemGrid","fields":{"m_template":"#Materials/Template/Attrs/Template","arrangement":"Vertical","cellWidth":200,"cellHeight":30}}],"children":[{"name":"Template","components":[{"type":"sdmb_AttrPairItem","fields":{"_propertyName":"#Materials/Template/Attrs/Template/Name","_propertyVal":"#Materials/Template/Attrs/Template/Value","_propertytotalVal":"#Materials/Template/Attrs/Template/Total","isAdd":false}},{"type":"UISprite","fields":{"mWidth":200,"mHeight":30}}],"children":[{"name":"Name","components":[{"type":"UILabel"}]},{"name":"Value","components":[{"type":"UILabel"}],"position":[100,0,0]},{"name":"Total","components":[{"type":"UILabel"}],"position":[160,0,0]}]}],"position":[100,0,0]},{"name":"Add","position":[30,-30,0],"components":[{"type":"UISprite","fields":{"mWidth":20,"mHeight":20}},{"type":"UIButton","fields":{"onClick":[{"mTarget":"#Materials/Template","mMethodName":"OnClickItem1"}]}}]},{"name":"Use","position":[320,0,0],"components":[{"type":"UISprite","fields":{"mWidth":80,"mHeight":40}},{"type":"UIButton","fields":{"onClick":[{"mTarget":"#Materials/Template","mMethodName":"OnClickItem"}]}}],"children":[{"name":"RedDot","components":[{"type":"UISprite","fields":{"mWidth":16,"mHeight":16}}],"position":[30,15,0]}]}]}]},{"name":"Preview","components":[{"type":"UIItemGrid","fields":{"m_template":"#Preview/Template","arrangement":"Horizontal","cellWidth":120,"cellHeight":120}}],"children":[{"name":"Template","components":[{"type":"sdmb_PreviewWingItem","fields":{"wingName":"#Preview/Template/Name","sp":"#Preview/Template/Icon","mSelectSprite":"#Preview/Template/Select","instantTween":true}},{"type":"UISprite","fields":{"mWidth":120,"mHeight":120}},{"type":"UIButton","fields":{"onClick":[{"mTarget":"#Preview/Template","mMethodName":"OnClickItem"}]}}],"children":[{"name":"Icon","components":[{"type":"UISprite","fields":{"mWidth":64,"mHeight":64}}]},{"name":"Name","components":[{"type":"UILabel"}],"position":[0,-50,0]},{"name":"Select","components":[{"type":"UISprite","fields":{"mWidth":120,"mHeight":120}}]}]}]}]}
        """;

    /// <summary>
    /// Collects the type of every MP event raised after the call; the handler stays attached for
    /// the rest of the run.
    /// </summary>
    static List<MPETypes> Events()
    {
        List<MPETypes> events = new List<MPETypes>();
        MPEventManager.Instance.onMPEvent += args => events.Add(args.Type);
        return events;
    }

    [Fact]
    public void CompoundRowShowsItsCategoryAndRedDotAndOpensOnItsFirstFormula()
    {
        Make<AppStart>("AppStart");
        // Formula 1 is in category 1, and formulas 2 and 3 are in category 2. Each row names its
        // category by a string id and its product wing.
        Wing_formula.mTemplateList = DataManager.LoadTable<Wing_formula>("id\tcategory\tcategorynameid\tproductwingid1\n1\t1\t30000431\t1101\n2\t2\t30000436\t1102\n3\t2\t30000436\t1103");
        Wing_base.mTemplateList = DataManager.LoadTable<Wing_base>("wingid\twingnameid\n1101\t12092\n1102\t20013\n1103\t402000789");
        // Category 2 is flagged for a red dot, so the row shows the dot while set to 2 and hides
        // it after switching to 1.
        sdmb_CompoundView.RedDotDatas = new List<uint> { 2 };
        GameObject table = NGUITools.AddChild(UIMainLayer.Instance.gameObject, Resources.Load<GameObject>("UI/sg_WingCompoundTable"));
        sdmb_EquipTableItem row = table.GetComponentInChildren<sdmb_EquipTableItem>();
        row.nIndex = 0;
        row.m_Category = 2;
        row.m_Grid.DataProvider = new List<UIItemData> { new sdmb_FormulaCategoryData { wing_formula = Wing_formula.mTemplateList[2] }, new sdmb_FormulaCategoryData { wing_formula = Wing_formula.mTemplateList[3] } };
        // The row reads m_Category and the grid's data only when marked dirty, so Dirty(true)
        // follows every change.
        row.Dirty(true);
        Assert.Equal(DataManager.GetStringLangById(30000436), row.m_lblName.text);
        Assert.True(row.objRedDot.activeSelf);
        List<UIItemSlot> formulas = row.m_Grid.getComponentsInChildren(false);
        // The grid makes one sub-item per formula, in data order.
        Assert.Equal(new[] { "Expired", "No model to show" }, formulas.Select(s => ((sdmb_EquipTableSubItem)s).m_lblName.text));

        UITableItemGrid chosen = null;
        row._OnSelectTableItem = item => chosen = item;
        // Clicking the row reports it through _OnSelectTableItem and expands it.
        UICamera.Click(row.gameObject);
        Assert.Same(row, chosen);
        // The expanded background is 80 per formula plus 60: with two formulas, 2 × 80 + 60 = 220.
        Assert.Equal(2 * 80 + 60, row.m_bg.height);
        Assert.True(row.m_ActiveObjs.activeSelf && !row.m_InActiveObjs.activeSelf && row.m_Grid.gameObject.activeSelf);
        // Expanding selects and checks the first formula.
        Assert.Same(formulas[0], row.m_Grid.SelectItem);
        Assert.True(((sdmb_EquipTableSubItem)formulas[0]).IsChecked());

        row.m_Category = 1;
        row.Dirty(true);
        Assert.Equal(DataManager.GetStringLangById(30000431), row.m_lblName.text);
        Assert.False(row.objRedDot.activeSelf);

        // The wing preview names its cells by category, in order.
        UIItemGrid preview = Object.Instantiate(PrefabReader.Read(Lists, "WingLists")).transform.Find("Preview").GetComponent<UIItemGrid>();
        // The first two wing templates are the preview's data, one cell each.
        preview.DataProvider = Wing_base.mTemplateList.Values.Take(2).Cast<UIItemData>().ToList();
        Assert.Equal(new[] { "Select a wing", "No wing in the bag" }, preview.getComponentsInChildren(false).Select(s => ((sdmb_PreviewWingItem)s).wingName.text));
    }

    [Fact]
    public void MaterialRowsShowUsesBonusAndCostAndUseSendsTheItem()
    {
        Make<AppStart>("AppStart");
        StandInServer server = Packets.Connect();
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\t_nameId\tquality\n6001\t12092\t2\n6002\t20013\t3");
        // Use item 1 costs two of 6001 per use, allows 5 uses and gives attributes 1 and 2 with
        // values 20 and 0. Item 2 costs one of 6002 and allows 3 uses. Item 3 is left out of the
        // packet.
        Wing_useitem.mTemplateList = DataManager.LoadTable<Wing_useitem>("id\titemid\titemnumber\tmaxcount\tattributetypes\tattributevalues\n1\t6001\t2\t5\t1,2\t20,0\n2\t6002\t1\t3\t3\t7\n3\t6003\t1\t1\t1\t1");
        // The bag holds one 6001 and four 6002.
        Hero.MyHero.GetItemStorage().SetItem(new Item(6001, default, 40, 1));
        Hero.MyHero.GetItemStorage().SetItem(new Item(6002, default, 41, 4));
        List<MPETypes> events = Events();
        // Wing data: refine count 3 and limit 10, then two (item, uses) pairs. The third use item,
        // absent from the packet, stays at 0.
        Packets.Recv("3300 u32:3 u32:10 u32:2 u32:6001 u32:3 u32:6002 u32:3");
        WingHandler wings = GameSession.Instance.m_WingHandler;
        Assert.Equal(new uint[] { 3, 3, 0 }, wings.useItemWing.Select(u => u.useItemNum));
        Assert.Equal(10u, wings.refineLimit);

        UIItemGrid grid = Object.Instantiate(PrefabReader.Read(Lists, "WingLists")).transform.Find("Materials").GetComponent<UIItemGrid>();
        // Only the first two use items become rows, each with its template and current use count.
        grid.DataProvider = wings.useItemWing.Take(2).Select(u => (UIItemData)new Wing_useitemSlot { wing_useitem = u.wing_useitem, currentUseNum = u.useItemNum }).ToList();
        sdmb_UseitemItem[] rows = grid.getComponentsInChildren(false).Cast<sdmb_UseitemItem>().ToArray();
        // Three of five uses gives the label 3/5 and a slider value of 3 / 5 = 0.6.
        Assert.Equal("3/5", rows[0].numLbl.text);
        Assert.Equal(0.6f, rows[0].num.value, 3);
        Assert.Equal("Permanent", rows[0]._needItem1Name.text);
        // The bag has 1 of the 2 needed, so the count is coloured differently from row 1's full
        // count, and Add shows.
        Assert.Equal("[E54E4E]1[-]/2", rows[0]._needItem1Num.text);
        Assert.True(rows[0].addItem1.activeSelf && rows[0].useObj.activeSelf && !rows[0].redDot.activeSelf);
        // Only one attribute cell appears because type 2's value is 0; attack is 20 per use times
        // 3 uses, which gives 60.
        sdmb_AttrPairItem attr = (sdmb_AttrPairItem)rows[0].attrGrid.getComponentsInChildren(false).Single();
        Assert.Equal("Attack", attr._propertyName.text);
        Assert.Equal("60", attr._propertyVal.text);
        Assert.Equal("[FFFFFF]4[-]/1", rows[1]._needItem1Num.text);
        // Row 2 has spent all 3 of its 3 uses, so Use, Add and the red dot stay hidden even though
        // the bag holds enough.
        Assert.False(rows[1].useObj.activeSelf || rows[1].addItem1.activeSelf || rows[1].redDot.activeSelf);

        // A percent value keeps its fraction.
        rows[0].attrGrid.DataProvider = new List<UIItemData> { new AttrPairSlot { id = 2, isPercent = true, value = 1250 } };
        // The percent value is divided by 10000: 1250 / 10000 = 0.125.
        Assert.Equal("0.125", attr._propertyVal.text);

        // Clicking the needed item opens the item intro with its source section shown.
        UICamera.Click(rows[0]._needItem1.gameObject);
        sdmb_ItemIntroduceForm source = FormManager.Instance.GetComponentInChildren<sdmb_ItemIntroduceForm>();
        Assert.Equal("Permanent", source.m_lblName.text);
        Assert.True(source.m_goSource.activeSelf);

        UICamera.Click(rows[0].useObj);
        // Take returns the payloads sent with CS_WING_USEITEM: here the single item id 6001.
        Assert.Equal(new uint[] { 6001 }, ServerLink.Take(server, (ushort)WingOpcode.CS_WING_USEITEM));
        server.Stop();
        // Three replies follow: a use result of 4 for item 6001, a reply with 3301 as its first
        // field that changes nothing, and a refine count of 4.
        Packets.Recv("3305 u32:3300 u32:6001 u32:4");
        Packets.Recv("3305 u32:3301");
        Packets.Recv("3302 u32:3300 u32:4");
        Frames(1);
        Assert.Equal(4u, wings.useItemWing[0].useItemNum);
        Assert.Equal(4u, wings.refineCounts);
        // The first event comes from the 3300 packet at the start, and the rest come from the use
        // reply and the refine reply.
        Assert.Equal(new[] { MPETypes.WING_ALLDATA, MPETypes.WING_USEITEM, MPETypes.WING_LOAD }, events);
    }
}
