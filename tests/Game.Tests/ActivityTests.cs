/*
 * Drives the activity manager from start to finish. Each test fills prototype tables from
 * tab-separated text, calls LoadAllActivity, feeds server packets through Recv, and then checks
 * counters, join results, prompts and the forms that open. The first test covers grouping,
 * liveness totals and quest status text. The second walks TryClickActivity through its failure
 * prompts, changing one hero field per step so that each prompt belongs to the next check still
 * failing. It then covers eligibility, liveness gifts, treasure keys and find records.
 */
using UnityEngine;
using Xunit;
using static Packets;

public class ActivityTests : Scene
{
    [Fact]
    public void ActivitiesGroupOnLoadAddUpLivenessAndNameTheirQuests()
    {
        Make<AppStart>("AppStart");
        ActivityPrototype.mTemplateList = DataManager.LoadTable<ActivityPrototype>(
            "m_nActId\tm_nGroupId\tm_nSortIndex\tm_nSubType\tm_sName\tm_nPrizeId\n1\t5\t2\t3\tArena\t11\n2\t5\t1\t3\tArena II\t0\n3\t0\t1\t4\tBoss\t0");
        ActivityPrize.mTemplateList = DataManager.LoadTable<ActivityPrize>("mId\tmPrizeStr\n11\t21");
        ItemBoxAct.mTemplateList = DataManager.LoadTable<ItemBoxAct>("id\tmLiveness\tmLivenessCount\titemid\n21\t10\t3\t501,502");
        ActivityMgr mgr = ActivityMgr.Instance;
        mgr.LoadAllActivity();
        // Loading twice still gives two entries. Activities 1 and 2 share group 5 and are expected
        // as one entry with an EntryCount of 2, next to activity 3 in group 0.
        mgr.LoadAllActivity();
        Assert.Equal(2, mgr.AllActivity.Count);
        Assert.Equal(2u, mgr.GetActivity(1).EntryCount);
        // The prize's item list is 501,502, so index 1 gives 502 and index 4, past its end, gives
        // 0.
        Assert.Equal(new[] { 502u, 0u }, new[] { mgr.GetActivity(1).GetRewardItemId(1), mgr.GetActivity(1).GetRewardItemId(4) });

        // The records (an unknown activity skipped): three joins count at 10 points each; extra joins
        // and the joins hold until the record expires.
        Recv("133 u32:2 u32:99 bool:1 u32:4 u32:0 u32:0 u32:1 bool:1 u32:1 u32:2 u32:100");
        Assert.Equal(new[] { 10u, 30u }, new[] { mgr.GetCurLiveness(), mgr.GetMaxLiveness() });
        Assert.Equal((1u, 2u), (mgr.GetActivity(1).JoinedCount, mgr.GetActivity(1).JoinMaxCount));
        // A sub type that no loaded activity has cannot be joined.
        Assert.False(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)99));

        QuestPrototype.mTemplateList = DataManager.LoadTable<QuestPrototype>("Id\tcondition_type\tcondition_id\tcondition_num\n301\t40\t3\t2");
        // Quest 301 asks for 2 joins of activity 3, which the table names Boss, so one counted
        // join reads 1/2.
        Recv("704 u32:1 u32:301 u32:1 i32:-1 u8:0 bool:0 u32:0 u64:0 u64:0 u32:1");
        Assert.Equal("Join Boss 1/2", QuestLog.GetQuestStatus(QuestPrototype.mTemplateList[301]));
    }

    [Fact]
    public void JoinClickChecksInOrderThenFollowsTheLinkAndCountsTreasureAndFinds()
    {
        Make<AppStart>("AppStart");
        TestViews.Write("TestActForm", """{ "components": [ { "type": "TestGuideForm" } ] }""");
        ActivityPrototype.mTemplateList = DataManager.LoadTable<ActivityPrototype>(
            "m_nActId\tm_nSubType\tm_sCommandUrl\tm_nLivenessLimit\tm_nStartTime\tm_nEndTime\tm_nTimeZoneId\tm_nLevelLimit\tm_nClass\tm_nPrizeId\tbIsGangActivity\n1\t3\tform:TestActForm\t20\t100\t900\t1\t30\t2\t11\t1");
        ActivityPrize.mTemplateList = DataManager.LoadTable<ActivityPrize>("mId\tmTeamLimit\n11\t3");
        CTimeZoneMgr.Instance.mTimeInfos = DataManager.LoadTable<CTimeInfo>("id\tbegin\tend\n1\t200\t800");
        ActivityMgr mgr = ActivityMgr.Instance;
        mgr.LoadAllActivity();
        Hero h = Hero.MyHero;
        h.MyMapInfo = new MapInfo { subType = 17 };
        // Checks both the result and the prompt, so each call shows which condition failed first.
        void Click(Activity.TryClickResult expected, string prompt)
        {
            Assert.Equal(expected, mgr.TryClickActivity(1));
            Assert.Contains(prompt, Prompts());
        }
        Activity.TryClickResult fail = Activity.TryClickResult.TryClick_CommonFailed;
        Click(fail, "Activities cannot be joined here");
        h.MyMapInfo.subType = 0;
        Click(fail, "Needs 20 liveness to join");
        h.mLiveness = 20;
        h.GameServerTime = 150;
        // Time 150 is after the start time of 100 but before the time zone's begin of 200, and 850
        // is past its end of 800; both give the same prompt.
        Click(fail, "The activity has not started");
        h.GameServerTime = 850;
        Click(fail, "The activity has not started");
        h.GameServerTime = 300;
        Click(fail, "Reach level 30 to join");
        h.Level = 30;
        h.m_Team = new Team { m_leaderGuid = Guid(9) };
        Click(fail, "Only the team leader can start this");
        h.m_Team = null;
        Click(fail, "Join a gang first");
        // Activity 2 is not in the table.
        Assert.Equal(fail, mgr.TryClickActivity(2));
        Assert.Contains("This activity is not open", Prompts());
        h.m_gangId = new SIDUID { sidUID = 5 };
        h.m_Team = new Team { m_leaderGuid = h.Guid };
        h.IsFollowLeader = true;
        // A member following the leader gets TeamControlled and a message box instead of the link.
        Click(Activity.TryClickResult.TryClick_TeamControlled, "You are following the team leader");
        Assert.NotNull(Object.FindObjectOfType<MessageBox>());
        h.m_Team = null;
        // With every check met, the link form:TestActForm opens the view written above, which
        // holds a TestGuideForm.
        Assert.Equal(Activity.TryClickResult.TryClick_Sucess, mgr.TryClickActivity(1));
        Assert.NotNull(Object.FindObjectOfType<TestGuideForm>());

        // Eligibility: enabled, class bits, level, start/end and the time zone.
        Activity act = mgr.GetActivity(1);
        // With no record for activity 1, the sub type cannot be joined, and the record alone is
        // not enough until the hero's class fields are set.
        Assert.False(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)3));
        Recv("133 u32:1 u32:1 bool:1 u32:0 u32:0 u32:0");
        Assert.False(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)3));
        h.Class = 3;
        h.BaseClass = (PlayerClass)2;
        Assert.True(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)3) && act.IsCanJoin());
        h.GameServerTime = 900;
        // At 900, the end time, the sub type check fails while IsCanJoin still holds; a record
        // with the flag off then clears IsCanJoin.
        Assert.False(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)3));
        Assert.True(act.IsCanJoin());
        Recv("133 u32:1 u32:1 bool:0 u32:0 u32:0 u32:0");
        Assert.False(act.IsCanJoin());

        // Liveness gifts: one reached and not taken lights the award.
        GG_EverydayMustDoGift.mTemplateList = DataManager.LoadTable<GG_EverydayMustDoGift>("doGiftid\tneedpoint\n1\t10\n2\t50");
        // Gift 1 needs 10 and 20 is reached, so the award lights. Once gift 1 is marked taken,
        // gift 2 at 50 is still out of reach and the award goes dark.
        mgr.UpdateLivenessAwardState(20);
        Assert.True(mgr.GetLivenessAwardState());
        h.m_gg_giftGet[0].Add(1);
        mgr.UpdateLivenessAwardState(20);
        Assert.False(mgr.GetLivenessAwardState());

        TreasureTarget.mTemplateList = DataManager.LoadTable<TreasureTarget>("id\tmAwordkey\n1\t5\n2\t1");
        Recv("134 u32:4 u32:1 u32:2 u32:2 u32:3 u32:2 u32:0 u32:3 u32:4");
        Assert.Equal(13u, mgr.TreasureKeyNum);
        Recv("135 u32:2 u32:4 u32:4");
        Assert.Equal(new uint[] { 4 }, mgr.TreasureAwordRecords);

        Recv("136 u32:1 u32:7 u32:2 str:4|x|6|9");
        // The expected counts hold 0 where the string has x.
        Assert.Equal(new uint[] { 4, 0, 6 }, mgr.AllFindResDic[7].mExtraCount);
        Recv("136 u32:2 u32:7 u32:3 str:1 u32:8 u32:1 str:5");
        // A second update for 7 changes only the first count and leaves 0 and 6 as they were.
        Assert.Equal(new uint[] { 1, 0, 6 }, mgr.AllFindResDic[7].mExtraCount);
        Recv("136 u32:1 u32:7 u32:0 str:");
        // An entry for 7 with an empty string leaves only 8 among the keys.
        Assert.Equal(new uint[] { 8 }, mgr.AllFindResDic.Keys);
    }
}
