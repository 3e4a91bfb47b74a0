/*
 * Loads the monster-manual tables from tab-separated text, receives an owned-monster packet, and
 * tests the collection view and two kinds of equip cells. Start is shared by all three tests, so
 * each test begins from the same tables and data. The view test checks type totals, red dots, list
 * order, the level-up effect after an update packet, and opening straight at an item id. The equip
 * tests drive a single cell through each state and read the packets sent or the prompt shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;

public class MonsterManualTests : Scene
{
    /// <summary>
    /// Beasts: wolf (1, sub type 2, level 2), boar (2) and bear (4), both sub type 1; spirits: wisp
    /// (3, level 1). Three wolf cards owned, which the wolf's next level needs.
    /// </summary>
    static void Start()
    {
        Make<AppStart>("AppStart");
        // Each type's total level is the sum of nMaxlevel: Beasts 5 + 5 + 5 = 15, Spirits 3.
        MonsterManual.mTemplateList = DataManager.LoadTable<MonsterManual>("nId\tnItemId\tnMainType\tstrMainName\tnSubType\tstrSubName\tnQuality\tnMaxlevel\n" +
            "1\t8001\t1\tBeasts\t2\tWolf\t2\t5\n2\t8002\t1\tBeasts\t1\tBoar\t2\t5\n3\t8003\t2\tSpirits\t1\tWisp\t3\t3\n4\t8004\t1\tBeasts\t1\tBear\t4\t5");
        MonsterManualLevelUp.mTemplateList = DataManager.LoadTable<MonsterManualLevelUp>("nId\tnMonsterId\tnLevel\tnNeedExp\n1\t1\t2\t3\n2\t2\t0\t1\n3\t3\t1\t2\n4\t4\t0\t1");
        Packets.Recv("4904 u32:2 u32:1 u32:2 u32:3 u32:1 u32:1 u32:8001 i32:3");
    }

    static string[] Names(UIItemGrid grid)
    {
        // Each visible slot reads as its name label followed by its level label, for example
        // "Wolf+2".
        return grid.getComponentsInChildren(false).Cast<sngx_MonsterItemSlot>().Select(s => s.lblName.text + s.lblLevel.text).ToArray();
    }

    [Fact]
    public void TypesSumLevelsListMonstersBySubTypeJumpToAnItemAndPlayTheLevelUpEffect()
    {
        Start();
        Assert.True(sngx_MonsterManualCollectView.CheckRedDot());
        sngx_MonsterManualCollectView view = (sngx_MonsterManualCollectView)UIMainLayer.Instance.PushForm("sngx_MonsterManualCollectView");
        Frames(2);
        // Beasts sum wolf 2, boar 0 and bear 0 to 2 of 15, and show the red dot; Spirits show 1 of
        // 3 without it.
        Assert.Equal(new[] { "Beasts 2/15 True", "Spirits 1/3 False" }, view.gridMonsterTypeList.DataProvider.Cast<sngx_MonsterTypeItemData>()
            .Select(t => t.strTypeName + " " + t.nLevel + "/" + t.nTotalLevel + " " + t.bRedDot));
        // Boar and bear, both sub type 1, come before the wolf, sub type 2.
        Assert.Equal(new[] { "Boar+0", "Bear+0", "Wolf+2" }, Names(view.gridMonsterList));

        // The update for monster 4 shows as Bear+1, and only that slot turns its effect on.
        Packets.Recv("4905 u32:4900 u32:4 u32:1");
        Frames(2);
        Assert.Equal(new[] { "Boar+0", "Bear+1", "Wolf+2" }, Names(view.gridMonsterList));
        Assert.True(((sngx_MonsterItemSlot)view.gridMonsterList.GetUIItemSlot(1)).gbSfx.activeSelf);
        Assert.False(((sngx_MonsterItemSlot)view.gridMonsterList.GetUIItemSlot(0)).gbSfx.activeSelf);

        view.SafeClose();
        Frames(30);
        // 8003 is the wisp's item id, so the view opens on the second type, Spirits, and lists
        // only the wisp.
        view = (sngx_MonsterManualCollectView)UIMainLayer.Instance.PushForm("sngx_MonsterManualCollectView", new FormParamter(8003u));
        Frames(2);
        Assert.Equal(1, view.gridMonsterTypeList.SelectIndex);
        Assert.Equal(new[] { "Wisp+1" }, Names(view.gridMonsterList));

        // After this packet no red dot remains.
        Packets.Recv("4904 u32:1 u32:1 u32:3 u32:0");
        Assert.False(sngx_MonsterManualCollectView.CheckRedDot());
    }

    [Fact]
    public void EquipCandidateSendsOrPromptsByItsState()
    {
        Start();
        StandInServer server = Packets.Connect();
        sngx_MonsterManualEquipItemSlot slot = Cells.Make<sngx_MonsterManualEquipItemSlot>();
        // Shows the cell with the given state, clicks it, and returns the prompt, if any.
        string Click(MonsterManualDef.EquipItemState state)
        {
            Cells.Show(slot, new sngx_MonsterEquipItemData { nMonsterId = 1, nExtValue = 6, nEquipFighting = 120, eState = state });
            slot.OnClickItem();
            return Cells.Prompt();
        }
        Click(MonsterManualDef.EquipItemState.STATE_IS_EQUIPED);
        // An equipped candidate sends 0, 0 and the extra value 6; a replaceable one below sends 1,
        // 1, 6.
        Assert.Equal(new uint[] { 0, 0, 6 }, ServerLink.Take(server, (ushort)ModuleOpcode.CS_MONSTERMANUAL_EQUIP));
        Assert.True(slot.gbEquiped.activeSelf && !slot.gbRedDot.activeSelf);
        // The name comes from the table row for monster 1, and the fighting value is shown as
        // "Power 120".
        Assert.Equal("Wolf/Power 120", slot.lblName.text + "/" + slot.lblFighting.text);
        Click(MonsterManualDef.EquipItemState.STATE_CAN_REPLACE);
        Assert.Equal(new uint[] { 1, 1, 6 }, ServerLink.Take(server, (ushort)ModuleOpcode.CS_MONSTERMANUAL_EQUIP));
        Assert.True(slot.gbReplace.activeSelf && slot.gbRedDot.activeSelf);
        Assert.Equal("A monster of this type is equipped already", Click(MonsterManualDef.EquipItemState.STATE_TYPE_REPEAT));
        Assert.Equal("Collect this monster first", Click(MonsterManualDef.EquipItemState.STATE_NONE));
        // Take removed the two equip packets, so an empty list shows that the two prompting states
        // sent nothing.
        lock (server.Received) Assert.Empty(server.Received);
        server.Stop();
    }

    [Fact]
    public void EquipSlotShowsLockedEmptyOrFilled()
    {
        Start();
        // Slot 1 unlocks at level 30, which is the level the locked prompt quotes.
        MonsterManualDef.mTemplateList = DataManager.LoadTable<MonsterManualDef>("nSlot\tnUnlockLevel\n0\t20\n1\t30");
        sngx_MonsterManualEquipSlotSlot slot = Cells.Make<sngx_MonsterManualEquipSlotSlot>();
        slot.nIndex = 1;
        // With no data the slot shows the lock.
        Cells.Show(slot, null);
        Assert.True(slot.gbLock.activeSelf && !slot.gbAdd.activeSelf);
        slot.OnClickItem();
        Assert.Equal("Unlocks at level 30", Cells.Prompt());
        Cells.Show(slot, new sngx_MonsterItemData { bRed = true });
        Assert.True(slot.gbAdd.activeSelf && slot.gbRedDot.activeSelf && !slot.gbLock.activeSelf);
        // Filled data hides the add mark and the red dot and shows the level as "+3".
        Cells.Show(slot, new sngx_MonsterItemData { nMonsterId = 4, nLevel = 3 });
        Assert.True(!slot.gbAdd.activeSelf && !slot.gbRedDot.activeSelf);
        Assert.Equal("+3", slot.lblLevel.text);
    }
}
