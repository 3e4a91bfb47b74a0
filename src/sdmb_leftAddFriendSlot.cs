/*
 * Fills a row for a recent teammate who can be added as a friend, and opens the contact popup for
 * that teammate. Rows with a negative index, or for players already on the friend list, are
 * hidden. Null data leaves the row as it was.
 */
using ZalleVik;
using UnityEngine;

public class sdmb_leftAddFriendSlot : UIItemSlot
{
    public UILabel mlevel;
    public UISprite mClass;
    public UILabel mName;
    public UILabel mFrom;
    private TeamCacheAllMemberData data;
    protected override void OnReset()
    {
        base.OnReset();
        if (nIndex <= -1) 
        {
            NGUITools.SetActive(gameObject, false);
            return;
        } 
        data = GetItemData<TeamCacheAllMemberData>();
        if (data == null)
            return;
        
        var info = data.info;
        if (Hero.MyHero.m_Social.IsFriend(info.guid))
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        mlevel.text = info.lastLevel.ToString();
        mClass.spriteName = IconSet.Instance.GetNewMenPaiIconCheckStr(info.cls);
        mClass.MakePixelPerfect();
        mName.text = info.name;
        mFrom.text = DataManager.GetTeamTargetStringById(data.teamFrom);
        
    }

    public void OpenPopup()
    {
        if (data == null)
            return;
        // Packs the teammate into a ContactData, the shape the contacts view uses. The popup is
        // pushed with the GUID, that data and true.
        sdmb_ContactsView.ContactData c = new sdmb_ContactsView.ContactData();
        c.mClass = data.info.cls;
        c.mGangID = data.info.mGangId;
        c.mGuid = data.info.guid;
        c.mIntimacy = 0;
        c.mLevel = data.info.lastLevel;
        c.mName = data.info.name;
        c.mIsFriend = false;

        UIMainLayer.Instance.PushForm("sg_ContactPopup",
                new FormParamter(c.mGuid, c, true));

    }

}
