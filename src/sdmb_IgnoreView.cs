/*
 * Lists the hero's ignored players, filters them by search text, and removes one when its row is
 * selected. Selection sends a delete request, and the list refreshes when a SOCIAL_REMOVE_IGNORE
 * event arrives while the view is active.
 */
using ZalleVik;
using System.Collections.Generic;

public class sdmb_IgnoreView : TableForm 
{
    public UIInput mInput;
    public UIItemGrid mGrid;

    protected override void Awake()
    {
        base.Awake();
        
        mGrid._OnSelect = OnDeleteIgnore;
    }

    protected override void OnReset()
    {
        base.OnReset();

        mGrid.DataProvider = Hero.MyHero.m_Social._IgnoreList;
    }

    public void OnSearch()
    {
        List<UIItemData> list = new List<UIItemData>();
        foreach (SocialItemData item in Hero.MyHero.m_Social._IgnoreList)
        {
            string searchStr = mInput.value.ToString();
            // Matches a substring of either the name or the GUID's string form. An empty search
            // matches every entry, because every string contains the empty string.
            if (item.m_strName.Contains(searchStr)
                || item.m_socialGuid.ToString().Contains(searchStr))
            {
                list.Add(item);
            }
        }

        mGrid.DataProvider = list;
        // An empty result still replaces the grid contents, and then a prompt is shown.
        if (list.Count <= 0)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(59000), true);
        }
    }

    public void OnDeleteIgnore(UIItemSlot slot)
    {
        if (slot != null)
        {
            SocialItemData data = slot.GetItemData<SocialItemData>();
            Hero.MyHero.GameServerSession.m_ChatSocialHandler.SendSocialDel(data.m_socialGuid, 1);
        }
    }

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (args.Type == MPETypes.SOCIAL_REMOVE_IGNORE)
        {
            Dirty(true);
        }
    }
}
