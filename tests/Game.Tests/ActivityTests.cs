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
        ItemBoxAct.mTemplateList = DataManager.LoadTable<ItemBoxAct>("id\tmLiveness\tmLivenessCount\n21\t10\t3");
        ActivityMgr mgr = ActivityMgr.Instance;
        mgr.LoadAllActivity();
        mgr.LoadAllActivity();
        Assert.Equal(2, mgr.AllActivity.Count);
        Assert.Equal(2u, mgr.GetActivity(1).EntryCount);

        // Three joins count at 10 points each, however many there are.
        ActivityEntry arena = mgr.GetActivity(1).m_mainEntry;
        arena.m_bEnable = true;
        arena.mJoinedCount = 1;
        Assert.Equal(new[] { 10u, 30u }, new[] { mgr.GetCurLiveness(), mgr.GetMaxLiveness() });
        Assert.False(mgr.CheckCanJoinBySubType((EACTIVITY_SUB_TYPE)99));

        QuestPrototype.mTemplateList = DataManager.LoadTable<QuestPrototype>("Id\tcondition_type\tcondition_id\tcondition_num\n301\t40\t3\t2");
        Recv("704 u32:1 u32:301 u32:1 i32:-1 u8:0 bool:0 u32:0 u64:0 u64:0 u32:1");
        Assert.Equal("Join Boss 1/2", QuestLog.GetQuestStatus(QuestPrototype.mTemplateList[301]));
    }
}
