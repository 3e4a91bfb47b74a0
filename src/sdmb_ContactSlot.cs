using UnityEngine;
using ZalleVik;

/// <summary>
/// Row of the contact list: name, level, class icon, and the mark for unread whispers.
/// </summary>
public class sdmb_ContactSlot : UIItemSlot
{
    public UILabel m_name;
    public UILabel m_level;
    public UISprite m_class;
    public GameObject m_hasNew;

    protected override void OnReset()
    {
        base.OnReset();

        sdmb_ContactsView.ContactData data = GetItemData<sdmb_ContactsView.ContactData>();
        if (data == null)
        {
            return;
        }
        m_name.text = data.mName;
        m_level.text = data.mLevel.ToString();
        m_class.spriteName = IconSet.Instance.GetNewMenPaiIconCheckStr(data.mClass);
        m_hasNew.SetActive(Hero.MyHero.GameServerSession.m_ChatSocialHandler.m_NewMsgGuid.Contains(data.mGuid));
    }
}
