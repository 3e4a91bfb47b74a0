/*
 * Shows the outcome of one challenge attempt and lets the player either continue to the next layer
 * or leave the instance. SetupArg reads the success flag, the experience and two reward maps from
 * the form arguments, so it must run before Open and OnReset use them. Open sets the win or lose
 * sprite, tips and buttons. OnReset fills the reward grid only on success. Each click handler
 * closes the form before sending its server request.
 */
using System;
using System.Collections.Generic;
using ZalleVik;
using MPEventId = System.UInt32;
public class sdmb_SMJDChallengeResult : TableForm
{
    public UISprite SuccessOrFail;
    public UIItemGrid RewardGrid;
    public UIButton LeaveBtn;
    public UIButton ContinueBtn;
    public UILabel  GetRewardTips;
    public UILabel FailedTips;
    private bool IsSuccess;
    uint Exp;
    Dictionary<uint,uint> mCurrencyMap;
    Dictionary<uint,uint> mItemidMap;
    public override void SetupArg(FormParamter p)
    {
	    base.SetupArg(p);
        // mArg0 to mArg3 are cast directly, so a caller must pass a bool, a uint and two
        // Dictionary<uint,uint> maps in that order, or the cast throws.
        IsSuccess = (bool)p.mArg0;
        Exp = (uint)p.mArg1;
        mCurrencyMap = (Dictionary<uint,uint>)p.mArg2;
        mItemidMap = (Dictionary<uint,uint>)p.mArg3;
    }

    public override void Open()
    {
        base.Open();
        if (IsSuccess)
        {
            AppGame.Instance.PlayAudio("1013_ui_win", false);

            SuccessOrFail.spriteName = "success";
            GetRewardTips.gameObject.SetActive(true);
            FailedTips.gameObject.SetActive(false);

            // Level 100 is treated as the top layer. There is no next challenge there, so only the
            // leave button is offered.
            if (Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel == 100)
            {
                ContinueBtn.gameObject.SetActive(false);
                UnityHelper.ShowOrHideBtn(LeaveBtn, true, DataManager.GetStringLangById(17033), string.Empty, 25);
            }
            else
            {
                ContinueBtn.gameObject.SetActive(true);
                UnityHelper.ShowOrHideBtn(LeaveBtn, true, DataManager.GetStringLangById(400001053), string.Empty, 25);
            }
        }
        else
        {
            AppGame.Instance.PlayAudio("1014_ui_lose", false);

            SuccessOrFail.spriteName = "fail";
            GetRewardTips.gameObject.SetActive(false);
            FailedTips.gameObject.SetActive(true);
            ContinueBtn.gameObject.SetActive(false);
            UnityHelper.ShowOrHideBtn(LeaveBtn, true, DataManager.GetStringLangById(1), string.Empty, 25);
        }
        Hero.MyHero.Controller.ManulReleaseCombp();

        // ContinueBtn may just have been shown or hidden, so the grid holding the buttons is
        // repositioned to lay out only the visible ones.
        if (LeaveBtn.GetComponentInParent<UIItemGrid>() != null)
        {
            LeaveBtn.GetComponentInParent<UIItemGrid>().Reposition();
        }
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_SHIMENJINDI_CHALLENGE_RESULT_VIEW;
    }

    protected override void OnReset()
    {
        base.OnReset();
        if (IsSuccess)
        {
            List<UIItemData> list = RewardGrid.InitDataProvider;
            // The experience tile is added only when Exp is nonzero and the item template exists,
            // so zero experience shows no tile.
            if (Exp > 0 && ItemPrototype.mTemplateList.ContainsKey(28010002u))
            {
                RewardItem item = new RewardItem();
                item.mCount = Exp;
                item.mItemId = 28010002u;
                item.mCanShowIntro = true;
                list.Add(item);
            }
            foreach (var pair in mCurrencyMap)
            {
                // Each currency key is converted to its item id. A currency whose item id is 0, or
                // has no item template, is skipped.
                uint itemId = DataManager.GetCurrencyTypeItemId((CurrencyType)pair.Key);
                if (itemId != 0 && ItemPrototype.mTemplateList.ContainsKey(itemId))
                {
                    RewardItem item = new RewardItem();
                    item.mCount = pair.Value;
                    item.mItemId = itemId;
                    item.mCanShowIntro = true;
                    list.Add(item);
                }
            }

            // Item rewards are added without a template check and keep RewardItem's default
            // mCanShowIntro.
            foreach (var pair in mItemidMap)
            {
                RewardItem item = new RewardItem();
                item.mCount = pair.Value;
                item.mItemId = pair.Key;
                list.Add(item);
            }

            RewardGrid.DataProvider = list;
        }
        else
        {
            RewardGrid.DataProvider = null;
        }
    }

    public void ClickContinueBtn()
    {
        // The form closes first. Then the continue request goes to the server and auto combat
        // restarts for the next layer.
        this.SafeClose();
        Hero.MyHero.GameServerSession.m_TeamHandler.SendGoOnChallenge();
        Hero.MyHero.Controller.StartAutoCombat(true);
    }

    public void ClickLeaveBtn()
    {
        this.SafeClose();
        Hero.MyHero.GameServerSession.SendLeaveInstance(true);
    }
}
