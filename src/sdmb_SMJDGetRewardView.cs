/*
 * Shows the rewards of a finished wipe-out as a grid, with one confirm button that closes the
 * form. SetupArg reads the experience, a currency map and an item map from mArg0 to mArg2. OnReset
 * turns them into grid entries the same way the challenge result form does, but with intro display
 * switched off on experience and currency tiles.
 */
using System;
using System.Collections.Generic;
using ZalleVik;
using MPEventId = System.UInt32;

public class sdmb_SMJDGetRewardView : TableForm
{
    public UIItemGrid RewardGrid;
    public UIButton ConfimBtn;
    private uint mExp;
    private Dictionary<UInt32,UInt32> mCurrencyMap;
    private Dictionary<UInt32,UInt32> mItemidMap;
    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);

        mExp = (uint)p.mArg0;
        mCurrencyMap = (Dictionary<uint,uint>)p.mArg1;
        mItemidMap = (Dictionary<uint,uint>)p.mArg2;
    }

    protected override void OnReset()
    {
        base.OnReset();

        List<UIItemData> list = RewardGrid.InitDataProvider;

        // Zero experience, or no template for the experience item id, adds no tile.
        if (mExp > 0 && ItemPrototype.mTemplateList.ContainsKey(28010002u))
        {
            RewardItem item = new RewardItem();
            item.mCount = mExp;
            item.mItemId = 28010002u;
            item.mCanShowIntro = false;
            list.Add(item);
        }
        foreach (var pair in mCurrencyMap)
        {
            // Currencies whose item id is 0 or has no template are dropped. Item rewards below are
            // added as given, with no template check.
            uint itemId = DataManager.GetCurrencyTypeItemId((CurrencyType)pair.Key);
            if (itemId != 0 && ItemPrototype.mTemplateList.ContainsKey(itemId))
            {
                RewardItem item = new RewardItem();
                item.mCount = pair.Value;
                item.mItemId = itemId;
                item.mCanShowIntro = false;
                list.Add(item);
            }
        }

        foreach (var pair in mItemidMap)
        {
            RewardItem item = new RewardItem();
            item.mCount = pair.Value;
            item.mItemId = pair.Key;
            list.Add(item);
        }

        RewardGrid.DataProvider = list;
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_SHIMENJINDI_GET_REWARD_VIEW;
    }

    public void ClickConfimBtn()
    {
        this.SafeClose();
    }
}
