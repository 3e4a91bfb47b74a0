/*
 * Feeds hand-built packets to the client's operation event classes and checks the reward tiers,
 * states and fields each one reads. P flattens its values, nested arrays included, into one packet
 * body in order. B supplies the three base strings most events read, some classes before their own
 * fields and others after them. States asks an event for the state of each tier index. Several
 * answers depend on the shared hero, whose VIP level, level, items and server time the tests set
 * just before the calls that read them.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Packets;
using S = OPERATION_PRIZE_STATE;

public class OperationTests : Scene
{
    const S No = S.OPERATION_PRIZE_STATE_NOT_OBTAIN, Can = S.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN, Got = S.OPERATION_PRIZE_STATE_HAVE_OBTAIN;

    /// <summary>A packet of the values in order (nested arrays flattened; int goes as uint).</summary>
    static NetPacket P(params object[] values)
    {
        // The writer packet needs InitMemory before its first write; its body is then copied into
        // a read packet with opcode 1.
        NetPacket p = NetPacket.CreateNetPacket(1, 0);
        p.InitMemory();
        // W recurses into object arrays, so tiers and B's array land inline, and it writes int as
        // uint. A value of any other type, such as a float or a ushort, matches no case and adds
        // nothing to the body.
        void W(object v)
        {
            switch (v)
            {
                case object[] a: foreach (object x in a) W(x); break;
                case bool b: p.Write(b); break;
                case byte b: p.Write(b); break;
                case int i: p.Write((uint)i); break;
                case uint u: p.Write(u); break;
                case ulong l: p.Write(l); break;
                case string s: p.Write(s); break;
            }
        }
        // values is itself an object array, so the first case unwraps it.
        W(values);
        return NetPacket.FromBody(1, p.Content.ToArray());
    }

    /// <summary>The base fields: prizes, extra parameters, client info.</summary>
    static object[] B(string prizes = "", string ext = "", string json = "") { return new object[] { prizes, ext, json }; }

    /// <summary>
    /// Calls state for indices 0 to n-1, so States(3, f) yields f(0), f(1), f(2).
    /// </summary>
    static S[] States(int n, System.Func<int, S> state) { return Enumerable.Range(0, n).Select(state).ToArray(); }

    [Fact]
    public void ScoreEventsReadTiersSaveBlockUserDataAndClientInfo()
    {
        Make<AppStart>("AppStart");
        object[] tiers = { 2, 10, 30 };
        OpacPlayScore play = new OpacPlayScore();
        // Prizes split on |, each part an item and a count. The line break before 502 still yields
        // a reward and the trailing 0 part an empty list, giving counts 1, 1, 0.
        play.PacketTo(P(B("501,2|\r\n502,1|0", "7,8", """{"allStringLang":[{"id":1,"lang":"Win\\n"}],"allPlayDesc":["3,1",""]}"""),
            tiers, true, (byte)2, 20, 1, "4,2,1,4,5,0"));
        Assert.Equal(new[] { 1, 1, 0 }, play.rewards.Select(r => r.Count));
        Assert.Equal(2u, ((sngx_RewardItemData)play.rewards[0][0]).nCount);
        // Extra parameters come from "7,8" in order; index 2 lies past the list and reads as 0.
        Assert.Equal(new[] { 7, 8, 0 }, new[] { play.GetExtParam(0), play.GetExtParam(1), play.GetExtParam(2) });
        // The JSON text holds a backslash followed by n, and reading index 3's description turns
        // it into a real newline.
        Assert.Equal("Win\n", play.clientInfo.GetDescByIdx(3));
        Assert.Null(play.clientInfo.GetTexUrlByIdx(0));
        Assert.Equal(new[] { Got, No }, States(2, play.GetStateByIdx));
        Assert.Equal(5u, play.GetUserDataByIdx(4).joinCnt);

        // Recharge: slot 0 is the score, slot 1 the claimed bits.
        OpacRecharge recharge = new OpacRecharge();
        // Slot 1's claimed value 2 is binary 10, so tier 1 is Got. The score 20 in slot 0 passes
        // tier 0's 2, so tier 0 is Can.
        recharge.PacketTo(P(B(), tiers, true, (byte)2, 20, 2, ""));
        Assert.Equal(new[] { Can, Got }, States(2, recharge.GetStateByIdx));
        OpacBossScore boss = new OpacBossScore();
        // With the packet ending at false, user data stays null and tier 0 is No.
        boss.PacketTo(P(B(), tiers, false));
        Assert.True(boss.m_strUserData == null && boss.GetStateByIdx(0) == No);

        OpacPlayReach reach = new OpacPlayReach();
        reach.PacketTo(P(B(), 2, 2, 5, true, (byte)1, 0, "0,3,1,1"));
        Assert.Equal(new[] { Can, No }, States(2, reach.GetStateByIdx));

        OpacHappyPlant plant = new OpacHappyPlant();
        plant.PacketTo(P(B(), 3, 0, 10, 1, 10, 0, 20, 15, true, (byte)4, 1, 0, 0, 0, ""));
        Assert.Equal(new[] { Can, Got, No }, States(3, plant.GetStateByIdx));
        Assert.True(plant.CheckRedDot());
    }

    [Fact]
    public void ChargeEventsReadTheirFieldsBeforeTheBaseAndSetTierStates()
    {
        Make<AppStart>("AppStart");
        string three = "1,1|2,1|3,1";
        OperationAccumulativeCharge acc = new OperationAccumulativeCharge();
        // Charge events read their own values first and the base strings last; three reward parts
        // give three rewards.
        acc.PacketTo(P(100, 1, B(three)));
        Assert.Equal(3, acc.rewards.Count);
        OperationAccumulativeChargeContinue cont = new OperationAccumulativeChargeContinue();
        cont.PacketTo(P(2, 2, 50, 2, 30, B()));
        Assert.Equal(new[] { Can, Got, Can, No }, States(4, d => cont.GetRewardState(d)));
        OperationAccumulativeLogin login = new OperationAccumulativeLogin();
        login.PacketTo(P(3, 2, B("", "1,3,7")));
        Assert.Equal(new[] { Can, Got, No }, States(3, i => login.GetRewardState(i)));
        OperationOnceCharge once = new OperationOnceCharge();
        once.PacketTo(P(3, 1, B("", "1,2,3")));
        Assert.Equal(new[] { Got, Can, No }, States(3, i => once.GetRewardState(i)));
        OperationMoneySuperValueBag money = new OperationMoneySuperValueBag();
        money.PacketTo(P(3, 1, B(three)));
        Assert.Equal(new[] { Got, Can, No }, States(3, money.GetStateByIdx));
        OpacSurprisingGift gift = new OpacSurprisingGift();
        gift.PacketTo(P(7, 1, 2, 1, 2, 9, 8, 2, 1, 5, B(three, "2")));
        Assert.Equal(new[] { Got, Can, No }, States(3, gift.GetStateByIdx));
        Assert.Equal(new uint[] { 9, 8 }, gift.nPayItemList);

        // The object initializer sets nActType before PacketTo runs. The three pay index values
        // are the ones read after 77.
        OperationSuperValueBag bag = new OperationSuperValueBag { nActType = 8 };
        bag.PacketTo(P(0, 0, 77, 4, 5, 6, B(three)));
        Assert.Equal(new uint[] { 4, 5, 6 }, bag.m_ListPayIndexParam);
        OperationTurnLottery lottery = new OperationTurnLottery();
        lottery.PacketTo(P(5, 2, 0, B()));
        Assert.Equal(3u, lottery.nRemainTimes);
        OpacBackMoneyGift back = new OpacBackMoneyGift();
        back.PacketTo(P(0, 0, 2, 2, 3, 4, B()));
        Assert.Equal(new uint[] { 3, 4 }, back.nConditionData);

        // Param 0 the VIP level for the upper half, then the player counts: 15 players reach 10.
        OperationAllVipData vip = new OperationAllVipData();
        // States are worked out when asked, against the hero's VIP level at that moment, so the
        // same packet answers No for tier 2 at level 4 and Can at level 5. Tier 3's required count
        // is the last ext value, 20.
        vip.PacketTo(P(15, 1, B("1,1|2,1|3,1|4,1", "5,10,20")));
        Hero.MyHero.m_VipManager.m_vipLevel = 4;
        Assert.Equal(new[] { Got, No, No, No }, States(4, i => vip.GetRewardState(i)));
        Hero.MyHero.m_VipManager.m_vipLevel = 5;
        Assert.Equal(Can, vip.GetRewardState(2));
        Assert.Equal(20, vip.GetVipRequiredCount(3));
    }

    [Fact]
    public void ExchangeCountsItemsAndRebuildsItsOffersOnEachPacket()
    {
        Make<AppStart>("AppStart");
        OperationExchange ex = new OperationExchange();
        // With no item 501 held there is no red dot. After 501 is stored, the same data shows the
        // red dot and tier 0 as Can, so both read the item storage when called.
        ex.PacketTo(P(B("9,1", "1,3,501,10"), 1));
        Assert.False(ex.CheckRedDot());
        Hero.MyHero.GetItemStorage().SetItem(new Item(501, default, 40, 10));
        Assert.True(ex.CheckRedDot());
        Assert.Equal(Can, ex.GetRewardState(0));
        // A trailing 3 with the same offer makes tier 0 Got and clears the red dot. A new offer
        // string read with 3 gives No, since the offers are rebuilt from each packet.
        ex.PacketTo(P(B("9,1", "1,3,501,10"), 3));
        Assert.Equal(Got, ex.GetRewardState(0));
        Assert.False(ex.CheckRedDot());
        ex.PacketTo(P(B("9,1", "1,5,502,1"), 3));
        Assert.Equal(No, ex.GetRewardState(0));
    }

    [Fact]
    public void PurchaseEventsSortTheirTiersAndRankRowsRead()
    {
        Make<AppStart>("AppStart");
        DayBenefitAfterBuyData day = new DayBenefitAfterBuyData();
        // The claimed tier moves to the end: rewards 100, 200, 300 come out as 200, 300, 100 with
        // states Can, No, Got.
        day.PacketTo(P(B("", "0,0,100,200,300"), 50, 2, true, false, 1, 2));
        Assert.Equal(new[] { 200, 300, 100 }, day.slotDatas.Select(d => ((sngx_DayBenefitAfterBuyItemData)d).nReward));
        Assert.Equal(new[] { Can, No, Got }, day.slotDatas.Select(d => ((sngx_DayBenefitAfterBuyItemData)d).state));

        Hero.MyHero.Level = 30;
        GrowthFund fund = new GrowthFund();
        // Tiers (10,5), (20,6), (40,7) come out as 6, 7, 5, with the level-10 tier sorted last.
        fund.PacketTo(P(true, 1, 100, 0, 3, 10, 5, 20, 6, 40, 7, B()));
        Assert.Equal(new uint[] { 6, 7, 5 }, fund.growthFundItemData.Select(d => ((sngx_OpacGrowthFundItemData)d).nMoney));
        // A second packet replaces the tier list: its single tier (10,5), read with the first bool
        // false, is No.
        fund.PacketTo(P(false, 0, 100, 0, 1, 10, 5, B()));
        Assert.Equal(No, ((sngx_OpacGrowthFundItemData)fund.growthFundItemData[0]).state);

        SpecialFirstCharge first = new SpecialFirstCharge();
        first.PacketTo(P(true, 0, B("", "68")));
        Assert.Equal(68u, first.nNeedChargeMoney);
        DayBenefit benefit = new DayBenefit();
        benefit.PacketTo(P(true, false, B("1,1")));
        Assert.True(benefit.bCanReward && !benefit.bIsInRewardTime && benefit.rewards.Count == 1);
        ChargeRankMultiDay rank = new ChargeRankMultiDay();
        // A count of 2 announces two rows. The next packet, with count 1, leaves one row, so the
        // list is rebuilt rather than appended.
        rank.PacketTo(P(500, 3, 2, 1, Guid(7).Value, "Ann", 900, 2, Guid(8).Value, "Bob", 400, B()));
        Assert.Equal(new[] { "Ann", "Bob" }, rank.playerRankData.Select(r => ((ChargeRankItemData)r).strPlayerName));
        rank.PacketTo(P(500, 3, 1, 1, Guid(8).Value, "Bob", 950, B()));
        Assert.Equal("Bob", ((ChargeRankItemData)rank.playerRankData.Single()).strPlayerName);
    }

    [Fact]
    public void OldStyleEventsFollowServerTimeAndExchangeOffersRead()
    {
        Make<AppStart>("AppStart");
        OperateActivity act = new OperateActivity();
        act.PacketTo(P(7, 1, 0, 4, "Feast", "d", "x", "t", 10, 0, 100UL, 200UL, 300UL, 0, 0, true, 1, 50, 2,
            "a", "first", 3, 5, 0, 0, "b", "second", 4, 6, 1, 9, 1, 501, 2));
        Assert.True(act.isRed && act.mCurVal == 4 && act.mRemainTime == 50 && !act.IsRealActivity());
        Assert.Equal(501u, ((ActPrize)act.mPrizes[1]).mItemBox.itemid[0]);
        List<OperateActivity.State> states = new List<OperateActivity.State>();
        // Across server times 50, 150, 250 and 350 the state and reward state pairs are (n, n),
        // (o, o), (c, o), (c, c). The event opens and closes before its reward window does, in
        // step with the u64 times 100, 200 and 300.
        foreach (uint t in new uint[] { 50, 150, 250, 350 })
        {
            // GameServerTime lives on the shared hero, and both calls read it at the moment they
            // run.
            Hero.MyHero.GameServerTime = t;
            states.Add(act.GetState());
            states.Add(act.GetRewardState());
        }
        OperateActivity.State n = OperateActivity.State.NOTOPEN, o = OperateActivity.State.OPEN, c = OperateActivity.State.CLOSE;
        Assert.Equal(new[] { n, n, o, o, c, o, c, c }, states);
        // This packet carries one prize, and the list then holds only its id c, so prizes are
        // replaced, not added.
        act.PacketTo(P(7, 1, 0, 4, "Feast", "d", "x", "t", 10, 0, 100UL, 200UL, 300UL, 0, 0, false, 1, "c", "third", 6, 7, 0, 0));
        Assert.Equal(new[] { "c" }, act.mPrizes.Select(p => ((ActPrize)p).mId));

        Treasure treasure = new Treasure();
        treasure.PacketTo(P(3, 1, "Swap", "d", 20, 1, 0, 0, 0, 0, 1, 5, 2, 501, 3, 502, 1, 1, 601, 1, 10, 0, 0, 99));
        Assert.Equal(new uint[] { 501, 502 }, treasure.m_listRequireItem.Select(r => r.m_itemid));
        Assert.Equal(601u, treasure.m_vecRewardItemId[0]);
        Assert.Equal(99u, treasure.m_unRequireSilver);
    }
}
