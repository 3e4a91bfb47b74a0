/*
 * Holds the local player's VIP state from the server: level, claimed gift ids, trial expiry, and
 * per-service counters keyed by service type. LoadPlayerVipPacket replaces this state in packet
 * order. It then calls CalcVip to rebuild the allowances for the current level from the VipService
 * templates and refreshes the VIP tutorial hints. Query methods combine the base allowance,
 * purchased extras and special extras into a maximum next to a used count. Service types of 10000
 * and above are cards that carry an expiry time in cardsTimes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//玩家VIP信息
public class VipManager
{
    /// <summary>
    /// vip体验过期时间
    /// </summary>
    public uint m_vipExperienceExpired;

    public int m_vipLevel;
    public int m_vipRealLevel;      //根据消费换算得到的VIP等级
    public uint m_adduprmb;         //根据rmb的充值总数换算成积分
    public uint m_totalGold;        //在生成角色时发送过来的充值总额。

    /// <summary>
    /// 最后领取奖励的时间
    /// </summary>
    public uint m_lastgettime;

    /// <summary>
    /// 领取过的大礼包
    /// </summary>
    public List<uint> m_HasGetGifts = new List<uint>();

    /// <summary>
    /// Service type to base allowance (data0) for the current VIP level, rebuilt by CalcVip.
    /// </summary>
    public Dictionary<uint, uint> vipMapService;
    /// <summary>
    /// Service type to times used; cleared on each full load and by ResetTimes.
    /// </summary>
    public Dictionary<uint, uint> vipNowCount;
    /// <summary>
    /// Service type to extra count, read from the packet's fourth field per service.
    /// </summary>
    public Dictionary<uint, uint> vipSpecialUse;
    /// <summary>
    /// Service type to the maximum number of purchases (data1) for the current VIP level.
    /// </summary>
    public Dictionary<uint, uint> vipMapBuyMaxCount;
    /// <summary>
    /// Service type to the number of purchases already made.
    /// </summary>
    public Dictionary<uint, uint> vipNowBuyCount;
    /// <summary>
    /// Card service type to expiry time, compared against Hero.MyHero.GameServerTime.
    /// </summary>
    public Dictionary<uint, uint> cardsTimes = new Dictionary<uint, uint>();


    public VipManager()
    {
        vipMapService = new Dictionary<uint, uint>();
        vipNowCount = new Dictionary<uint, uint>();
        vipSpecialUse = new Dictionary<uint, uint>();
        vipMapBuyMaxCount = new Dictionary<uint, uint>();
        vipNowBuyCount = new Dictionary<uint, uint>();
    }

    // 清空
    public void Clear()
    {
        // Resets only the level and trial expiry; counters and gifts stay until the next load.
        m_vipLevel = 0;
        m_vipExperienceExpired = 0;
    }

    /// <summary>
    /// 是否领取过VIP礼包
    /// </summary>
    /// <param name="nGiftId"></param>
    /// <returns></returns>
    public bool HasGetVipGiftBox(uint nGiftId)
    {
        return m_HasGetGifts.Contains(nGiftId);
    }

    // 充值
    public void LoadPlayerVipPacket(NetPacket recvPacket)
    {
        int prevVip = m_vipLevel;
        // Fields are read in a fixed order: level, real level, total gold, trial expiry, gift
        // list, last claim time, then the service records.
        recvPacket.Read(out m_vipLevel);

        // appsFlyer跟踪代码
        if (prevVip != m_vipLevel && m_vipLevel == 5)
        {
            AppGame.Instance.m_UnityPlugin.DoAppsFlyerRecord((int)AppsFlyerTrackKey.APPSFLYER_VIP05,Hero.MyHero.Guid.UID.ToString());
        }

        recvPacket.Read(out m_vipRealLevel);
        recvPacket.Read(out m_totalGold);
        recvPacket.Read(out m_vipExperienceExpired);

        m_HasGetGifts.Clear();
        byte count = 0;
        // Counts are single bytes, so each list holds at most 255 entries.
        recvPacket.Read(out count);
        for (int i = 0; i < count; i++)
        {
            uint uGiftId = 0;
            recvPacket.Read(out uGiftId);
            m_HasGetGifts.Add(uGiftId);
        }
        recvPacket.Read(out m_lastgettime);

        // The usage maps and cards are cleared first, so a service missing from this packet drops
        // back to zero use.
        cardsTimes.Clear();
        vipNowCount.Clear();
        vipSpecialUse.Clear();
        vipNowBuyCount.Clear();

        recvPacket.Read(out count);
        for (int i = 0; i < count; i++)
        {
            uint servicetype;
            recvPacket.Read(out servicetype);
            uint nVipCount;  //当前vip的使用情况
            recvPacket.Read(out nVipCount);
            uint nBuyCount;  //当前vip购买的使用情况
            recvPacket.Read(out nBuyCount);
            uint nSpecialCount;
            recvPacket.Read(out nSpecialCount);

            vipNowCount[servicetype] = nVipCount;
            vipNowBuyCount[servicetype] = nBuyCount;
            vipSpecialUse[servicetype] = nSpecialCount;
            // Card records carry one extra expiry field; it must be read here to keep the stream
            // aligned.
            if (servicetype >= 10000)
            {
                uint expireTime = 0;
                recvPacket.Read(out expireTime);
                SetCardServiceType(servicetype, expireTime);
            }
        }
        // CalcVip must follow the level read, since it filters templates by m_vipLevel.
        CalcVip();
        CheckVipExperience();

        MPEventManager.Instance.AddNewEvent(MPETypes.GET_VIP_INFO);

        AppGame.Instance.m_UnityPlugin1.DoTrackVipLevelUp(new Dictionary<string, string> {
            { UnityPluginParamKey.GS_ID, Hero.MyHero.GameServerSession.GsLoginId.ToString()},
            { UnityPluginParamKey.GS_NAME, Hero.MyHero.GameServerSession.GsName},
            { UnityPluginParamKey.ROLE_ID, Hero.MyHero.Guid.UID.ToString()},
            { UnityPluginParamKey.ROLE_NAME, Hero.MyHero.Name},
            { UnityPluginParamKey.ROLE_LEVEL, Hero.MyHero.Level.ToString()},
            { UnityPluginParamKey.VIP_LEVEL, m_vipLevel.ToString()},
            { UnityPluginParamKey.POWER, Hero.MyHero.m_Fighting.ToString()}
        });
    }

    public void CheckVipExperience()
    {
        if (Hero.MyHero.Controller == null)
        {
            return;
        }

        // Below the configured trial level the battle-to-VIP hint is triggered; at or above it the
        // hint is removed. Only an exact match triggers the trial tip.
        if (m_vipLevel < GlobalVar.GetGlobalValue(GlobalVar.GLOABL_VALUE.VIP_EXPERIENCE_VIP_LEVEL))
        {
            Hero.MyHero.Controller.m_TutorialComponent.CheckTriggerCondition((uint) TUTORIAL_ENUM.TUTOR_LIMIT_BATTLE_GO_VIP);
        }
        else
        {
            Hero.MyHero.Controller.m_TutorialComponent.RemoveWaitCommand((uint) TUTORIAL_ENUM.TUTOR_LIMIT_BATTLE_GO_VIP);
        }

        if (m_vipLevel == GlobalVar.GetGlobalValue(GlobalVar.GLOABL_VALUE.VIP_EXPERIENCE_VIP_LEVEL))
        {
            Hero.MyHero.Controller.m_TutorialComponent.CheckTriggerCondition((uint) TUTORIAL_ENUM.TUTOR_LIMIT_VIP_EXPERIENCE_TIP);
        }
        else
        {
            Hero.MyHero.Controller.m_TutorialComponent.RemoveWaitCommand((uint) TUTORIAL_ENUM.TUTOR_LIMIT_VIP_EXPERIENCE_TIP);
        }
    }

    /// <summary>
    ///  计算整个的Vip信息
    /// </summary>
    void CalcVip()
    {
        // For each service type, keeps the template row with the highest viplevel that does not
        // exceed m_vipLevel. Example: rows at VIP 1 (data0 2) and VIP 4 (data0 5) at level 5 give
        // 5, whichever row comes first. Between rows of equal level, the later one wins.
        vipMapService.Clear();
        vipMapBuyMaxCount.Clear();

        Dictionary<uint, uint> mapMaxVip = new Dictionary<uint, uint>();
        foreach (VipService service in VipService.mTemplateList.Values)
        {
            if (service.viplevel <= m_vipLevel)
            {
                uint maxVip = 0;
                if (mapMaxVip.TryGetValue(service.servicetype, out maxVip) && maxVip > service.viplevel)
                {
                    continue;
                }

                vipMapService[service.servicetype] = service.data0;
                vipMapBuyMaxCount[service.servicetype] = service.data1;
                mapMaxVip[service.servicetype] = service.viplevel;
            }
        }
    }

    /// <summary>
    /// 是否体验过
    /// </summary>
    /// <value><c>true</c> if this instance is experienced; otherwise, <c>false</c>.</value>
    public bool IsExperienced
    {
        get
        {
            // Any non-zero expiry counts as having tried the trial.
            return m_vipExperienceExpired != 0;
        }
    }

    /// <summary>
    /// 是否体验中
    /// </summary>
    /// <value><c>true</c> if this instance is in experience; otherwise, <c>false</c>.</value>
    public bool IsInExperience
    {
        get
        {
            return m_vipExperienceExpired >= Hero.MyHero.GameServerTime;
        }
    }

    public uint GetServiceExt(uint servicetype)
    {
        // For the two sweep types, a gang whose level config entry 1 is present supplies the extra
        // from its params. Otherwise the extra comes from vipSpecialUse, or 0.
        if (servicetype == (uint)VipService.VIPSERVICETYPE.VIPSERVICETYPE_DELAYEDMOPPING && Hero.MyHero.m_gang != null && Hero.MyHero.m_gang.mGangLevelConfig[1] != null)
            return Hero.MyHero.m_gang.mGangLevelConfig[1].param[1];
        else if (servicetype == (uint)VipService.VIPSERVICETYPE.VIPSERVICETYPE_QUICKSWEEP && Hero.MyHero.m_gang != null && Hero.MyHero.m_gang.mGangLevelConfig[1] != null)
            return Hero.MyHero.m_gang.mGangLevelConfig[1].param[2];
        else
        {
            if (vipSpecialUse.ContainsKey(servicetype))
                return vipSpecialUse[servicetype];
        }
        return 0;
    }

    /// <summary>
    /// 看看某个vip等级是否含有 某个奖励，有就返回数量
    /// </summary>
    /// <param name="servicetype"></param>
    /// <returns></returns>
    public uint GetExtCount(uint servicetype)
    {
        // Uses the same lookup as GetServiceExt and gives the same result.
        if (servicetype == (uint)VipService.VIPSERVICETYPE.VIPSERVICETYPE_DELAYEDMOPPING && Hero.MyHero.m_gang != null && Hero.MyHero.m_gang.mGangLevelConfig[1] != null)
            return Hero.MyHero.m_gang.mGangLevelConfig[1].param[1];
        else if (servicetype == (uint)VipService.VIPSERVICETYPE.VIPSERVICETYPE_QUICKSWEEP && Hero.MyHero.m_gang != null && Hero.MyHero.m_gang.mGangLevelConfig[1] != null)
            return Hero.MyHero.m_gang.mGangLevelConfig[1].param[2];
        else
        {
            if (vipSpecialUse.ContainsKey(servicetype))
                return vipSpecialUse[servicetype];
        }
        return 0;
    }

    public bool IsValidCardServer(VipService.VIPSERVICETYPE type)
    {
        // Only the month and year card types map to card keys (10000 and 10002). Any other type
        // gives false, as does an expired or absent card.
        uint card = 0;
        if (type == VipService.VIPSERVICETYPE.VIPSERVICETYPE_MOUTH_CARD_AWARD)
        {
            card = 10000;
        }
        else if (type == VipService.VIPSERVICETYPE.VIPSERVICETYPE_YEAR_CARD_AWARD)
        {
            card = 10002;
        }

        return (card > 0 && cardsTimes.ContainsKey(card) && Hero.MyHero.GameServerTime < cardsTimes[card]);
    }

    /// <summary>
    /// maxCount is the base allowance plus purchases × nChangeTimes (default 1) plus the extra.
    /// Example: base 5, 2 buys, multiplier 3 and extra 0 give 11. A card with no base entry starts
    /// from 0. A non-card without an entry sets maxCount to 0 and leaves nowCount as the caller
    /// passed it.
    /// </summary>
    public void GetServiceType(uint servicetype, ref uint maxCount, ref uint nowCount)
    {
        bool isCard = servicetype >= 10000;
        if (vipMapService.TryGetValue(servicetype, out maxCount) || isCard)
        {
            uint BuyCount = 0;
            if (vipNowBuyCount.TryGetValue(servicetype, out BuyCount) && BuyCount > 0)
            {
                uint pluralBuy = 1;
                VipServiceBuyTimesInfo info;
                if (VipServiceBuyTimesInfo.mTemplateList.TryGetValue(servicetype, out info))
                {
                    pluralBuy = info.nChangeTimes;
                }
                maxCount += BuyCount * pluralBuy;
            }
            maxCount += GetServiceExt(servicetype);
            if (!vipNowCount.TryGetValue(servicetype, out nowCount))
            {
                nowCount = 0;
            }
        }
    }

    public void GetServiceBuyInfo(uint servicetype, ref uint maxCount, ref uint nowCount)
    {
        // Without a purchase limit, maxCount becomes 0 and nowCount stays as the caller passed it.
        if (vipMapBuyMaxCount.TryGetValue(servicetype, out maxCount))
        {
            if (!vipNowBuyCount.TryGetValue(servicetype, out nowCount))
            {
                nowCount = 0;
            }
        }
    }

    public void AddServiceType(uint servicetype, uint nVipCount = 1)
    {
        uint maxCount;
        // Usage is counted only for services that have a base allowance at this level.
        if (!vipMapService.TryGetValue(servicetype, out maxCount))
        {
            return;
        }

        uint nowCount = 0;

        if (vipNowCount.TryGetValue(servicetype, out nowCount))
        {
            vipNowCount[servicetype] += nVipCount;
        }
        else
        {
            vipNowCount.Add(servicetype, nVipCount);
        }
    }

    public void SetCardServiceType(uint type, uint expireTime)
    {
        if (cardsTimes.ContainsKey(type))
            cardsTimes[type] = expireTime;
        else
            cardsTimes.Add(type, expireTime);
    }
    public void SetServiceType(uint servicetype, uint nVipCount, uint nBuyCount, uint nSpecialCount)
    {
        bool isCard = servicetype >= 10000;
        uint maxCount;
        // Unlike AddServiceType, cards are accepted even without a base allowance.
        if (!vipMapService.TryGetValue(servicetype, out maxCount) && !isCard)
        {
            return;
        }

        vipNowCount[servicetype] = nVipCount;
        vipNowBuyCount[servicetype] = nBuyCount;
        vipSpecialUse[servicetype] = nSpecialCount;
    }

    public uint GetVipServiceCount(VipService.VIPSERVICETYPE vipServertype)
    {
        uint count = 0;
        // Returns the base allowance only, without purchases or extras.
        if (vipMapService.TryGetValue((uint)vipServertype, out count))
        {
            return count;
        }
        return 0;
    }

    //重置计数
    public void ResetTimes()
    {
        // Only usage is reset; purchase and extra counts are kept.
        vipNowCount.Clear();
    }
}
