/*
 * Displays a number sprite on a UI item slot, rebuilding the sprite name on each reset from the
 * chosen style prefix and the id of the slot's AttrRandPair data.
 */
using UnityEngine;
using ZalleVik;

public class FightNumSlot : UIItemSlot
{
    public UISprite m_NumSpr;
    public NumStyle mStyle = NumStyle.special;
    private AttrRandPair att;
    #region 成员方法
    protected override void OnReset()
    {
        base.OnReset();
        att = GetItemData<AttrRandPair>();
        // Without AttrRandPair data the sprite keeps whatever name it already had.
        if (att != null)
        {
            m_NumSpr.spriteName = GetNumSprName(att.id);
        }
    }

    /// <summary>
    /// Builds the name as style prefix plus the decimal number, e.g. special style with 7 gives
    /// fighting_special_7; a style value outside the enum yields just "7".
    /// </summary>
    string GetNumSprName(uint num)
    {
        string name = string.Empty;
        switch (mStyle)
        {
            case NumStyle.normal:
                name = "fighting_";
                break;
            case NumStyle.main:
                name = "fighting_main_";
                break;
            case NumStyle.special:
                name = "fighting_special_";
                break;
            case NumStyle.vip:
                name = "vip_";
                break;
        }
        return name + num.ToString();
    }
    #endregion

    #region 嵌套类
    public enum NumStyle
    {
        normal,
        main,
        special,
        vip
    }
    #endregion
}
