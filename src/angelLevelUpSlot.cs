/*
 * A slot that shows one AttrRandPair from its item data: the attribute name from DataManager by
 * id, plus the current value and nextValue as text. Any label that is missing, or all of them when
 * the item data is absent, is left unchanged.
 */
using UnityEngine;
using ZalleVik;

public class angelLevelUpSlot : ZalleVik.UIItemSlot
{
    public UILabel attName;
    public UILabel attValue;
    public UILabel nextAttValue;
    private AttrRandPair attData;
    protected override void OnReset()
    {
        base.OnReset();
        attData = GetItemData<AttrRandPair>();
        if (attData != null)
        {
            if (attName != null)
            {
                attName.text = DataManager.GetLocationStringPlayerAttr(attData.id);
            }
            if (attValue != null)
            {
                attValue.text = attData.value.ToString();
            }
            if (nextAttValue != null)
            {
                nextAttValue.text = attData.nextValue.ToString();
            }
        }
    }
}
