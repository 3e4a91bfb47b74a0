/*
 * Checks the hero's quest logs and realm chapters through quest packets and direct calls. Start
 * builds the app, records every event the event manager raises into mEvents, loads quest and spell
 * tables and sends the hero's data. Quest writes one quest record as the list and add packets
 * carry it. Progress packets address logs by slot and hand-in packets by quest id, and the tests
 * read back texts, counts, sort order, cast bar flags and realm progress from the hero.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalleVik;
using static Packets;

public class QuestTests : Scene
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test's list starts empty and fills from
    /// the handler its own Start adds.
    /// </summary>
    readonly List<MPEventArgs> mEvents = new List<MPEventArgs>();

    Hero Start()
    {
        Make<AppStart>("AppStart");
        MPEventManager.Instance.onMPEvent += e => mEvents.Add(e);
        // Quests 101, 102 and 103 form a chain through next_quest_id, with condition_num targets
        // 5, 1 and 3. Quest 104 has type 18 and its gang flag set.
        QuestPrototype.mTemplateList = DataManager.LoadTable<QuestPrototype>(
            "Id\tquestType\tcondition_type\tcondition_id\tcondition_num\tnext_quest_id\tIsDoInOtherGang\n"
            + "101\t1\t3\t501\t5\t102\t0\n102\t1\t18\t301\t1\t103\t0\n103\t13\t14\t1001\t3\t0\t0\n104\t18\t2\t0\t1\t0\t1");
        SpellPrototype.mTemplateList = DataManager.LoadTable<SpellPrototype>("id\tspellName\n301\tFire Ball");
        Recv(HeroData);
        return Hero.MyHero;
    }

    // A quest record: id, slot, time limit, can finish, failed, ring, start time, extra, count.
    static string Quest(uint id, uint slot, bool canFinish, uint count)
    {
        // The time limit is fixed at -1 and the failed flag, ring, times and extra at zero; only
        // id, slot, the can-finish byte and count vary.
        return "u32:" + id + " u32:" + slot + " i32:-1 u8:" + (canFinish ? 1 : 0) + " bool:0 u32:0 u64:0 u64:0 u32:" + count;
    }

    static int[] Sorted(Hero hero)
    {
        // Empty slots are skipped, and the result holds slots, not quest ids, in tracker order.
        List<UIItemData> logs = hero.m_QuestLogs.Where(l => l != null).Cast<UIItemData>().ToList();
        foreach (QuestLog log in logs) log.RecalcSortValue();
        foreach (QuestLog log in logs) log.RecalcSortValue();
        logs.Sort(QuestLog.SortShowData);
        return logs.Select(l => (int)((QuestLog)l).GetSlot()).ToArray();
    }

    [Fact]
    public void QuestListProgressTextsSortingCastBarAndRemoval()
    {
        Hero hero = Start();
        // Four records fill slots 1 to 4, so slot 3 holds quest 103.
        Recv("704 u32:4 " + Quest(101, 1, false, 2) + " " + Quest(102, 2, false, 0) + " " + Quest(103, 3, false, 0) + " " + Quest(104, 4, false, 0));
        Assert.Equal(3u, hero.GetQuestLogByEntry(103).GetSlot());
        // Kill  2/5 pairs the record's count 2 with 101's condition_num 5; 102's text names spell
        // 301 from the spell table.
        Assert.Equal("Kill  2/5", QuestLog.GetQuestStatus(QuestPrototype.mTemplateList[101]));
        Assert.Equal("Learn Fire Ball 0/1", QuestLog.GetQuestStatus(QuestPrototype.mTemplateList[102]));

        // Progress: the buy count, then the followed slay quest walks on until it can be handed in.
        Recv("706 u32:3 u32:2 bool:0");
        // 706 carries a slot and a count: slot 3 is quest 103, whose count becomes 2 of its 3.
        Assert.Equal("Buy  2/3", QuestLog.GetQuestStatus(QuestPrototype.mTemplateList[103]));
        hero.AutoQuestPrototype = QuestPrototype.mTemplateList[101];
        Recv("706 u32:1 u32:3 bool:0");
        // Progress on the followed quest's slot sets the way-finding target to 101.
        Assert.Equal(101u, hero.Controller.m_MovementComponent.m_FindWayQuestId);
        hero.Controller.m_MovementComponent.StopFindWay();
        Recv("706 u32:1 u32:4 bool:1");
        // The can-finish flag raises the count to 101's full 5 even though the packet says 4. One
        // frame later, QUEST_BECANFINISHED has been seen exactly once.
        Assert.True(hero.m_QuestLogs[1].CanBeFinished);
        Assert.Equal(5u, hero.m_QuestLogs[1].m_mobcount);
        Assert.Equal(0u, hero.Controller.m_MovementComponent.m_FindWayQuestId);
        Frames(1);
        Assert.Single(mEvents.FindAll(e => e.Type == MPETypes.QUEST_BECANFINISHED && e.UID == 101));

        // Tracker: type 18 first, the followed quest's type, the realm reward entry, then the rest.
        QuestLog reward = new QuestLog();
        // The reward entry's slot REALM_FINISHED_FLAG + 2 appears as 10002 in the sorted slots.
        reward.SetSlot(RealmPrototype.REALM_FINISHED_FLAG + 2);
        hero.m_QuestLogs[0] = reward;
        Assert.Equal(new[] { 4, 1, 2, 10002, 3 }, Sorted(hero));
        hero.AutoQuestPrototype = QuestPrototype.mTemplateList[103];
        // Following 103 instead moves its slot 3 up, right behind the type-18 quest in slot 4.
        Assert.Equal(new[] { 4, 3, 1, 10002, 2 }, Sorted(hero));
        // Counts steps along next_quest_id: 101, 102, 103 gives 3, and 999 is never reached,
        // giving 0.
        Assert.Equal(3u, QuestLog.CalcQuestCount(101, 103));
        Assert.Equal(0u, QuestLog.CalcQuestCount(101, 999));

        // The cast bar: interact quests only, not in a gang map when done in another gang.
        QuestLog interact = hero.m_QuestLogs[4];
        Assert.True(interact.IsCanShowCastbar());
        // The gang id and the instance id are set to the same gang-built id, which turns the cast
        // bar off for quest 104.
        hero.m_gangId = hero.InstanceID = ObjectDef.MAKE_SIDUID(7, 1);
        Assert.False(interact.IsCanShowCastbar());
        Assert.False(hero.m_QuestLogs[1].IsNeedShowCastBar());

        // Removal: quietly by the log, or handed in by the server.
        hero.m_QuestLogs[2].Destroy();
        // Destroying a log removes it quietly. The 707 hand-in with true clears slot 1, and one
        // frame later QUEST_COMPLETE carries true and one QUEST_REMOVE for 101 is seen.
        Assert.Null(hero.GetQuestLogByEntry(102));
        Recv("707 u32:101 bool:1");
        Assert.Null(hero.m_QuestLogs[1]);
        Frames(1);
        MPEventArgs done = mEvents.Find(e => e.Type == MPETypes.QUEST_COMPLETE);
        Assert.Equal(new object[] { true }, done.Params);
        Assert.Single(mEvents.FindAll(e => e.Type == MPETypes.QUEST_REMOVE && e.UID == 101));
    }

    [Fact]
    public void RealmChapterCountsItsQuestsMovesOnAndOffersItsReward()
    {
        Hero hero = Start();
        // Chapter 1 runs from 101 to 102, chapter 2 from 101 to 103.
        RealmPrototype.mTemplateList = DataManager.LoadTable<RealmPrototype>("nId\tnBeginQuestId\tnEndQuestId\n1\t101\t102\n2\t101\t103");
        RealmManager realm = hero.m_RealmManager;
        Recv("709 u32:2 i32:102");
        // Chapter 2 at quest 102 counts three quests, only 101 of which is counted as finished,
        // and places the current quest as the log in slot 0.
        Assert.Equal(new[] { 3u, 1u }, new[] { realm.m_RealmQuestAllCount, realm.m_RealmQuestFinishedCount });
        Assert.Equal(102u, hero.m_QuestLogs[0].GetQuestId());
        Assert.Equal(60u, hero.m_QuestLogs[0].GetSlot());
        // A side quest handed in leaves the chapter; its current quest leaves its own slot and moves it on.
        Recv("704 u32:2 " + Quest(102, 2, true, 1) + " " + Quest(104, 4, true, 1));
        // Handing in 104, which lies outside the chapter, leaves the current quest at 102. Handing
        // in 102 empties its own slot 2 and moves the chapter on to 103.
        Recv("707 u32:104 bool:0");
        Assert.Equal(102, realm.m_RealmQuestId);
        Recv("707 u32:102 bool:0");
        Assert.Null(hero.m_QuestLogs[2]);
        Assert.Equal(103, realm.m_RealmQuestId);
        Recv("709 u32:2 i32:999");
        // A current quest outside the chapter's range gives a finished count of 0.
        Assert.Equal(0u, realm.m_RealmQuestFinishedCount);

        realm.BeginRealm(2, 102);
        // Triggering the current quest moves on to the next one, counts it finished, and makes the
        // slot-0 log follow.
        realm.TriggerQuest(QuestPrototype.mTemplateList[102]);
        Assert.Equal(new[] { 103, 2 }, new[] { realm.m_RealmQuestId, (int)realm.m_RealmQuestFinishedCount });
        Assert.Equal(103u, hero.m_QuestLogs[0].GetQuestId());
        Assert.False(realm.CanRewardRealm(2));
        // Triggering the chapter's end quest readies chapter 2's reward, not chapter 1's. It also
        // turns the slot-0 log into the reward entry REALM_FINISHED_FLAG + 2.
        realm.TriggerQuest(QuestPrototype.mTemplateList[103]);
        Assert.True(realm.CanRewardRealm(2));
        Assert.False(realm.CanRewardRealm(1));
        Assert.Equal(3u, realm.m_RealmQuestFinishedCount);
        Assert.Equal(RealmPrototype.REALM_FINISHED_FLAG + 2, hero.m_QuestLogs[0].GetSlot());

        // The last quest of chapter 1 does not make its reward ready; a finished chapter shows nothing.
        realm.BeginRealm(1, 101);
        realm.TriggerQuest(QuestPrototype.mTemplateList[102]);
        Assert.False(realm.CanRewardRealm(1));
        realm.BeginRealm(2, RealmPrototype.REALM_HAS_FINISHED);
        Assert.Null(hero.m_QuestLogs[0]);
    }
}
