using UnityEngine;
using ZalleVik;

/// <summary>
/// A monster cell of the manual: the card's icon, name and level, and the level-up effect.
/// </summary>
public class sngx_MonsterItemSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UILabel lblName;
    public UILabel lblLevel;
    public GameObject gbSfx;

    protected override void OnReset()
    {
        base.OnReset();
        sngx_MonsterItemData data = GetItemData<sngx_MonsterItemData>();
        if (data != null && data.mMonsterManual != null)
        {
            DataManager.GetItemIconPath(data.mMonsterManual.nItemId, sprIcon);
            lblName.text = data.mMonsterManual.strSubName;
            lblLevel.text = StringBuilderManager.Format("+{0}", data.nLevel);
        }
    }

    /// <summary>Plays the level-up effect again from its start.</summary>
    public void ShowSfx()
    {
        gbSfx.SetActive(false);
        gbSfx.SetActive(true);
    }
}
