/*
 * Tests the cost panel and the shortcut hint bar against a connected server. The cost panel
 * requests store prices when it opens and marks each shortfall. Its toggle merges the price of
 * everything missing into one currency after a confirmation, and cancelling restores the item
 * rows. The hint bar keeps one slot per hint type, drops a hint when its condition ends, and opens
 * the matching form or prompt on click. It also counts down a flash sale and an activity.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;
using static Packets;

public class ShortcutHintTests : Scene
{
    [Fact]
    public void CostPanelPricesTheShortfallOnceAndMergesIntoOneCurrency()
    {
        Make<AppStart>("AppStart");
        StandInServer server = Packets.Connect();
        Hero.MyHero.GetItemStorage().SetItem(new Item(501, default, 40, 1));
        Hero.MyHero.m_Moneys[(uint)CurrencyType.eGold] = 30;
        ConsumeInfo panel = NGUITools.AddChild(UIMainLayer.Instance.gameObject, Resources.Load<GameObject>("UI/ConsumeInfo")).GetComponent<ConsumeInfo>();
        // Creating the panel sends a store request with fields 8 and 0.
        Assert.Equal(new uint[] { 8, 0 }, ServerLink.Take(server, 510));
        panel.SetConsumeInfo(new sngx_ConsumeItemData { nItemId = 501, nNeedCount = 3 });
        panel.SetConsumeInfo(new sngx_ConsumeItemData { nItemId = 502, nNeedCount = 1 });
        // Gold prices 10 and 25 (a silver price is left out); every store update prices again.
        Recv("511 u32:3 u32:1 u32:501 u32:3 u32:10 u32:2 u32:502 u32:3 u32:25 u32:3 u32:502 u32:1 u32:1");
        Recv("511 u32:0");
        Frames(1);
        List<UIItemSlot> rows = panel.mGridConsumeList.getComponentsInChildren(false);
        Assert.Equal(new[] { "[FF2D2D]1/3", "[FF2D2D]0/1" }, rows.Select(r => ((sngx_ConsumeItemSlot)r).lblCount.text));
        Assert.True(panel._LyCheckToggle.gameObject.activeSelf);
        Assert.Equal(296, panel.mBg.width);

        // Merging needs 2 × 10 for the two missing 501s plus 1 × 25 for 502, which makes 45 gold
        // against the 30 held.
        UICamera.Click(panel._LyCheckToggle.gameObject);
        sngx_ConsumeItemData merged = (sngx_ConsumeItemData)panel.mGridConsumeList.DataProvider.Single();
        Assert.Equal(new uint[] { 90003, 45, 30 }, new[] { merged.nItemId, merged.nNeedCount, merged.nHaveCount });
        MessageBox box = Object.FindObjectOfType<MessageBox>();
        // OK keeps the merged row and the toggle on. Toggling twice and then closing the box turns
        // the toggle off and brings back both rows.
        UICamera.Click(box.btnOK);
        Assert.True(panel._LyCheckToggle.value);
        Assert.Single(panel.mGridConsumeList.DataProvider);
        UICamera.Click(panel._LyCheckToggle.gameObject);
        UICamera.Click(panel._LyCheckToggle.gameObject);
        UICamera.Click(box.btnClose);
        Assert.False(panel._LyCheckToggle.value);
        Assert.Equal(2, panel.mGridConsumeList.DataProvider.Count);
    }

    [Fact]
    public void HintsAddOnceRebuildTheGridOpenTheirFormAndTheSaleExpires()
    {
        Make<AppStart>("AppStart");
        StandInServer server = Packets.Connect();
        TestViews.Write("sg_FlashSaleForm", """{ "components": [ { "type": "TestGuideForm" } ] }""");
        ShortcutHint bar = MainView.Instance.m_ShortcutHint;
        bar.mGetHintGrid.m_template.GetComponent<ShortcutHintSlot>().sprNameIcon = null;
        Hero h = Hero.MyHero;
        h.GameServerTime = 1000;
        h.m_ShopLimitTimeDatas.Add(new ShopLimitTimeData { shopTimes = 4, endTime = 1002 });
        // Mail is added twice but shows only once, and the flash sale hint has an empty name.
        bar.UpdateCanGetHint(HintType.mail);
        bar.UpdateCanGetHint(HintType.mail);
        bar.UpdateCanGetHint(HintType.friend);
        bar.UpdateCanGetHint(HintType.flashSale);
        Frames(1);
        List<UIItemSlot> slots = bar.mGetHintGrid.getComponentsInChildren(false);
        Assert.Equal(new[] { "Mail", "Friends", "" }, slots.Select(s => ((ShortcutHintSlot)s).lblName.text));
        // The sale ends at 1002 and the time is 1000, so 2 seconds remain.
        Assert.Equal("00:00:02", ((ShortcutHintSlot)slots[2]).lblTime.text);

        // A friend request keeps the friend hint; the mail one goes.
        h.m_Social.friendBeAddList.Add(new SocialItemData());
        // With a pending friend request the friend hint stays, while the removal for mail drops
        // it.
        bar.UpdateCanGetHint(HintType.friend, true);
        bar.UpdateCanGetHint(HintType.mail, true);
        Frames(1);
        Assert.Equal(2, bar.mGetHintGrid.getComponentsInChildren(false).Count);
        Assert.Equal(new[] { "Friends", "" }, bar.mGetHintGrid.getComponentsInChildren(false).Select(s => ((ShortcutHintSlot)s).lblName.text));

        UICamera.Click(bar.mGetHintGrid.getComponentsInChildren(false)[1].gameObject);
        Assert.NotNull(Object.FindObjectOfType<TestGuideForm>());
        // The couple get the join prompt, which asks to join the wedding.
        Recv("4601 u64:" + h.Guid.Value + " " + Player(2));
        bar.UpdateCanGetHint(HintType.wedding);
        Frames(1);
        UICamera.Click(bar.mGetHintGrid.getComponentsInChildren(false)[2].gameObject);
        Assert.True(bar.mMarryHint.activeSelf);
        bar.JoinWedding();
        Assert.Empty(ServerLink.Take(server, 4600));

        // The sale's timer ends it: its group goes and the hint with it.
        h.GameServerTime = 1003;
        Frames(40);
        Assert.Empty(h.m_ShopLimitTimeDatas);
        Assert.Equal(new[] { "Friends", "Wedding" }, bar.mGetHintGrid.getComponentsInChildren(false).Select(s => ((ShortcutHintSlot)s).lblName.text));

        // An activity hint counts down to its opening and its button follows the activity's link.
        ActivityPrototype.mTemplateList = DataManager.LoadTable<ActivityPrototype>("m_nActId\tm_sName\tm_sCommandUrl\n1\tBoss\t[url=form:TestActForm]Go[/url]");
        ActivityMgr.Instance.LoadAllActivity();
        TestViews.Write("TestActForm", """{ "components": [ { "type": "TestGuideForm" }, { "type": "UIPanel" } ] }""");
        bar.UpdateActiviteHint(1);
        PlayerLoop.RunFrame(5f);
        Assert.Equal("01:55", bar.mActTime.text);
        // The action button follows the activity's form link, opening a second TestGuideForm, and
        // then hides itself.
        UICamera.Click(bar.mBtnAction.gameObject);
        Assert.False(bar.mBtnAction.gameObject.activeSelf);
        Assert.Equal(2, Object.FindObjectsOfType<TestGuideForm>().Length);
    }
}
