using UnityEngine;
using ZalleVik;

/// <summary>
/// An attribute row: name and value, and where the view has them the next value with its arrow
/// (hidden at the max level) and the effect of a change.
/// </summary>
public class sngx_AttrPairItemSlot : UIItemSlot
{
    public UILabel lblName;
    public UILabel lblValue;
    public UILabel lblNextValue;
    public GameObject gbSfx;

    protected override void OnReset()
    {
        base.OnReset();
        sngx_AttrPairItemData data = GetItemData<sngx_AttrPairItemData>();
        if (data == null)
        {
            return;
        }
        lblName.text = data.bIsStringId ? DataManager.GetStringLangById(data.nId) : DataManager.GetLocationStringPlayerAttr(data.nId);
        lblValue.text = data.nValue.ToString();
        if (lblNextValue != null)
        {
            lblNextValue.gameObject.SetActive(!data.bIsMax);
            lblNextValue.text = data.nNextValue.ToString();
        }
    }

    /// <summary>Plays the change effect again from its start.</summary>
    public void ShowSfx()
    {
        if (gbSfx != null)
        {
            gbSfx.SetActive(false);
            gbSfx.SetActive(true);
        }
    }
}
