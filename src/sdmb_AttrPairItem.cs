/*
 * Fills one attribute row on reset: the localized attribute name, the value, and an optional total
 * in parentheses.
 */
using ZalleVik;
using UnityEngine;

public class sdmb_AttrPairItem : UIItemSlot {
    public UILabel _propertyName;
    public UILabel _propertyVal;
    public UILabel _propertytotalVal;
    public bool isAdd = false;

    protected override void OnReset()
    {
        base.OnReset();
        AttrPairSlot data = GetItemData<AttrPairSlot>();
        if (data != null)
        {
            _propertyName.text = DataManager.GetLocationStringPlayerAttr(data.id);
            if (data.isPercent == true)
            {
                // Percent values are stored scaled by 10000, so 1500 shows as 0.15, or +0.15 when
                // isAdd is set.
                if (isAdd == false)
                    _propertyVal.text = (data.value / 10000f).ToString();
                else
                    _propertyVal.text ="+"+ (data.value / 10000f);
            }
            else
            {
                if (isAdd == false)
                    _propertyVal.text = data.value.ToString();
                else
                    _propertyVal.text = "+"+data.value.ToString();
            }
            // The total label is optional on this row.
            if (_propertytotalVal != null)
            {
                // An empty total clears the label so a reused row shows no stale total.
                if (data.totalValue!= string.Empty)
                    _propertytotalVal.text = "(" + data.totalValue + ")";
                else
                    _propertytotalVal.text = string.Empty;
            }

        }
    }
}
