/*
 * Tests the client's gacha, lucky wheel, guess card, game guide, arena, siege and ranking handlers
 * against scripted server packets. Start builds the app and records every MPEventManager event
 * into mEvents. Connect returns a server whose outgoing packets Take or Sent read back by opcode.
 * Recv feeds in replies written as an opcode followed by typed fields. Count runs a frame before
 * counting the recorded events, and Prompts, going by these assertions, returns only the prompts
 * shown since its previous call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Packets;

public class GameHandlerTests : Scene
{
    /// <summary>
    /// Every event raised after Start, in order; xUnit builds a new instance per test, so each test
    /// starts with an empty list and the counts never carry over between tests.
    /// </summary>
    readonly List<MPEventArgs> mEvents = new List<MPEventArgs>();

    /// <summary>
    /// The hero gets Guid(1), so packets naming Player(1) refer to the hero and Player(2) to
    /// someone else, as the arena quit notices rely on.
    /// </summary>
    Hero Start()
    {
        Make<AppStart>("AppStart");
        MPEventManager.Instance.onMPEvent += e => mEvents.Add(e);
        Hero.MyHero.Guid = Guid(1);
        return Hero.MyHero;
    }

    /// <summary>
    /// The count covers the whole test so far, not just the last reply, so a later Count includes
    /// events from earlier steps.
    /// </summary>
    int Count(MPETypes type)
    {
        Frames(1);
        return mEvents.Count(e => e.Type == type);
    }

    static uint[] Take(StandInServer server, ushort opCode)
    {
        // The tests compare this with the uint fields the handler wrote, e.g. SendLotteryRatio(2)
        // gives {2} under opcode 309.
        return ServerLink.Take(server, opCode);
    }

    [Fact]
    public void GachaOddsDrawDetailLogAndPoints()
    {
        Start();
        StandInServer server = Connect();
        GachaHandler gacha = GameSession.Instance.m_GachaHandler;
        gacha.SendLotteryRatio(2);
        Assert.Equal(new[] { 2u }, Take(server, 309));
        // Count 2, then id/ratio pairs (11, 0.25) and (12, 0.75); only the ids are checked, in the
        // order received.
        Recv("310 u32:2 u32:11 f32:0.25 u32:12 f32:0.75");
        Assert.Equal(new[] { 11u, 12u }, gacha.m_ratioList.Select(d => ((RatioSlotItemData)d).itemid));
        Assert.Equal(1, Count(MPETypes.LOTTERY_RATIO_LIST));

        // A draw: the items as power/count pairs and the bonus currency of its lottery type; errors prompt.
        gacha.SendDrawLottery(E_LOTTERY_TYPE.CASH_LOTTERY_MORE);
        Assert.Equal(new[] { 2u }, Take(server, 305));
        // Row 0 gives no bonus and row 1 gives 50 of currency 3; the draw reply with type 1 yields
        // the "Received 50 Gold" prompt.
        LotteryType.mTemplateList = DataManager.LoadRows<LotteryType>("addmoney\taddmoneynum\n0\t0\n3\t50");
        // Code 4000, type 1, count 2, then items (7,1) and (8,3), which reach the event flattened
        // as [7,1,8,3].
        Recv("306 i32:4000 i32:1 i32:2 u32:7 u32:1 u32:8 u32:3");
        Recv("306 i32:4003 u32:9");
        // A success with type 5 and no items still raises a result, but it adds no bonus prompt.
        Recv("306 i32:4000 i32:5 i32:0");
        Frames(1);
        List<MPEventArgs> results = mEvents.FindAll(e => e.Type == MPETypes.GACHA_RESULT);
        Assert.Equal(new object[] { 4000, 1, new List<uint> { 7, 1, 8, 3 } }, results[0].Params);
        Assert.Equal(4003, results[1].Params[0]);
        // Each of the three replies raises one GACHA_RESULT, the error one included.
        Assert.Equal(3, results.Count);
        Assert.Equal(new List<string> { "Received 50 Gold", "Not enough " }, Prompts());

        gacha.SendGetLotteryDetail();
        Take(server, 307);
        // One entry: lottery type 1 with 3 free times, which lands in mFreeTimes[1].
        Recv("308 u32:1 u32:1 u32:3 u32:500");
        Assert.Equal(3u, Hero.MyHero.LConfigData.mFreeTimes[1]);
        Assert.Equal(1, Count(MPETypes.GACHA_UPDATE));

        gacha.SendGetLotteryLog();
        Take(server, 311);
        // Entries A, C and B carry last fields 100, 300 and 200; the expected order CBA is those
        // values from highest to lowest.
        Recv("312 u32:3 str:A u32:7 u32:1 u32:100 str:C u32:8 u32:1 u32:300 str:B u32:8 u32:2 u32:200");
        Assert.Equal("CBA", string.Concat(gacha.m_lotteryWinLog.Select(l => ((LotteryWinLog)l).name)));

        gacha.SendLotteryPoints(1);
        Assert.Equal(new[] { 1u }, Take(server, 315));
        Recv("316 i32:4000 i32:30");
        Frames(1);
        Assert.Equal(30, mEvents.Find(e => e.Type == MPETypes.GACHA_POINT).Params[0]);
        server.Stop();
    }

    [Fact]
    public void LuckyWheelInfoDrawAndLog()
    {
        Start();
        StandInServer server = Connect();
        GachaHandler gacha = GameSession.Instance.m_GachaHandler;
        LuckyTurnMgr wheel = LuckyTurnMgr.mInstance;
        // Reset first because the info request carries the last known nOpacTimes: it sends 0 here
        // and 5 after the reply.
        wheel.nOpacTimes = 0;
        gacha.SendLuckyTurnGetInfo();
        Assert.Equal(new[] { 0u }, Take(server, 1852));
        // nOpacTimes 5, then 20, then two slots (7,1) and (9,4); slot index 1 therefore holds
        // (9,4).
        Recv("1853 u32:5 u32:20 u32:2 u32:7 u32:1 u32:9 u32:4");
        Assert.Equal(5u, wheel.nOpacTimes);
        Assert.Equal(new KeyValuePair<uint, uint>(9, 4), wheel.mSlots[1]);
        gacha.SendLuckyTurnGetInfo();
        Assert.Equal(new[] { 5u }, Take(server, 1852));

        gacha.SendLuckyTurnDraw(1);
        Assert.Equal(new[] { 1u }, Take(server, 1850));
        // The two error replies each prompt once, in order, and leave nResultSlot alone; only the
        // 4000 reply sets slot 1 and raises the log event.
        Recv("1851 u32:4013");
        Recv("1851 u32:4012");
        Recv("1851 u32:4000 u32:1 u32:30");
        Assert.Equal(1u, wheel.nResultSlot);
        Assert.Equal(1, Count(MPETypes.LUCKY_TURN_LOG_GET_RESULT));
        Assert.Equal(new List<string> { "The lucky wheel is closed", "Not enough room in the bag for the lucky wheel's prize" }, Prompts());

        gacha.SendLuckyTurnGetLog();
        Take(server, 1854);
        Recv("1855 u32:2 u32:1 str:A u32:7 u32:1 u32:100");
        // The later reply, version 3, sets nLogVersion and puts its entry B first.
        Recv("1855 u32:3 u32:1 str:B u32:9 u32:1 u32:200");
        Assert.Equal(3u, wheel.nLogVersion);
        Assert.Equal("B", wheel.mLogs[0].name);
        gacha.SendLuckyTurnReceiveLottery();
        Take(server, 1856);
        server.Stop();
    }

    [Fact]
    public void GuessCardOpensPlaysAndReportsResults()
    {
        Start();
        StandInServer server = Connect();
        LittleGameHandler game = GameSession.Instance.m_LittleGameHandler;
        game.SendLittleGameRequire(1);
        Assert.Equal(new[] { 1u }, Take(server, (ushort)GameTypes.CS_MSG_RANDOMGAME_REQUIRE));
        // Two non-success codes: neither fills m_GuessGameInfo, and this first one adds no prompt.
        Recv("5001 u32:5001");
        Assert.Null(game.m_GuessGameInfo);
        Assert.Empty(Prompts());
        Recv("5001 u32:5002");
        Assert.Null(game.m_GuessGameInfo);
        // The fields fill nMainType through nLastPlayCompleteTimes (1,1,0,2,3,4), then the result
        // text "win", then today's plays 5 and total 6.
        Recv("5001 u32:5000 u32:1 u32:1 u32:0 u32:2 u32:3 u32:4 str:win u32:5 u32:6");
        GuessGameInfo info = game.m_GuessGameInfo;
        Assert.Equal(new uint[] { 1, 1, 0, 2, 3, 4, 5, 6 }, new[] { info.nMainType, info.nHasLastPlay, info.nPopConfirmBox, info.nLastPlayType, info.nLastPlayWinTimes, info.nLastPlayCompleteTimes, info.nTodayPlayTimes, info.nTodayTotalTimes });
        Assert.Equal("win", info.strLastPlayResult);
        Assert.Equal(1, Count(MPETypes.LITTLE_GAME_GUESS_INIT));
        Assert.Equal(new List<string> { "The game is already open" }, Prompts());

        game.SendRestartGame(1);
        Assert.Equal(new[] { 1u }, Take(server, 5002));
        game.SendSlectGameSubType(1, 2);
        Assert.Equal(new[] { 1u, 2u }, Take(server, 5003));
        // The card value is sent as a plain uint, so CHICKEN appears as the third field, 2.
        game.SendSlectGuessCard(1, 2, (int)GAME_GUESS_CARD.CHICKEN);
        Assert.Equal(new[] { 1u, 2u, 2u }, Take(server, 5004));
        // Only the last two fields, 3 and 40, reach the result event's parameters.
        Recv("5005 u32:5000 u32:1 u32:2 u32:3 u32:40");
        Frames(1);
        Assert.Equal(new object[] { 3u, 40u }, mEvents.Find(e => e.Type == MPETypes.LITTLE_GAME_GUESS_RESULT).Params);
        server.Stop();
    }

    [Fact]
    public void GameGuideProgressAndGifts()
    {
        // The game guide packets are fed without a connection, since none of them needs a reply.
        Hero hero = Start();
        // Liveness 30; the day's tasks 1 (open) and 2 (done); level growth task 4; no gifts taken.
        Recv("6300 u32:30 u32:2 u32:1 bool:0 u32:0 u32:2 bool:1 u32:1 u32:0 u32:1 u32:4 bool:0 u32:0 u32:0 u32:0 u32:0");
        Assert.Equal(new[] { 2u }, hero.m_gg_finish[0]);
        // List 0, task 1, not done, progress 5; the progress is stored but the task stays out of
        // the finished list.
        Recv("6301 u32:0 u32:1 bool:0 u32:5 u32:0");
        Assert.Equal(5u, hero.m_gg_data[0][0].iProgress);
        // The same task now done with progress 10, so task 1 is appended after 2, giving {2, 1}.
        Recv("6301 u32:0 u32:1 bool:1 u32:10 u32:0");
        // A short update for list 1, task 4, which leaves that task finished with progress 1.
        Recv("6301 u32:1 u32:4");
        Recv("6301 u32:3 u32:4");
        Assert.Equal(new[] { 2u, 1u }, hero.m_gg_finish[0]);
        Assert.True(hero.m_gg_data[1][0].isfinish && hero.m_gg_data[1][0].iProgress == 1);
        Assert.Equal(4, Count(MPETypes.GAMEGUIDE_GET_REWARD));

        StandInServer server = Connect();
        GameSession.Instance.m_GameGuideHandler.SendGetGameGuideGift(1, 4);
        Assert.Equal(new[] { 1u, 4u }, Take(server, 6302));
        // Stopped before the gift replies, which are only received.
        server.Stop();
        // Gift 1 needs 20 liveness points, which the hero's 30 covers.
        GG_EverydayMustDoGift.mTemplateList = DataManager.LoadTable<GG_EverydayMustDoGift>("doGiftid\tneedpoint\n1\t20");
        Recv("6303 u32:0 u32:1 bool:1");
        // The failed reply for gift 2 is not recorded, so only gift 1 counts as taken.
        Recv("6303 u32:0 u32:2 bool:0");
        Assert.Equal(new[] { 1u }, hero.m_gg_giftGet[0]);
        // False even though liveness 30 exceeds 20, because gift 1, the only row, is already
        // taken.
        Assert.False(ActivityMgr.Instance.GetLivenessAwardState());
        Frames(1);
        Assert.Equal(new List<string> { "Received", "Receive failed" }, Prompts());
    }

    static string Model(uint uid)
    {
        // A role model: the player's guid text followed by the fields 2, 30 and 40, used for the
        // siege city lord and the fame master.
        return Player(uid) + " u32:2 u32:30 u32:40";
    }

    [Fact]
    public void ArenaQueueConfirmationAndLiveState()
    {
        Hero hero = Start();
        StandInServer server = Connect();
        ArenaHandler arena = GameSession.Instance.m_ArenaHandler;
        arena.SendJoinArena(Guid(50), ArenaType.e2V2, ArenaMode.Arena_Mode_Ladder);
        NetPacket join = Sent(server, 1510)[0];
        // The join packet holds the NPC guid, then the type and mode bytes; e2V2 and Ladder are
        // both written as 1.
        join.Read(out ObjGUID npc);
        join.Read(out byte type);
        join.Read(out byte mode);
        Assert.Equal((Guid(50), 1, 1), (npc, type, mode));
        Recv("1511 u8:0 u8:1 u32:1421");
        Frames(1);
        Assert.Contains("You are already in the queue", Prompts());

        // Side 1 puts the hero on the red team and opens a confirmation box for arena 77.
        Recv("1518 u32:1 u64:77 u32:1");
        Assert.Equal(ArenaTeamSide.teamRed, hero.m_Arena.arenaTeamSide);
        MessageBox box = Object.FindObjectOfType<MessageBox>();
        Assert.Equal("Enter the arena now?", box.lblContent.text);
        UICamera.Click(box.btnOK);
        // Clicking OK answers with the arena guid 77 and an acceptance flag of true.
        NetPacket confirm = Sent(server, 1519)[0];
        confirm.Read(out ObjGUID arenaGuid);
        confirm.Read(out bool accept);
        Assert.True(arenaGuid == new ObjGUID(77) && accept);

        arena.SendQuitArenaQueue(ArenaType.e2V2, ArenaMode.Arena_Mode_Ladder);
        Assert.Single(Sent(server, 1512));
        // The quit notice for the hero resets arenaType to eArenaCount; the one for Ann goes to
        // chat instead.
        Recv("1513 u8:1 u32:0 " + Player(1) + " str:Hero str:G");
        Recv("1513 u8:1 u32:0 " + Player(2) + " str:Ann str:G");
        Assert.Equal(ArenaType.eArenaCount, hero.m_Arena.arenaType);
        Assert.Equal("[Ann] left the arena queue", Chat().Last());
        // Stopped here; the live state packets below are only received.
        server.Stop();

        // Live state: the teams, a death, the clock, the server state, the type, scores, kills, the result.
        Recv("1515 u32:1 " + Player(1) + " str:Hero u8:1 u32:1 " + Player(2) + " str:Ann u8:1");
        Recv("1516 " + Player(2) + " u8:3");
        Recv("1517 u32:5000");
        Recv("1520 u32:3");
        Recv("1523 u8:4 u8:1");
        Recv("1524 u8:1 u32:90 u32:1 u32:2 u32:0 u32:10 u32:1 u32:3 u32:1 u32:20");
        Recv("1525 " + Player(2) + " u32:3");
        Recv("1526 u32:10");
        Assert.Equal(3u, hero.m_Arena.FindGladiator(Guid(2)).curKillNum);
        Assert.Equal(ArenaPlayerState.Arena_player_Dead, hero.m_Arena.FindGladiator(Guid(2)).playerState);
        // The clock value 5000 becomes 5 seconds, 1523's value 4 becomes eGangVGang, score slot 1
        // holds 90, and 1526 sets the death countdown to 10.
        Assert.Equal((5f, BattleGroudState.eFighting, ArenaType.eGangVGang, 90u, 10u), (hero.m_Arena.countDown, hero.m_Arena.ArenaServerState, hero.m_Arena.arenaType, hero.m_Arena.m_ArenaScore[1], hero.m_Arena.deadCountDown));
        Recv("1514 u8:1 u32:5 u32:95");
        Assert.Equal((ArenaTeamSide.teamRed, BattleGroudState.eFinished), (hero.m_Arena.winTeamSide, hero.m_Arena.ArenaServerState));
        Assert.Equal(2, Count(MPETypes.ARENA_SERVER_STATE));
        foreach (MPETypes e in new[] { MPETypes.ARENA_WAIT_FORM_UPDATE, MPETypes.ARENA_TIME_UPDATE, MPETypes.PVP_GANG_SCORE, MPETypes.PVP_PLAYER_DEAD_COOL_DOWN })
        {
            Assert.Contains(mEvents, x => x.Type == e);
        }
        // A subset check, because this batch may add prompts beyond the three named.
        Assert.Subset(new HashSet<string>(Prompts()), new HashSet<string> { "You left the queue", "Ann died", "Ann killed 3 in a row" });
        // Gladiator states 1 and 2 for Ann produce the watching and stopped-watching prompts.
        Recv("1516 " + Player(2) + " u8:1");
        Recv("1516 " + Player(2) + " u8:2");
        Recv("1527 u32:1904");
        Frames(1);
        Assert.Equal(new HashSet<string> { "Ann is watching", "Ann stopped watching", "You are already fighting in the arena" }, new HashSet<string>(Prompts()));
    }

    [Fact]
    public void SiegeListApplyBattleMasterStatuesAndFame()
    {
        Hero hero = Start();
        StandInServer server = Connect();
        ArenaHandler arena = GameSession.Instance.m_ArenaHandler;
        ServerDataCache cache = ServerDataCache.Instance;
        arena.SendBattleCountryInfo();
        Take(server, 2050);
        // One city entry under attack plus the city lord model for Player(5).
        Recv("2051 u8:2 bool:1 u64:9 str:Reds u64:900 bool:1 " + Model(5) + " u64:0");
        Assert.True(cache.grabCityDatas.Single().isAttact);
        Assert.Equal((Guid(5), 1800221u), (cache.masterRoleModel.guid, cache.masterRoleModel.mountId));
        arena.SendApplyBattleCountry();
        Take(server, 2052);
        // The apply success and the two mount replies (0, then 1) give the three prompts in that
        // order.
        Recv("2053 u32:0");
        Recv("2059 u32:0");
        Recv("2059 u32:1");
        Frames(1);
        Assert.Equal(new List<string> { "Your gang applied for the siege", "You received the city lord's mount", "You cannot get the city lord's mount" }, Prompts());
        // This rejection's prompt only shows in the later batch, because Prompts reads just what
        // is new since its last call.
        Recv("2053 u32:2307");
        Recv("2054 bool:1 u32:9 str:Reds str:Ann u32:3");
        Recv("2054 bool:1 u32:10 str:Blues str:Bob u32:2");
        // Gangs 9 and 10 are added and 9 is then removed, so Blues is the single entry left.
        Recv("2054 bool:0 u32:9");
        Assert.Equal("Blues", cache._countryBattleInfo.m_applyList.Single().gangName);
        Assert.Equal(4, Count(MPETypes.BATTLE_COUNTRY_LIST));

        // The siege runs on map sub type 43 of server 1; its end is told to the battle master views.
        hero.InstanceID = ObjectDef.MAKE_SIDUID(5, 1);
        hero.MyMapInfo = new MapInfo { subType = 43 };
        // 1500 becomes the 1.5-second snap countdown checked after the siege ends.
        Recv("2055 u32:1500");
        // Gang count 2 with gangs 9 and 10, which start the siege.
        Recv("2056 u64:9 u8:2 u32:9 u32:10");
        Assert.True(arena.IsStartCountry);
        Assert.Equal(new[] { 9u, 10u }, arena.m_battleGangs);
        Recv("2057");
        Assert.False(arena.IsStartCountry);
        Assert.Equal(1.5f, hero.m_battleSnapCountDown);
        Assert.Equal(2, Count(MPETypes.BATTLE_MASTER));
        // A second player with Guid(2), so the 2060 notice for Player(2) reaches its Player and
        // not the hero.
        PlayerController other = Make<PlayerController>("Ann", c => c._locatable = new Player { Guid = Guid(2) });
        Recv("2060 " + Player(1) + " bool:1");
        Recv("2060 " + Player(2) + " bool:1");
        Assert.True(hero.m_isCountryGang && other.GetLocatable<Player>().m_isCountryGang);

        // Two statues fill the first two of the three slots; the worship view opens.
        arena.SendGetCountryAllStatue();
        Take(server, 2061);
        string statue = " u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 u32:0 str:";
        // Each statue is a player id, twelve zero fields, a name, "t" and a slot; slots 1 and 2
        // are filled and the third stays null.
        Recv("2062 u8:2 u32:7" + statue + "A str:t u32:1 u32:8" + statue + "B str:t u32:2");
        Assert.Equal(new uint?[] { 7, 8, null }, cache._StatuePackList.Select(s => s?.playerId));
        Assert.False(System.Array.Find(Object.FindObjectsOfType<ZalleVik.Form>(), f => f.name == "CountryWorshipView").IsClosed());
        arena.SendCountryWorshop(7);
        Assert.Equal(new[] { 7u }, Take(server, 2063));
        // The rejection gives "You have worshipped today" and the success with 100 gives
        // "+100Bound silver".
        Recv("2064 u32:2306");
        Recv("2064 u32:0 u32:100");

        arena.SendFameBattleCountryInfo();
        Take(server, 2077);
        Recv("2078 bool:1 str:Reds " + Model(6));
        Assert.Equal(Guid(6), cache.grabCityFameMasterModel.guid);
        // A false flag clears both the fame gang name and the master's guid.
        Recv("2078 bool:0");
        Assert.True(cache.grabCityFameGangName == null && cache.grabCityFameMasterModel.guid == ObjGUID.ObjGUID_NULL);
        Frames(1);
        Assert.Equal(new List<string> { "Your gang has already applied", "You have worshipped today", "+100Bound silver" }, Prompts());
        server.Stop();
    }

    [Fact]
    public void RankingRowsParseAndGiveValuesFlowersAndSortKeys()
    {
        Start();
        RankingItem row = new RankingItem();
        // After the header fields come 29 u64 values 100 to 128; value i lands on a fixed field,
        // e.g. index 24 (124) becomes PopularFlower and index 28 (128) becomes PartnerFighting.
        row.PacketTo(Packet("1 u32:0 u32:3 u32:42 str:Ann str:Pet u32:1 u32:2 " + string.Join(" ", Enumerable.Range(0, 29).Select(i => "u64:" + (100 + i)))));
        Assert.Equal((42u, "Ann", 123ul, 124u, 128ul, 117u, 120u), (row.PlayerId, row.PlayerName, row.PlayerEquipFighting, row.PopularFlower, row.PartnerFighting, row.GangCash, row.GangLv));

        RankingItem.sCacheRankData.Clear();
        CRankList players = new CRankList();
        players.mRankList.Add(row);
        CRankList pets = new CRankList { mbIsDirty = true };
        pets.mRankList.Add(new RankingItem());
        // List 2 is null; the flower update below must skip it without failing.
        RankingItem.sCacheRankData[0] = new Dictionary<uint, CRankList> { { 0, players }, { 1, pets }, { 2, null } };
        // The player guid from server 3 with id 42 matches the row, so the flower goes from 124 to
        // 125 and the egg from index 25's 125 to 126.
        RankingItem.UpdateFlowerOrEgg(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 3, 42), true);
        RankingItem.UpdateFlowerOrEgg(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 3, 42), false);
        Assert.Equal((125u, 126u), (row.PopularFlower, row.PopularEgg));
        // The pets list, dirty before and untouched, stays dirty.
        Assert.True(players.mbIsDirty && pets.mbIsDirty);

        PrestigeBase.mTemplateList = DataManager.LoadTable<PrestigeBase>("id\tstrName\n102\tKnight");
        // Type 0 index 2 reads value 102 and shows its PrestigeBase name "Knight"; type 3 lies
        // outside the rows and gives an empty string.
        Assert.Equal(new[] { "100", "Knight", "103", "111", "115", "" }, new[] { row.GetTypeValue(0, 0), row.GetTypeValue(0, 2), row.GetTypeValue(0, 3), row.GetTypeValue(1, 1), row.GetTypeValue(2, 0), row.GetTypeValue(3, 0) });
        // An unknown index such as 9 gives 0.
        Assert.Equal(new ulong[] { 101, 102, 110, 115, 0 }, new[] { row.GetRankValueByType(0, 1), row.GetRankValueByType(0, 2), row.GetRankValueByType(1, 3), row.GetRankValueByType(2, 5), row.GetRankValueByType(1, 9) });
    }
}
