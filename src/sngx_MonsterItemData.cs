using ZalleVik;

/// <summary>
/// A monster of the manual: its id and level; its manual row and sub type follow from the id. In
/// an equip slot, monster id 0 is an empty slot (bRed when something can go in).
/// </summary>
public class sngx_MonsterItemData : UIItemData
{
    public uint nMonsterId;
    public uint nLevel;
    public bool bRed;
    public uint nEquipFighting;

    public MonsterManual mMonsterManual
    {
        get
        {
            MonsterManual mm;
            return MonsterManual.mTemplateList.TryGetValue(nMonsterId, out mm) ? mm : null;
        }
    }

    public uint nSubType
    {
        get
        {
            MonsterManual mm = mMonsterManual;
            return mm == null ? 0 : mm.nSubType;
        }
    }

    /// <summary>Shows the card item's introduction.</summary>
    public void ShowTips()
    {
        MonsterManual mm = mMonsterManual;
        if (mm != null)
        {
            UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(mm.nItemId, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, sdmb_ItemIntroduceForm.ButtonType.NoSource));
        }
    }
}
