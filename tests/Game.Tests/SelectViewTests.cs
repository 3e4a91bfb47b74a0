/*
 * Drives the shared select popup. Each SelectViewType sets its own title and empty-list hint from
 * language strings. The panel depth is the depth argument plus one. Entries are laid out in a
 * scrollable column, and clicking one passes its data to the callback and hides the popup. Close
 * hides the popup without calling the callback and clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZalleVik;

public class SelectViewTests : Scene
{
    [Fact]
    public void SelectPopupShowsTheListWithTitleAndEmptyHintPerTypeAndCloses()
    {
        Make<AppStart>("AppStart");
        sdm_SelectView view = sdm_SelectView.Instance;
        Assert.False(view.gameObject.activeSelf);

        // Depth argument 5 gives panel depth 6, and 8 gives 9 further down. An empty list shows
        // the description hint.
        view.SetItem(SelectViewType.EquipView, new List<UIItemData>(), null, 5, 4);
        Assert.True(view.gameObject.activeSelf);
        Assert.Equal(DataManager.GetStringLangById(30000427), view.nameLbl.text);
        Assert.Equal(DataManager.GetStringLangById(30000429), view.des.text);
        Assert.True(view.des.gameObject.activeSelf);
        Assert.Equal(6, view.panel.depth);

        view.SetItem(SelectViewType.WingView, new List<UIItemData>(), null, 5);
        Assert.Equal(DataManager.GetStringLangById(30000431), view.nameLbl.text);
        Assert.Equal(DataManager.GetStringLangById(30000436), view.des.text);
        Assert.NotEqual(view.nameLbl.text, DataManager.GetStringLangById(30000427));

        List<UIItemData> wings = new List<UIItemData>();
        for (int i = 0; i < 6; i++) wings.Add(new UIItemData());
        UIItemData chosen = null;
        // Six entries hide the empty hint and fill six slots in order, so slot 1 holds wings[1].
        view.SetItem(SelectViewType.WingView, wings, data => chosen = data, 8);
        Assert.False(view.des.gameObject.activeSelf);
        Assert.Equal(6, view.itemGrid.getComponentsInChildren(false).Count);
        Assert.Same(wings[1], view.itemGrid.GetUIItemSlot(1).GetItemData<UIItemData>());
        Assert.Equal(9, view.panel.depth);

        // The entries stand in a column: scrolling to the sixth brings it into the clip; a click chooses it.
        Frames(1);
        // Scrolling to index 5 must bring the sixth slot's local y inside the clip's vertical
        // span, which is centre y plus or minus half the height w.
        view.itemGrid.AutoScrollWithContraint(5);
        Transform scroll = view.transform.Find("Scroll");
        Vector4 clip = scroll.GetComponent<UIPanel>().finalClipRegion;
        GameObject sixth = view.itemGrid.GetUIItemSlot(5).gameObject;
        Assert.InRange(scroll.InverseTransformPoint(sixth.transform.position).y, clip.y - clip.w / 2, clip.y + clip.w / 2);
        UICamera.Click(sixth);
        Assert.Same(wings[5], chosen);
        Assert.False(view.gameObject.activeSelf);

        // The callback would set chosen to null, so chosen staying non-null after Close proves the
        // callback was not called.
        view.SetItem(SelectViewType.WingView, wings, data => chosen = null, 8);
        UICamera.Click(view.transform.Find("Close").gameObject);
        Assert.NotNull(chosen);
        Assert.False(view.gameObject.activeSelf);
        Assert.Null(view.callFunc);
    }
}
