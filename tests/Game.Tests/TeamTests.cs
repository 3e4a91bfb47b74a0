/*
 * Feeds team packets to the hero through Recv. It checks the Team the hero keeps and what follows
 * from it: buffs, sounds, prompts, chat lines and member-change events. It also checks the team's
 * level, ordering and leadership helpers. Start must run first in each test: it creates the app,
 * subscribes to member events, clears cached member data and connects, keeping the server in
 * mServer. Member and Snapshot build packet text as space-separated typed fields, so their field
 * order must match what the packet reader expects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Packets;

public class TeamTests : Scene
{
    /// <summary>
    /// Collects every MPEvent raised once Start subscribes; the tests filter it for
    /// TEAM_MEMBER_CHANGE.
    /// </summary>
    readonly List<MPEventArgs> mEvents = new List<MPEventArgs>();

    StandInServer mServer;

    Hero Start()
    {
        Make<AppStart>("AppStart");
        MPEventManager.Instance.onMPEvent += e => mEvents.Add(e);
        // Cleared so that cached member data from an earlier run does not remain.
        ServerDataCache.Instance._TeamMemberAlldataList.Clear();
        mServer = Connect();
        Hero hero = Hero.MyHero;
        // The hero's level 40 takes part in the level averages of the second test.
        hero.Level = 40;
        return hero;
    }

    /// <summary>
    /// Fields of one member: guid, name, level, power, a zero u64, the online flag as 0 or 1, and a
    /// final 2.
    /// </summary>
    static string Member(uint uid, string name, uint level, uint power, bool online)
    {
        return Player(uid) + " str:" + name + " u32:" + level + " u32:" + power + " u64:0 bool:" + (online ? 1 : 0) + " u32:2";
    }

    // Snapshot: invite flag, team id, leader, info, speed, combat, leader auto-match, count, the hero, members.
    static void Snapshot(uint leader, bool invite)
    {
        // After the hero's own guid come two members: Ann (2) online and Bob (3) offline.
        Recv("1204 bool:" + (invite ? 1 : 0) + " u64:77 " + Player(leader) + " u32:1 u32:30 u32:60 f32:1.5 bool:0 bool:1 i32:2 "
            + Player(1) + " u32:0 bool:0 " + Member(2, "Ann", 45, 10, true) + " u32:1 " + Member(3, "Bob", 50, 3, false) + " u32:0");
    }

    [Fact]
    public void SnapshotUpdatesJoinsAndLeavesKeepTheTeamAndTellThePlayer()
    {
        Hero hero = Start();
        // Bob is made the hero's mate; after he is removed below, the TeamAddition buff is gone.
        hero.MarryInfo.MateGuid = Guid(3);
        Snapshot(1, true);
        Team team = hero.m_Team;
        Assert.Equal(2, team.GetTeamMemberCount());
        Assert.True(team.IsTeamLeader() && hero.m_teamAutoMatchInfo.leaderAutoMatch);
        Assert.Equal(new[] { 30u, 60u }, new[] { team.m_teamInfo.m_levelMin, team.m_teamInfo.m_levelMax });
        Assert.Contains(BuffType.TeamAddition, hero.m_Buffs);
        Assert.Contains("1039_ui_teamsuccess", AppGame.Instance.m_PlayedAudio);
        // Prompts show only after a frame has run.
        Frames(1);
        Assert.Contains("Hero formed a team", Prompts());
        // One member-change event is raised per member, in snapshot order: hero 1, then 2 and 3.
        Assert.Equal(new uint[] { 1, 2, 3 }, mEvents.FindAll(e => e.Type == MPETypes.TEAM_MEMBER_CHANGE).ConvertAll(e => e.UID));

        // Leader and members: Ann leads now, Bob comes online; the target comes with the info.
        Recv("1205 bool:1 u32:7 " + Player(2) + " u32:2 " + Player(2) + " bool:1 u32:46 u32:10 bool:1 "
            + Player(3) + " bool:1 u32:50 u32:3 bool:0 u32:1 u32:0 u32:0 u64:99");
        Assert.Equal(Guid(2), team.m_leaderGuid);
        Assert.Equal(46u, team.GetMemberInfo(Guid(2)).lastLevel);
        Assert.Equal(new ObjGUID(99), hero.Controller.m_TeamTargetGuid);
        Assert.Equal(new List<string> { "Bob is online again", "Ann is now the team leader" }, Chat());

        // A join, the same one again (refused), a kick of the spouse, the ready state, the hero leaves.
        string cid = "1206 " + Member(4, "Cid", 20, 1, true) + " u32:0";
        Recv(cid);
        // The repeated join is refused, so the count grows to 3, not 4.
        Recv(cid);
        Assert.Equal(3, team.GetTeamMemberCount());
        Assert.Equal("Cid joined the team", Chat()[2]);
        Recv("1207 " + Player(3) + " bool:1");
        Assert.Equal("Bob was removed from the team", Chat()[3]);
        Assert.DoesNotContain(BuffType.TeamAddition, hero.m_Buffs);
        Recv("1208 " + Player(2) + " u32:2");
        Assert.Equal((uint)TeamDef.TEAMERSTATE.TEAMERSTATE_READY, team.m_teamerInfo[Guid(2)].state);
        Frames(1);
        // The events add 4 for Cid and 3 for Bob's removal. The repeated join and the ready state
        // add none.
        Assert.Equal(new uint[] { 1, 2, 3, 4, 3 }, mEvents.FindAll(e => e.Type == MPETypes.TEAM_MEMBER_CHANGE).ConvertAll(e => e.UID));
        // A removal that names the hero clears the hero's team.
        Recv("1207 " + Player(1) + " bool:0");
        Assert.Null(hero.m_Team);
    }

    [Fact]
    public void LevelsOrderChecksLeadershipAutoJoinAndFollowingTheLeader()
    {
        Hero hero = Start();
        Snapshot(2, false);
        Team team = hero.m_Team;
        // Two members 45 and 50 with the hero at 40: top three 50, 45, 40 average 45.
        Assert.Equal(45, team.GetCalcLevel());
        Recv("1207 " + Player(3) + " bool:0");
        // With Bob gone, (45 + 40) / 2 gives 42.
        Assert.Equal(42, team.GetCalcLevel());
        Recv("1206 " + Member(3, "Bob", 80, 3, false) + " u32:0");
        Assert.Equal(80, team.GetCalcLevel());

        // Leader first, then online members by id, offline ones last.
        Assert.Equal(new[] { 0, 1, 2 }, new[] { team.GetMenberIndexByGuid(Guid(2)), team.GetMenberIndexByGuid(Guid(1)), team.GetMenberIndexByGuid(Guid(3)) });
        // The count is 1, with Ann online and Bob rejoined offline.
        Assert.Equal(1, team.GetTeamOnlineMemCount());
        Character_Info bad;
        // With a minimum of 50, Ann at 45 is the member reported as failing.
        Assert.False(team.CheckTeamerLevel(out bad, 50));
        Assert.Equal("Ann", bad.name);
        // The range 40 to 80 passes everyone and leaves bad null.
        Assert.True(team.CheckTeamerLevel(out bad, 40, 80) && bad == null);
        // Bob's value of 3 from his member record is below 5, while Ann's 10 passes.
        Assert.False(team.CheckTeamervitality(out bad, 5));
        Assert.Equal("Bob", bad.name);
        Assert.True(team.IsSameGang && !team.bIsFull);

        // Following: a member who does not follow is asked; OK starts following.
        team.CheckFollowLeader();
        MessageBox box = Object.FindObjectOfType<MessageBox>();
        Assert.Equal("Follow the team leader?", box.lblContent.text);
        UICamera.Click(box.btnOK);
        Assert.True(hero.IsFollowLeader);

        // Handing leadership over: to the leader himself no; to the first online member; none online.
        var server = mServer;
        // When leadership moves to the hero, following stops.
        Recv("1205 bool:0 u32:1 " + Player(1));
        Assert.False(hero.IsFollowLeader);
        // Handing leadership to the hero, who now leads, is refused.
        Assert.False(team.ChangeLeader(Guid(1)));
        // With no argument, the first online member, Ann, is chosen and her guid is sent in packet
        // 1200.
        Assert.True(team.ChangeLeader());
        ObjGUID sent;
        Sent(server, 1200)[0].Read(out sent);
        Assert.Equal(Guid(2), sent);
        Recv("1205 bool:0 u32:2 i32:1 " + Player(3) + " bool:0 u32:80 u32:3 bool:0");
        // Asking for guid 9 fails and, after a frame, shows the offline prompt.
        Assert.False(team.ChangeLeader(Guid(9)));
        Frames(1);
        Assert.Contains("That player is offline and cannot lead", Prompts());
        server.Stop();

        // Setting bIsAutoJoinInstance writes through to GameSetting, so the test flips it and then
        // puts the old value back.
        bool auto = team.bIsAutoJoinInstance;
        team.bIsAutoJoinInstance = !auto;
        Assert.Equal(!auto, GameSetting.Instance.AutoJoinInstance);
        team.bIsAutoJoinInstance = auto;
    }
}
