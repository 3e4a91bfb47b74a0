/*
 * Fills the mount template tables and the cached character-detail mount info, then opens
 * sg_CharDetailMountView. After two frames it checks that the view's labels, model, attribute
 * grid, mount list and skill list follow that data.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class CharDetailMountTests : Scene
{
    [Fact]
    public void MountDetailShowsNameModelPowerSummedAttributesIllusionsAndSkills()
    {
        Make<AppStart>("AppStart");
        ItemMount.mTemplateList = DataManager.LoadTable<ItemMount>("id\tnameid\tmoudleid\n300\t110014\t4100");
        MountLevelUp.mTemplateList = DataManager.LoadTable<MountLevelUp>("nId\tnUnlockMount\tnOrder\tarrActivedAttr\n5\t300\t3\t1:100,2:50");
        MountAyakashiLevelUp.mTemplateList = DataManager.LoadTable<MountAyakashiLevelUp>("nId\tarrActivedAttr\n2001\t1:20,3:7");
        MountIllusionLevelUp.mTemplateList = DataManager.LoadTable<MountIllusionLevelUp>("nId\tarrActivedAttr\n7002\t2:5,4:0");
        CharacterMountInfo mount = ServerDataCache.Instance._charDetailInfo._charMountInfo = new CharacterMountInfo();
        mount.m_nMountLevelUpId = 5;
        mount.m_nMountnualFighting = 1234;
        mount.m_dicAyakashiLevel[1] = 2001;
        mount.m_dicIllusionLevel[7] = 7002;
        // Illusion 8 points at 8000, which has no table row, and skill 2 is 9002000; the test
        // expects neither to be listed.
        mount.m_dicIllusionLevel[8] = 8000;
        mount.m_dicSkillLevel[1] = 9001003;
        mount.m_dicSkillLevel[2] = 9002000;
        sg_CharDetailMountView view = (sg_CharDetailMountView)UIMainLayer.Instance.PushForm("sg_CharDetailMountView");
        Frames(2);

        Assert.Equal("Max  Order 3/1234", view.lblMountName.text + "/" + view.lblFighting.text);
        Assert.Equal(4100u, view.mUIModel.mCurModelId);
        // Worked sum: row 5 gives 1:100 and 2:50, ayakashi 2001 adds 1:20 and 3:7, and illusion
        // 7002 adds 2:5 and 4:0. So the grid shows 120, 55 and 7, and leaves out attribute 4,
        // whose value is zero.
        Assert.Equal(new[] { "Attack 120", "Defence 55", "Health 7" }, view.gridAttrList.getComponentsInChildren(false).Cast<sngx_AttrPairItemSlot>().Select(s => s.lblName.text + " " + s.lblValue.text));
        Assert.Equal(90, view.m_bg.height);
        Assert.Equal(new uint[] { 7, 2 }, view.gridMountList.DataProvider.Cast<sg_CharDetailMountItemData>().SelectMany(m => new[] { m.nMountId, m.nLevel }));
        Assert.Equal(new uint[] { 9001003 }, view.gridSkillList.DataProvider.Cast<sg_CharDetailMountSkillItemData>().Select(s => s.nSkillId));
        Assert.False(view.gbMountEmpty.activeSelf || view.gbSkillEmpty.activeSelf);
    }
}
