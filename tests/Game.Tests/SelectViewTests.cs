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
        NGUITools.AddChild(UIMainLayer.Instance.gameObject, Resources.Load<GameObject>("UI/sdm_SelectView"));
        sdm_SelectView view = sdm_SelectView.Instance;
        Assert.False(view.gameObject.activeSelf);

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

        List<UIItemData> wings = new List<UIItemData> { new UIItemData(), new UIItemData() };
        view.SetItem(SelectViewType.WingView, wings, data => { }, 8);
        Assert.False(view.des.gameObject.activeSelf);
        Assert.Equal(2, view.itemGrid.getComponentsInChildren(false).Count);
        Assert.Same(wings[1], view.itemGrid.GetUIItemSlot(1).GetItemData<UIItemData>());
        Assert.Equal(9, view.panel.depth);

        UICamera.Click(view.transform.Find("Close").gameObject);
        Assert.False(view.gameObject.activeSelf);
        Assert.Null(view.callFunc);
    }
}
