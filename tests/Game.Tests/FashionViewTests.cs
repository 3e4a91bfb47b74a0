/*
 * Opens the wardrobe form over hand-built outfit and item tables, a bag holding two cost items and
 * an ownership packet, then drives it through clicks. Open prepares the shared state each test
 * starts from, and Pick clicks a grid slot by index. The tests cover the order of the outfit list,
 * which outfit and colour stay selected across refreshes, lock and time-left display per colour,
 * the cost shown for each rental period, and the requests or forms the buttons lead to.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class FashionViewTests : Scene
{
    const uint Now = 100000;

    /// <summary>
    /// The wardrobe open on a class-1 hero: outfit 502 worn in colour 1 for ever; 501 owned in colour 1
    /// (an hour, a minute and a second left) and colour 2 (expired); 504 only in the catalogue.
    /// </summary>
    static sdmb_FashionView Open()
    {
        Make<AppStart>("AppStart");
        Hero.MyHero.BaseClass = PlayerClass.CLASS_LONGQIANG;
        Hero.MyHero.GameServerTime = Now;
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\ticonId\n7001\t0\n7002\t0");
        // Each per-period cost cell holds entries of colour, item and count, separated by
        // semicolons.
        ItemFashion.mTemplateList = DataManager.LoadTable<ItemFashion>(
            "itemid\tplayerclass\tdes\tcolors\tuiColors\tday7Item1\tday7Item2\tday30Item1\tday30Item2\tforeverItem1\tforeverItem2\n" +
            "501\t1\tRobe\t9001,9002,9003\tFF0000,00FF00,0000FF\t1,7001,3;2,7001,4;3,7001,5\t2,7002,1\t2,7001,11\t0\t0\t0\n" +
            "502\t1\tCape\t9101,9102\tFFFFFF,000000\t0\t0\t0\t0\t1,7001,20;2,7001,30\t0\n" +
            "503\t2\tOther\t9201\tFFFFFF\t0\t0\t0\t0\t0\t0\n" +
            "504\t1\tHat\t9301\tFFFFFF\t0\t0\t1,7001,6\t0\t1,7001,9\t0");
        // The bag holds two of item 7001 and one of 7002, which the cost labels compare against.
        Hero.MyHero.GetItemStorage().SetItem(new Item(7001, default, 40, 2));
        Hero.MyHero.GetItemStorage().SetItem(new Item(7002, default, 41, 1));
        // Colour 1 of 501 ends at 103661, which is 3661 s after Now and shows as 01:01:01; colour
        // 2 ends at 99999, before Now.
        Packets.Recv("5400 u32:2 u32:502 u32:1 u32:1 u32:1 u32:0 u32:501 u32:0 u32:2 u32:1 u32:103661 u32:2 u32:99999");
        UIMainLayer.Instance.PushForm("sg_AllFashionView");
        Frames(1);
        return FormManager.Instance.GetComponentInChildren<sdmb_FashionView>();
    }

    static void Pick(UIItemGrid grid, int index)
    {
        UICamera.Click(grid.GetUIItemSlot(index).gameObject);
    }

    [Fact]
    public void OutfitListPutsOwnedOutfitsFirstAndSelectsTheWornOrPreviewedOne()
    {
        sdmb_FashionView view = Open();
        // Worn 502 comes first, then owned 501, then catalogue-only 504; 503 is missing because
        // its class column is 2.
        Assert.Equal(new uint[] { 502, 501, 504 }, view.m_FashionGrid.DataProvider.Select(d => ((FashionStruct)d).m_nFashionId));
        Assert.False(((FashionStruct)view.m_FashionGrid.DataProvider[2]).bHave);
        Assert.Equal(0, view.m_FashionGrid.SelectIndex);
        Assert.Equal(0, view.m_ColorGrid.SelectIndex);
        // 9101 is the first entry in 502's colours column, matching the worn colour 1.
        Assert.Equal(9101u, view.m_AllFashionView.m_ModelId);
        Assert.Equal(9101u, view.m_AllFashionView.m_Model.mCurModelId);

        // A previewed outfit stays selected through a refresh; a new list falls back to the worn one.
        Pick(view.m_FashionGrid, 2);
        Assert.Equal(504u, view.m_AllFashionView.m_tempModeId);
        // An item-added event refreshes the list, and the previewed 504 keeps the selection along
        // with its model 9301.
        MPEventManager.Instance.AddNewEvent(MPETypes.ITEM_ADD);
        Frames(2);
        Assert.Equal(2, view.m_FashionGrid.SelectIndex);
        Assert.Equal(9301u, view.m_AllFashionView.m_ModelId);
        // The new ownership packet lists only 501, now in colour 2, so 501 leads, colour index 1
        // is selected and the model is 9002.
        Packets.Recv("5400 u32:1 u32:501 u32:2 u32:1 u32:2 u32:0");
        Frames(2);
        Assert.Equal(new uint[] { 501, 502, 504 }, view.m_FashionGrid.DataProvider.Select(d => ((FashionStruct)d).m_nFashionId));
        Assert.Equal(0, view.m_FashionGrid.SelectIndex);
        Assert.Equal(1, view.m_ColorGrid.SelectIndex);
        Assert.Equal(9002u, view.m_AllFashionView.m_ModelId);
    }

    [Fact]
    public void PickingAnOutfitAndColourShowsLocksTimeLeftAndTheButtons()
    {
        sdmb_FashionView view = Open();
        Assert.Equal(DataManager.GetStringLangById(12092), view.m_lblTimeLeft.text);
        Assert.True(view.m_BtnUnload.activeSelf);
        Assert.False(view.m_BtnWear.activeSelf);
        Assert.True(view.toggleForever.activeSelf);
        Assert.False(view.toggle7.gameObject.activeSelf);

        Pick(view.m_FashionGrid, 1);
        // Colour 1 of 501 is owned and unlocked; expired colour 2 and never-owned colour 3 are
        // locked.
        Assert.Equal(new[] { false, true, true }, view.m_ColorGrid.DataProvider.Select(d => ((sdmb_FashionColorItemData)d).m_bLocked));
        Assert.Equal("00FF00", ((sdmb_FashionColorItemData)view.m_ColorGrid.DataProvider[1]).m_Color);
        Assert.Equal("Robe", view.m_lblDesc.text);
        Assert.Equal("01:01:01", view.m_lblTimeLeft.text);
        Assert.True(view.m_BtnWear.activeSelf);
        Assert.False(view.m_BtnUnload.activeSelf || view.m_BtnUnlock.activeSelf);
        Assert.True(view.toggle7.gameObject.activeSelf && view.toggle30.gameObject.activeSelf);
        Assert.False(view.toggleForever.activeSelf);
        Assert.Equal(9001u, view.m_AllFashionView.m_ModelId);

        Pick(view.m_ColorGrid, 1);
        // An expired colour shows a fixed text instead of a countdown and offers unlock.
        Assert.Equal(DataManager.GetStringLangById(20013), view.m_lblTimeLeft.text);
        Assert.True(view.m_BtnUnlock.activeSelf);
        Assert.False(view.m_BtnWear.activeSelf);
        Assert.Equal(2, view.m_AllFashionView.m_tempModelColor);
        Assert.Equal(9002u, view.m_AllFashionView.m_ModelId);

        Pick(view.m_ColorGrid, 2);
        // A colour that was never owned hides the time label altogether.
        Assert.False(view.m_lblTimeLeft.gameObject.activeSelf);
        Assert.True(view.m_BtnUnlock.activeSelf);
    }

    [Fact]
    public void UnlockCostFollowsTheRentalPeriodChosen()
    {
        sdmb_FashionView view = Open();
        Pick(view.m_FashionGrid, 1);
        Pick(view.m_ColorGrid, 1);
        // The worn outfit offered only "for ever"; 501 lacks it, so the choice goes back to 7 days.
        Assert.Equal(" [E54E4E]2[-]/4", view.itemDesc1.text);

        UICamera.Click(view.toggle7.gameObject);
        Assert.True(view.RightPopView.gameObject.activeSelf);
        // Colour 2 of 501 for 7 days needs 4 of 7001 and 1 of 7002: the owned 2 shows red against
        // 4, and the owned 1 shows white against 1.
        Assert.Equal(" [E54E4E]2[-]/4", view.itemDesc1.text);
        Assert.Equal(" [FFFFFF]1[-]/1", view.itemDesc2.text);
        Assert.True(view.needItem1.activeSelf && view.needItem2.activeSelf);

        UICamera.Click(view.toggle30.gameObject);
        // The 30-day cell asks for 11 of 7001 for colour 2 and has no second item, so that row
        // hides.
        Assert.Equal(" [E54E4E]2[-]/11", view.itemDesc1.text);
        Assert.False(view.needItem2.activeSelf);

        // Back to 7 days: its cost shows again.
        UICamera.Click(view.toggle7.gameObject);
        Assert.Equal(" [E54E4E]2[-]/4", view.itemDesc1.text);
        Assert.True(view.needItem2.activeSelf);

        Pick(view.m_FashionGrid, 0);
        Pick(view.m_ColorGrid, 1);
        Assert.True(view.toggleForever.activeSelf);
        // 502 offers only the for-ever period, whose colour-2 entry asks for 30 of 7001.
        Assert.Equal(" [E54E4E]2[-]/30", view.itemDesc1.text);

        // 504 offers 30 days and "for ever" but not 7 days: the 30 days chosen stay.
        Pick(view.m_FashionGrid, 2);
        // Picking 504 keeps the for-ever period from 502, which asks for 9 of 7001 for colour 1;
        // choosing 30 days switches the cost to 6.
        Assert.Equal(" [E54E4E]2[-]/9", view.itemDesc1.text);
        UICamera.Click(view.toggle30.gameObject);
        Assert.Equal(" [E54E4E]2[-]/6", view.itemDesc1.text);
    }

    [Fact]
    public void WearAndTakeOffSendRequestsUnlockAndMaterialOpenTheirForms()
    {
        sdmb_FashionView view = Open();
        StandInServer server = Packets.Connect();
        Hero.MyHero.GameServerTime = Now;
        // Connect captures outgoing packets, which ServerLink.Take then reads by opcode.
        UICamera.Click(view.m_BtnUnload);
        Assert.Equal(new uint[] { 1 }, ServerLink.Take(server, (ushort)FashionOpcode.CS_FASHION_DEQUIP));

        Pick(view.m_FashionGrid, 1);
        UICamera.Click(view.m_BtnWear);
        Assert.Equal(new uint[] { 501, 0 }, ServerLink.Take(server, (ushort)FashionOpcode.CS_FASHION_EQUIP));

        Pick(view.m_ColorGrid, 1);
        UICamera.Click(view.m_BtnUnlock);
        Assert.True(view.ResolveConfirm.gameObject.activeSelf);
        UICamera.Click(view.toggle7.gameObject);
        // The second cost icon opens the item introduction for 7002, with its source section
        // hidden.
        UICamera.Click(view.needItem2);
        sdmb_ItemIntroduceForm intro = FormManager.Instance.GetComponentInChildren<sdmb_ItemIntroduceForm>();
        Assert.Equal(DataManager.GetItemName(7002), intro.m_lblName.text);
        Assert.False(intro.m_goSource.activeSelf);
        server.Stop();
    }
}
