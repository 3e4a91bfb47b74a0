/*
 * Drives a bar of shortcut hints, a wedding invite popup and an activity panel with a two-minute
 * countdown. UpdateCanGetHint adds or removes entries but only marks the list dirty, and Update
 * pushes it into the grid on the next frame. Selecting a grid entry goes through OnSelectHintItem
 * to OpenHintView, which opens the form for that hint type. UpdateActiviteHint starts the
 * countdown, which Update redraws from server time until it expires or OnClickActivate stops it.
 */
using System.Collections.Generic;
using ZalleVik;
using UnityEngine;

public class ShortcutHint : MonoBehaviour
{
    public UIItemGrid mGetHintGrid;
    public GameObject mMarryHint;
    public GameObject mActiviteHint;
    public UIButton mBtnAction;
    public UILabel mActName;
    public UILabel mActTime;

    /// <summary>
    /// Backing list for the grid; the same list instance is reassigned as DataProvider after each
    /// change.
    /// </summary>
    private List<UIItemData> mHintDatas = new List<UIItemData>();
    private Activity mActivity = null;
    private bool mIsCountdown = false;
    private uint mActOpenTime = 0;
    /// <summary>
    /// Dirty flag set by additions and removals, so several changes within one frame cause a single
    /// grid rebuild in Update.
    /// </summary>
    private bool hasChangeHint = false;

    void Awake()
    {
        // Removed again in OnDestroy so the grid keeps no handler pointing at a destroyed
        // component.
        mGetHintGrid._OnSelectChange += OnSelectHintItem;
    }

    void OnDestroy()
    {
        mGetHintGrid._OnSelectChange -= OnSelectHintItem;
    }

    void Update()
    {
        if (hasChangeHint)
        {
            hasChangeHint = false;
            RestHintGrid();
        }

        if (mIsCountdown)
        {
            uint curtime = Hero.MyHero.GameServerTime;
            if (curtime >= mActOpenTime)
            {
                mActOpenTime = 0;
                mIsCountdown = false;
                return;
            }

            // Remaining seconds are split into minutes and seconds, each zero-padded to two
            // digits; for example, 75 seconds left gives minute 1 and second 15, shown as 01 and
            // 15.
            uint minute = ((mActOpenTime - curtime) / 60);
            uint second = (mActOpenTime - curtime) % 60;
            minute = minute % 60;

            string szMinute = minute < 10 ? "0" : string.Empty;
            string szSecond = second < 10 ? "0" : string.Empty;

            if (minute <= 0 && second <= 0)
            {
                mActOpenTime = 0;
                mIsCountdown = false;
            }
            else
            {
                mActTime.text = StringBuilderManager.Format(DataManager.GetStringLangById(103), szMinute + minute, szSecond + second);
            }
        }
    }

    private void RestHintGrid()
    {
        mGetHintGrid.DataProvider = mHintDatas;
        mGetHintGrid.Reposition();
    }

    public void ShowMarryHint()
    {
        mMarryHint.SetActive(true);
    }

    public void CloseMarryHint()
    {
        mMarryHint.SetActive(false);
    }

    public void JoinWedding()
    {
        mMarryHint.SetActive(false);
        Hero.MyHero.GameServerSession.m_MarrySysHandle.SendMarryJoin();
    }

    public void UpdateActiviteHint(uint actId)
    {
        // An unknown activity id leaves the panel and the countdown as they were.
        mActivity = ActivityMgr.Instance.GetActivity(actId);
        if (mActivity != null)
        {
            mBtnAction.gameObject.SetActive(true);
            UILabel lb = mBtnAction.GetComponentInChildren<UILabel>();
            if (lb != null)
            {
                lb.text = mActivity.CommandUrl;
            }

            mActName.text = mActivity.Name;
            mActTime.text = string.Empty;
            mIsCountdown = true;
            // The label counts down from two minutes of server time.
            mActOpenTime = Hero.MyHero.GameServerTime + 120;
        }
    }

    /// <summary>
    /// Builds a new entry with sprite names and a localized title for the type; flashSale sets no
    /// title, so strName stays empty, and an unlisted type gets only mType.
    /// </summary>
    private HintSlotData GetHintDataByType(HintType type)
    {
        HintSlotData data = new HintSlotData();
        data.mType = type;
        switch (type)
        {
            case HintType.benefits:
                data.strIcon = "benefit_icon";
                data.strNameIcon = "welfare_title";
                data.strName = DataManager.GetStringLangById(2134);
                break;
            case HintType.friend:
                data.strIcon = "friend_icon";
                data.strNameIcon = "friend_title";
                data.strName = DataManager.GetStringLangById(2135);
                break;
            case HintType.mail:
                data.strIcon = "main_icon2";
                data.strNameIcon = "mail_title";
                data.strName = DataManager.GetStringLangById(30000128);
                break;
            case HintType.wedding:
                data.strIcon = "main_marry_icon";
                data.strNameIcon = "main_wedding_title";
                data.strName = DataManager.GetStringLangById(402001469);
                break;
            case HintType.marriage:
                data.strIcon = "main_marry_icon";
                data.strNameIcon = "main_marry_title";
                data.strName = DataManager.GetStringLangById(402001470);
                break;
            case HintType.flashSale:
                data.strIcon = "flashsale_icon";
                data.strNameIcon = string.Empty;
                break;
        }

        return data;
    }

