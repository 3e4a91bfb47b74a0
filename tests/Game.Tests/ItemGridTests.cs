/*
 * Builds a soft-clipped scroll view from a JSON prefab description and fills its item grid with
 * ten entries. It then checks the cells cloned from the hidden template, selection by click and by
 * index with the events it raises, and scroll positions when jumping to an item. The grid is then
 * cleared and rebuilt as two-per-line grids, top- and bottom-pivoted, to check the up/down arrow
 * callback and bottom alignment.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZalleVik;

public class ItemGridTests : Scene
{
    // A list 60 high over cells 100 high: scrolled to item k, the item's top sits at the view's top
    // and the content at 100 * k - 20.
    const string List = """
        { "components": [
            { "type": "UIPanel", "fields": { "mClipping": "SoftClip", "mClipRange": [0, 0, 300, 60], "mClipSoftness": [0, 0] } },
            { "type": "UIScrollView", "fields": { "movement": "Vertical", "contentPivot": "Top" } } ],
          "children": [ { "name": "Grid", "components": [ { "type": "UIItemGrid", "fields": { "m_template": "#Grid/Template", "arrangement": "Vertical", "cellHeight": 100 } } ],
            "children": [ { "name": "Template", "components": [
              { "type": "UIItemSlot", "fields": { "mSelectSprite": "#Grid/Template/Select", "instantTween": true } },
              { "type": "UISprite", "fields": { "mWidth": 300, "mHeight": 100 } },
              { "type": "UIButton", "fields": { "onClick": [ { "mTarget": "#Grid/Template", "mMethodName": "OnClickItem" } ] } } ],
              "children": [ { "name": "Select", "components": [ { "type": "UISprite" } ] } ] } ] } ] }
        """;

    /// <summary>
    /// A missing slot shows as -1, so the event text can record that there was no earlier
    /// selection.
    /// </summary>
    static int Index(UIItemSlot slot)
    {
        return slot == null ? -1 : slot.nIndex;
    }

    [Fact]
    public void GridFillsCellsFromItsTemplateSelectsAndScrollsToAnIndex()
    {
        GameObject view = Object.Instantiate(PrefabReader.Read(List, "List"));
        UIItemGrid grid = view.GetComponentInChildren<UIItemGrid>();
        List<UIItemData> data = new List<UIItemData>();
        for (int i = 0; i < 10; i++)
        {
            data.Add(new UIItemData());
        }
        List<string> events = new List<string>();
        grid._OnSelectChange = (slot, old) => events.Add("change " + Index(slot) + " " + Index(old));
        grid._OnSelect = slot => events.Add("select " + Index(slot));

        grid.DataProvider = data;
        List<UIItemSlot> slots = grid.getComponentsInChildren(false);
        Assert.Equal(10, slots.Count);
        Assert.False(grid.m_template.activeSelf);
        Assert.Same(data[6], slots[6].GetItemData<UIItemData>());
        // Cell 6 is named "1006" and sits at -600, which is 6 cells of height 100 below the first.
        Assert.Equal("1006", slots[6].name);
        Assert.Equal(-600f, slots[6].transform.localPosition.y);

        events.Clear();
        UICamera.Click(slots[5].gameObject);
        Assert.True(slots[5].IsSelected);
        grid.SelectItemSlot(3);
        Assert.False(slots[5].IsSelected);
        Assert.Same(slots[3], grid.SelectItem);
        // For each selection, the change event comes before the select event, and the first click
        // reports no previous slot as -1.
        Assert.Equal(new[] { "change 5 -1", "select 5", "change 3 5", "select 3" }, events);

        grid.SelectItemSlotWithData(data[4]);
        // Item 4 gives 100 * 4 - 20 = 380, item 2 gives 180 and item 0 gives -20, as the layout
        // note at the top states.
        Assert.Equal(380f, view.transform.localPosition.y, 3);
        grid.SelectItemSlotWithData(data[2], (left, right) => left == right);
        Assert.Equal(180f, view.transform.localPosition.y, 3);
        grid.SelectAutoItemSlot();
        Assert.Same(slots[0], grid.SelectItem);
        Assert.Equal(-20f, view.transform.localPosition.y, 3);
        // With only ten items, 50 gives 880, which is 100 * 9 - 20, the same position as the last
        // item.
        grid.AutoScrollWithContraint(50);
        Assert.Equal(880f, view.transform.localPosition.y, 3);

        // Cleared with centre and arrow callbacks set, nothing is below.
        List<string> arrows = new List<string>();
        grid._OnCenterSelect = slot => { };
        grid._OnShowUpOrDown = (up, show) => arrows.Add(up + " " + show);
        grid.DataProvider = null;
        // The last arrow report after clearing is the down arrow hidden.
        Assert.Equal("False False", arrows[arrows.Count - 1]);

        // Rows of two, five items: item 4's row is the last, partly below the view, so the down
        // arrow shows. Bottom-pivoted with ten, item 4's row (2 of 5) ends at the view's bottom.
        string rows = List.Replace("\"Vertical\", \"cellHeight\"", "\"Horizontal\", \"maxPerLine\": 2, \"cellWidth\": 150, \"cellHeight\"");
        view = Object.Instantiate(PrefabReader.Read(rows, "Rows"));
        grid = view.GetComponentInChildren<UIItemGrid>();
        grid._OnShowUpOrDown = (up, show) => arrows.Add(up + " " + show);
        grid.DataProvider = data.GetRange(0, 5);
        grid.AutoScrollWithContraint(4);
        Assert.Equal("False True", arrows[arrows.Count - 1]);
        view = Object.Instantiate(PrefabReader.Read(rows.Replace("\"Top\"", "\"Bottom\""), "Rows"));
        grid = view.GetComponentInChildren<UIItemGrid>();
        grid.DataProvider = data;
        grid.AutoScrollWithContraint(4);
        Assert.Equal(220f, view.transform.localPosition.y, 3);
    }
}
