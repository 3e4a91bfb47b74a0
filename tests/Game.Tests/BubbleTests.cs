/*
 * Tests the bubbling boxes. Text prompts come from PromptBoxMgr and reward bubbles from
 * BubblingBoxManager, and the combat-power popup is checked too. Shown collects the active boxes
 * of one view name. The tests run frames and check heights, alpha, the texts shown, reuse of boxes
 * from the cache, and when popups close.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class BubbleTests : Scene
{
    /// <summary>
    /// The search includes inactive children and then keeps only active boxes with the given name,
    /// so boxes waiting in the pool are left out.
    /// </summary>
    static List<BubblingBox> Shown(string view)
    {
        return FormManager.Instance.GetComponentsInChildren<BubblingBox>(true).Where(b => b.name == view && b.gameObject.activeSelf).ToList();
    }

    static UIGameItemData Gold(uint number)
    {
        return new UIGameItemData { currencyType = CurrencyType.eGold, number = number };
    }

    [Fact]
    public void PromptsStackRiseFadeAndGoBackToTheCache()
    {
        Make<AppStart>("AppStart");
        // The repeated text passed with true is shown once and the unknown id adds nothing, which
        // leaves two prompts 40 units apart.
        PromptBoxMgr.Instance.PopPromtpBubblingBox("Not enough gold", true);
        PromptBoxMgr.Instance.PopPromtpBubblingBox("Not enough gold", true);
        PromptBoxMgr.Instance.PopPromtpBubblingBoxById(999999999u);
        PromptBoxMgr.Instance.PopPromtpBubblingBox("Team is full");
        List<BubblingBox> shown = Shown("PromptBubblingBox");
        Assert.Equal(new[] { "Not enough gold", "Team is full" }, shown.Select(b => b.tipsLabel.text));
        Assert.Equal(new[] { 0f, -40f }, shown.Select(b => b.transform.localPosition.y));

        // After 1.25 s the first prompt has risen 42.5 and is half faded; after 1.3 s more, 2.55 s
        // in all, both prompts are gone.
        PlayerLoop.RunFrame(1.25f);
        Assert.Equal(42.5f, shown[0].transform.localPosition.y, 2);
        Assert.Equal(0.5f, shown[0].GetComponent<UIPanel>().alpha, 3);
        PlayerLoop.RunFrame(1.3f);
        Assert.Empty(Shown("PromptBubblingBox"));
        Assert.True(shown[0].IsClosed());

        // A fourth prompt makes the oldest of three give way; boxes come back from the cache.
        PromptBoxMgr.Instance.PopPromtpBubblingBox("a");
        PromptBoxMgr.Instance.PopPromtpBubblingBox("b");
        PromptBoxMgr.Instance.PopPromtpBubblingBox("c");
        PromptBoxMgr.Instance.PopPromtpBubblingBox("d");
        // The texts are sorted before the comparison, so only which texts are shown is checked,
        // not their order.
        Assert.Equal(new[] { "b", "c", "d" }, Shown("PromptBubblingBox").Select(b => b.tipsLabel.text).OrderBy(t => t));
        Assert.Equal(1f, shown[1].GetComponent<UIPanel>().alpha);
        // Only three boxes exist in all, so the new prompts reused cached boxes; shown[1] is one
        // of them, back at full alpha.
        Assert.Equal(3, FormManager.Instance.GetComponentsInChildren<BubblingBox>(true).Length);
    }

    [Fact]
    public void RewardBubblesPlayBatchByBatchInRowsAndRetireOldestFirst()
    {
        Make<AppStart>("AppStart");
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\t_nameId\tquality\ticonId\n1001\t0\t3\t0");
        BubblingBoxManager.Instance.PopMsgBox(new List<UIItemData> { Gold(50) });
        BubblingBoxManager.Instance.PopMsgBox(new List<UIItemData> { new UIGameItemData { pItem = new Item(1001), number = 2 }, Gold(7), Gold(8) });
        PlayerLoop.RunUntil(() => Shown("BubblingBox").Count == 3, 60);
        List<BubblingBox> first = Shown("BubblingBox");
        Assert.Equal(new[] { "Gold×50", "[][-]×2", "Gold×7" }, first.Select(b => b.lbltipsExt.text));
        Assert.Equal(new[] { 4f, -40f, -84f }, first.Select(b => b.transform.localPosition.y));
        Assert.False(first[0].tipsLabel.gameObject.activeSelf);

        // While a batch plays, new lists make one second batch.
        BubblingBoxManager.Instance.PopMsgBox(new List<UIItemData> { Gold(9) });
        BubblingBoxManager.Instance.PopMsgBox(new List<UIItemData> { Gold(10), new UIGameItemData { pItem = new Item(9999) }, Gold(11) });

        // The first box fades and retires before the fourth takes its row, in a box from the cache.
        Assert.True(PlayerLoop.RunUntil(() => !first[0].gameObject.activeSelf, 60));
        Assert.Equal(2, Shown("BubblingBox").Count);
        Assert.True(PlayerLoop.RunUntil(() => Shown("BubblingBox").Any(b => b.lbltipsExt.text == "Gold×8"), 60));
        BubblingBox fourth = Shown("BubblingBox").Single(b => b.lbltipsExt.text == "Gold×8");
        // The fourth bubble reuses a box object from the first batch and takes the top row at y 4.
        Assert.Contains(fourth, first);
        Assert.Equal(4f, fourth.transform.localPosition.y);
        Assert.Equal(1f, fourth.GetComponent<UIPanel>().alpha);

        // No two bubbles stand at one height; an unknown item shows no earlier text.
        List<string> seen = new List<string> { "Gold×50", "[][-]×2", "Gold×7", "Gold×8" };
        // Each polled frame checks that no two shown boxes share a height and adds new texts in
        // the order they first appear. The loop ends once Gold×11 has appeared and every box has
        // gone.
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            List<BubblingBox> shown = Shown("BubblingBox");
            Assert.Equal(shown.Count, shown.Select(b => b.transform.localPosition.y).Distinct().Count());
            seen.AddRange(shown.Select(b => b.lbltipsExt.text).Where(t => !seen.Contains(t)));
            return seen.Contains("Gold×11") && shown.Count == 0;
        }, 300));
        // Both late lists play as one batch in the order given, and item 9999, which has no
        // template row, shows an empty text.
        Assert.Equal(new[] { "Gold×50", "[][-]×2", "Gold×7", "Gold×8", "Gold×9", "Gold×10", "", "Gold×11" }, seen);

        // A box that showed a reward shows a text notice.
        BubblingBox box = BubblingBoxManager.Instance.GetBubblingBox();
        // Showing text on a pooled box turns tipsLabel back on, after reward bubbles had hidden
        // it.
        box.ShowBox("Saved", 0);
        Assert.True(box.tipsLabel.gameObject.activeSelf);
    }

    [Fact]
    public void CombatPowerPopupShowsTheChangeReplacesTheLastAndClosesItself()
    {
        Make<AppStart>("AppStart");
        BubblingBoxManager.Instance.ShowFightChangeView(1000, 1250);
        sdmb_FightValue view = (sdmb_FightValue)FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_FIGHT_VALUE).Single();
        Assert.Equal("1250", view.lblFightValue.text);
        Assert.Equal("+250", view.lblChange.text);

        // Timeline: the calls come at 0 and 1.5 s, and the view is still open at 3 s but closed at
        // 3.5 s, between 1.5 and 2 s after the second call.
        PlayerLoop.RunFrame(1.5f);
        BubblingBoxManager.Instance.ShowFightChangeView(1250, 1200);
        Assert.Same(view, FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_FIGHT_VALUE).Single());
        Assert.Equal("-50", view.lblChange.text);
        PlayerLoop.RunFrame(1.5f);
        Assert.False(view.IsClosed());
        PlayerLoop.RunFrame(0.5f);
        Assert.True(view.IsClosed());

        Assert.IsType<sdmb_AttrChange>(BubblingBoxManager.Instance.GetAttrChangeBox());
    }
}