    /// <summary>
    /// Adds the hint when it is absent and delete is false; when it is present, CheckHintDatas
    /// removes it if delete is set and isCanDelete allows. Adding a hint that is already present,
    /// or deleting one that is absent, does nothing.
    /// </summary>
    public void UpdateCanGetHint(HintType type, bool delete = false)
    {
        if (!CheckHintDatas(type, delete))
        {
            if (!delete)
            {
                mHintDatas.Add(GetHintDataByType(type));
                hasChangeHint = true;
            }
        }
    }

    /// <summary>
    /// Friend hints stay while friend requests or new chat messages are pending, so a delete
    /// request is ignored until both counts are zero; other types are always removable.
    /// </summary>
    private bool isCanDelete(HintType type)
    {
        if (type == HintType.friend)
        {
            if (Hero.MyHero.m_Social.friendBeAddList.Count > 0 || Hero.MyHero.GameServerSession.m_ChatSocialHandler.m_NewMsgGuid.Count > 0)
                return false;
        }

        return true;
    }


    /// <summary>
    /// Returns true whenever an entry of the type exists, whether or not it was removed; at most
    /// one matching entry is handled per call.
    /// </summary>
    private bool CheckHintDatas(HintType type, bool delete = false)
    {
        foreach (UIItemData d in mHintDatas)
        {
            HintSlotData hintData = d as HintSlotData;
            if (hintData != null && hintData.mType == type)
            {
                if (delete && isCanDelete(type))
                {
                    mHintDatas.Remove(d);
                    hasChangeHint = true;
                }
                // Returning straight after Remove ends the foreach before the changed list is
                // enumerated again, which would otherwise throw.
                return true;
            }

        }

        return false;
    }

    private void OnSelectHintItem(UIItemSlot selectItem, UIItemSlot oldSelectItem)
    {
        if (selectItem == null)
            return;

        HintSlotData data = selectItem.GetItemData<HintSlotData>();
        if (data != null)
        {
            OpenHintView(data.mType);
        }
    }

    private void OpenHintView(HintType type)
    {
        if (type == HintType.benefits)
        {
            UIMainLayer.Instance.PushForm("sg_BenefitView", new FormParamter(FUNC_FORM_ARG.BENIFIT_LEVEL));
        }
        else if (type == HintType.friend)
        {
            // Pending friend requests take priority: the add-friend view opens if any exist,
            // otherwise the recent-contacts tab.
            if (Hero.MyHero.m_Social.friendBeAddList.Count > 0)
                UIMainLayer.Instance.PushForm("sngx_AddFriendView", null);
            else
                UIMainLayer.Instance.PushForm("sngx_FriendsTableForm", new FormParamter(FUNC_FORM_ARG.SHOW_RECENT));
        }
        else if (type == HintType.mail)
        {
            UIMainLayer.Instance.PushForm("sngx_FriendsTableForm", new FormParamter(FUNC_FORM_ARG.SHOW_MAIL));
        }
        else if (type == HintType.marriage)
        {
            UIMainLayer.Instance.PushForm("sngx_MarryTableForm", new FormParamter(FUNC_FORM_ARG.SHOW_MARRIAGE_LOOK));
        }
        else if (type == HintType.wedding)
        {
            WeddingData data = Hero.MyHero.GameServerSession.m_MarrySysHandle.mWeddingData;
            // If the hero is either partner in the current wedding, the join popup shows instead
            // of the marriage form.
            if (data.PlayerGuid == Hero.MyHero.Guid || data.MateGuid == Hero.MyHero.Guid)
                ShowMarryHint();
            else
                UIMainLayer.Instance.PushForm("sngx_MarryTableForm", new FormParamter(FUNC_FORM_ARG.SHOW_MARRIAGE_START));
        }
        else if (type == HintType.flashSale)
        {
            UIMainLayer.Instance.PushForm("sg_FlashSaleForm", null);
        }
    }

    public void OnClickActivate()
    {
        HyperlinkHelper helper = mBtnAction.GetComponent<HyperlinkHelper>();
        // Without a HyperlinkHelper the click does nothing; otherwise the countdown stops and the
        // button hides before the link action runs.
        if (helper != null)
        {
            mIsCountdown = false;
            mBtnAction.gameObject.SetActive(false);
            helper.OnClickEvent();
        }
    }
}

/// <summary>
/// Grid entry for one hint; mType drives both removal matching and which form opens when the entry
/// is selected.
/// </summary>
public class HintSlotData : UIItemData
{
    public string strIcon;
    public string strNameIcon;
    public string strName = string.Empty;
    public HintType mType;
}
