/*
 * Fills one ignore-list row from its SocialItemData on reset: name, level, and a class icon sized
 * to its sprite.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_IgnoreSlot : UIItemSlot
{
    public UILabel mName;
    public UILabel mLevel;
    public UISprite mClass;

    protected override void OnReset()
    {
        base.OnReset();

        SocialItemData data = GetItemData<SocialItemData>();
        mName.text = data.m_strName;
        mLevel.text = data.m_level.ToString();
        mClass.spriteName = IconSet.Instance.GetNewMenPaiIconCheckStr(data.m_class);
        mClass.MakePixelPerfect();
    }
}
