using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Packets;

/// <summary>The login and game sessions against the stand-in server on 127.0.0.1.</summary>
public class NetworkTests : Scene, IDisposable
{
    /// <summary>
    /// Every server a test starts is stopped in Dispose, even when an assertion fails.
    /// </summary>
    readonly List<StandInServer> mServers = new List<StandInServer>();
    /// <summary>
    /// Event types in the order they were raised; the tests check them for presence and counts.
    /// </summary>
    readonly List<MPETypes> mEvents = new List<MPETypes>();

    public void Dispose()
    {
        foreach (StandInServer s in mServers) s.Stop();
    }

    StandInServer Server(string script, int port = 0)
    {
        // Server output is thrown away.
        StandInServer server = new StandInServer(port, script, TextWriter.Null);
        server.Start();
        mServers.Add(server);
        // The static port is set before StartGame, so the session connects to the server started
        // last.
        GlobalSession.LOCAL_SERVER_PORT = server.Port;
        return server;
    }

    /// <summary>The game as the host starts it; it connects to the login server at once.</summary>
    GlobalSession StartGame()
    {
        Make<AppStart>("AppStart");
        MPEventManager.Instance.onMPEvent += e => mEvents.Add(e.Type);
        return GlobalSession.m_Instance;
    }

    /// <summary>A packet as the session receives it.</summary>
    static NetPacket Incoming(string text)
    {
        NetPacket packet = StandInServer.Build(text);
        // Rewinding the content stream makes the handler read the fields from the first byte.
        packet.Content.Position = 0;
        return packet;
    }

    static bool Got(StandInServer server, ushort opCode)
    {
        // Received is locked because the server adds to it from its own thread.
        lock (server.Received) return server.Received.Exists(p => p.OpCode == opCode);
    }

    static NetPacket Last(StandInServer server, ushort opCode)
    {
        lock (server.Received) return server.Received.FindLast(p => p.OpCode == opCode);
    }

    static string OpenMessage()
    {
        // FindObjectOfType skips inactive objects, so a closed box reads as null.
        MessageBox box = UnityEngine.Object.FindObjectOfType<MessageBox>();
        return box == null ? null : box.lblContent.text;
    }

    [Fact]
    public void ConnectsGreetsAndReconnectsAfterFourSecondsWithoutTheServer()
    {
        // The reply's last field becomes GlobalServerTime.
        StandInServer server = Server("on 5 send 6 str:10.1.2.3 u32:9000 u64:1700000000");
        GlobalSession session = StartGame();
        Assert.True(Until(() => Hero.MyHero.GlobalServerTime == 1700000000u));
        Assert.True(Got(server, 5) && Got(server, 17));

        int port = server.Port;
        server.Stop();
        Assert.True(Until(() => !session.IsConnectionOk()));
        StandInServer again = Server("", port);
        // 3.5 seconds plus two frames is not yet four seconds, so no greeting reaches the new
        // server.
        PlayerLoop.RunFrame(3.5f);
        Frames(2);
        Assert.False(Got(again, 5));
        // One more second passes the four-second wait; the reconnect shows as packet 17.
        PlayerLoop.RunFrame(1f);
        Assert.True(Until(() => Got(again, 17)));
    }

    [Fact]
    public void TheFirstCharacterListedEntersTheGameOnItsServerWithItsDataBagAndVip()
    {
        // The three lines each answer opcode 100, with 101, 102 and 104. The value (5 << 32) | 1
        // puts 5 in the high 32 bits and 1 in the low bits; the hero's instance SID is expected to
        // be 5.
        StandInServer server = Server("on 100 send 101 " + Packets.Player(7) + " str:Anna i32:35 i32:2 i32:6 u32:1 u32:3 u64:120 u32:1 u64:"
            + ((5ul << 32) | 1) + " u64:9 u32:1700000000\non 100 send 102 u32:1 u64:9 u32:501 u32:40 u32:3\non 100 send 104 i32:3 i32:3 u32:0 u32:0 u8:0 u32:0 u8:0");
        StartGame();
        // The cached characters are cleared, so the only character known is the one pushed below.
        ServerDataCache.Instance.CharacterList.m_Characters.Clear();
        Assert.True(Until(() => Got(server, 17)));
        // A server listed with no character: nothing to enter.
        server.Push("27 u32:1 str:Game u32:4 u32:1 str:127.0.0.1 u16:" + server.Port + " u32:0");
        Assert.True(Until(() => mEvents.Contains(MPETypes.CHARACTER_LIST_UPDATE)));
        Assert.False(Got(server, 100));
        server.Push("27 u32:1 str:Game u32:4 u32:1 str:127.0.0.1 u16:" + server.Port + " u32:1 " + Packets.Player(7) + " str:Anna u32:35");
        Hero hero = Hero.MyHero;
        Assert.True(Until(() => hero.Controller != null && hero.m_VipManager.m_vipLevel == 3));
        // The enter request holds account, token and guid in that order; account and token are
        // zero because no login ran.
        NetPacket enter = Last(server, 100);
        enter.Read(out uint account);
        enter.Read(out ulong token);
        enter.Read(out ObjGUID guid);
        Assert.True(guid == Packets.Guid(7) && account == 0 && token == 0);
        Assert.Equal((4u, "Game"), (GameSession.Instance.GsLoginId, GameSession.Instance.GsName));
        Assert.Equal(("Anna", 35, PlayerClass.CLASS_XINGGUAN, 6), (hero.Name, hero.Level, hero.BaseClass, hero.Class));
        Assert.True(hero.Guid == guid && hero.InstanceID.SID == 5 && hero.m_gangId.sidUID == 9);
        Assert.Equal((120ul, 1u), (hero.GetMoney((uint)CurrencyType.eGold), hero.MyMapInfo.id));
        Assert.Equal(3u, hero.GetItemStorage().GetItemCount(501));
        Assert.Same(hero, hero.Controller._locatable);
        Assert.Same(AppStart.Instance.transform.Find("SceneCamera").GetComponent<Camera>(), Camera.main);

        // The clock runs on; pushes reach their handlers through the game's own connection.
        PlayerLoop.RunFrame(2.5f);
        // 2.5 seconds after 1700000000 the clock reads 1700000002 or 1700000003, depending on
        // frame timing.
        Assert.InRange(hero.GameServerTime, 1700000002u, 1700000003u);
        // This push sets item 501 from 3 to 1; the next one opens the arena prompt.
        server.Push("103 u64:9 u32:501 u32:40 u32:1");
        server.Push("1518 u32:1 u64:77 u32:1");
        Assert.True(Until(() => OpenMessage() == "Enter the arena now?"));
        Assert.Equal(1u, hero.GetItemStorage().GetItemCount(501));
        Assert.Contains(MPETypes.ITEM_CHANGE_COUNT, mEvents);
    }

    const string AndroidRes = "str:Android str:\"\" i32:-1";
    const string IosRes = "str:iOS str:\"\" i32:-1 i32:-1 str:app.ipa i32:0 i32:3 str:http://127.0.0.1/ str:a.png i32:2 str:code.dll i32:10";

    [Fact]
    public void ResourceCheckPicksTheConfigAndRaisesResUpdateOrOffersTheNewVersion()
    {
        // A damaged resource flag file makes the local version unreadable.
        Directory.CreateDirectory(ResourcePath.GetPersistentPath());
        // The two bytes are unreadable as a flag file, so no local version can be read.
        File.WriteAllBytes(ResourcePath.GetPersistentPath() + "RawFile.flag", new byte[] { 1, 2 });
        // The app version is the client's own: no new version to fetch.
        Server("on 17 send 18 u32:2 " + AndroidRes + " i32:1013 str:app.apk i32:0 i32:7 str:http://127.0.0.1/res/ str:a.png|b.png i32:0 str:code.dll i32:10 " + IosRes + " bool:1");
        StartGame();
        Assert.True(Until(() => mEvents.Contains(MPETypes.RES_UPDATE)));
        File.Delete(ResourcePath.GetPersistentPath() + "RawFile.flag");
        // "a.png|b.png" is split at "|" into the loading texture list.
        Assert.Equal(new List<string> { "a.png", "b.png" }, LoadingForm.sLoadingTexUrlList);
        // The resource URL is the configured base followed by the platform name and "/".
        Assert.Equal("http://127.0.0.1/res/Android/", DownLoadManager.SERVER_RES_URL);
        // The resource update is raised exactly once.
        Assert.Equal(1, mEvents.FindAll(e => e == MPETypes.RES_UPDATE).Count);

        // Reset clears the player loop before the second game start in the same test.
        PlayerLoop.Reset();
        mEvents.Clear();
        Server("on 17 send 18 u32:2 " + AndroidRes + " i32:5 str:new.apk i32:0 i32:7 str:http://127.0.0.1/res/ str:a.png i32:0 str:code.dll i32:10 " + IosRes + " bool:1");
        StartGame();
        Assert.True(Until(() => OpenMessage() != null));
        Assert.Equal("A new version is available, please update", OpenMessage());
        UICamera.Click(UnityEngine.Object.FindObjectOfType<MessageBox>().btnOK);
        // Clicking OK opens the base URL, then "Android/AndroidVersion/", then the file name from
        // the config.
        Assert.Equal("http://127.0.0.1/res/Android/AndroidVersion/new.apk", Application.lastOpenedURL);
        Assert.DoesNotContain(MPETypes.RES_UPDATE, mEvents);
    }

    [Fact]
    public void RegisterLoginWithEachAnswerAndLogout()
    {
        // Register (11) is answered by 12 with 1, and logout (9) by an empty 10.
        StandInServer server = Server("on 11 send 12 u32:1\non 9 send 10");
        GlobalSession session = StartGame();
        Assert.True(Until(() => session.IsConnectionOk()));

        session.SendRegisterAccount("anna", "pw", 0, 0);
        Assert.True(Until(() => OpenMessage() != null));
        Assert.Equal("This account already exists, please choose another", OpenMessage());
        string name;
        Last(server, 11).Read(out name);
        Assert.Equal("anna", name);

        session.SendLogonLS("bob", "secret", 0, 0);
        Assert.True(Until(() => Got(server, 7)));
        Last(server, 7).Read(out name);
        Assert.Equal("bob", name);
        Hero.MyHero.accountId = 5;
        session.SendLogout();
        // SendLogout zeroes the account id at once; the logout event comes later.
        Assert.Equal(0u, Hero.MyHero.accountId);
        Assert.True(Until(() => mEvents.Contains(MPETypes.SYSTEM_PLAYER_LOGOUT)));

        // Each answer to opcode 8 is paired by index with the message it must open; code 0 opens
        // none and stores account 42 and token 99.
        string[] answers = { "u32:0 u32:42 u64:99", "u32:1", "u32:2", "u32:8", "u32:6", "u32:7", "u32:111", "u32:55", "u32:101 str:http://127.0.0.1/app" };
        string[] texts = { null, "Wrong password", "This account does not exist", "The client version does not match the server",
            "This account is not activated yet", "The activation code is wrong", "This account is banned",
            "This account does not exist", "A new version is available, please update" };
        for (int i = 0; i < answers.Length; i++)
        {
            MessageBox open = UnityEngine.Object.FindObjectOfType<MessageBox>();
            // The previous box is closed first, so OpenMessage reads only the box this answer
            // opens.
            if (open != null) open.Close();
            session.HandlePacket(Incoming("8 " + answers[i]));
            Assert.Equal(texts[i], OpenMessage());
        }
        Assert.Equal(42u, Hero.MyHero.accountId);
        Assert.Equal(99ul, Hero.MyHero.accountToken);
        Assert.Contains("OnlineUser ucid 42", AppGame.Instance.m_UnityPlugin.Tracked);
        Assert.False(session.IsConnectionOk());
    }

    [Fact]
    public void TokenLoginWaitsForTheConnectionAndSendsTheTokenItWasGiven()
    {
        // The login by token (19) is answered by 20 with user name, password and channel 7, then
        // by 22.
        StandInServer server = Server("on 19 send 20 str:carl#vip str:pw2 u32:7\non 19 send 22 i32:1 u32:77");
        GlobalSession session = StartGame();
        // With the session stopped, the token login has to reconnect before its packet can go out.
        session.StopSession();
        AppGame.Instance.m_UnityPlugin.Token = "platform-token";
        session.SendLogonLSToken("my-token", "user-1", 0, 0);
        Assert.True(Until(() => Hero.MyHero.username == "carl#vip"));
        string token;
        Last(server, 19).Read(out token);
        Assert.Equal("my-token", token);
        // Only the part of "carl#vip" before "#" is stored.
        Assert.Equal("carl", AppGame.Instance.m_UnityPlugin.strs[15]);
        Assert.Equal(7u, AppGame.Instance.alChannelType);
        Assert.True(Until(() => AppGame.Instance.m_UnityPlugin.Tracked.Contains("OnCreateUser ucid 77")));
        Assert.Contains("GM_DoTrackEvent FirstLogin", AppGame.Instance.m_UnityPlugin.Tracked);
    }

    [Fact]
    public void ServerListsCharactersNoticesAndPreLogin()
    {
        // Fields are logic id {0}, name S{0}, group {1}, then address and port.
        string item = "u32:{0} str:S{0} u32:{1} str:127.0.0.1 u16:9000";
        // Server 12 is in group 1 and server 11 in group 5, so group 1 holds only server 12.
        Server("on 13 send 14 u32:0 i32:10 u8:2 " + string.Format(item, 12, 1) + " " + string.Format(item, 11, 5)
            + "\non 26 send 27 u32:1 str:One u32:3 u32:1 str:127.0.0.1 u16:9001 u32:1 u64:5 str:Hero u32:30"
            + "\non 24 send 23 u32:1 str:Title str:Body"
            + "\non 28 send 29 str:m str:u9 i32:12");
        GlobalSession session = StartGame();
        Assert.True(Until(() => session.IsConnectionOk()));
        session.SendGetServerLst(10);
        session.SendGetAllCharacters();
        session.SendNoticeRequest();
        // The game server name is set before the pre-login request is sent.
        Hero.MyHero.GameServerSession.GsName = "One";
        session.SendYodaSdkPreLogin();
        Assert.True(Until(() => AppGame.Instance.m_UnityPlugin.Tracked.Contains("YodaSdkLoginResp m u9 12")));
        Assert.True(Until(() => mEvents.Contains(MPETypes.SYSTEM_NOTICE_LIST_UPDATE)));
        ServerListConfig config = ServerDataCache.Instance._serverListConfig;
        Assert.Single(config._serverList[1]);
        Assert.Equal(12u, ((ServerItem)config._serverList[1][0]).gsLogicId);
        Assert.Equal("Hero", ServerDataCache.Instance.CharacterList.m_Characters.Find(c => c.serverId == 3).name);
        Assert.Equal("Body", session.mNoticeList[0].content);

        // Three recommended servers 9, 8 and 7 come in that order, followed by a flag and a
        // default server 8; the list below reads 7, 8, 9.
        session.HandlePacket(Incoming("21 u32:1 u32:3 u8:3 " + string.Format(item, 9, 5) + " " + string.Format(item, 8, 1) + " " + string.Format(item, 7, 1) + " bool:1 " + string.Format(item, 8, 1)));
        Assert.Equal(new uint[] { 7, 8, 9 }, config._recommand.ConvertAll(s => ((ServerItem)s).gsLogicId).ToArray());
        Assert.Equal(8u, config.defaultRecommandServer.gsLogicId);
        // Comparing an item with itself gives 0.
        Assert.Equal(0, session.CompareItem(config._recommand[0], config._recommand[0]));

        new GlobalSession();
        // A fresh session that handles one notice packet holds exactly that one notice.
        GlobalSession second = new GlobalSession();
        second.HandlePacket(Incoming("23 u32:1 str:T str:B"));
        Assert.Single(second.mNoticeList);
    }

    [Fact]
    public void ActivationCodesAreVerifiedAndClaimed()
    {
        // Verify (1500) is answered by 1501 with result 4300 and the gift; claim (1502) is
        // answered by 1503, then 1501 with 4302.
        StandInServer server = Server("on 1500 send 1501 u32:4300 str:Gift u32:1 u32:5 u32:2 u32:10 u32:20 u32:0 u32:0"
            + "\non 1502 send 1503 u32:4300\non 1502 send 1501 u32:4302");
        StartGame();
        GameSession game = GameSession.Instance;
        game.OpenSession("127.0.0.1", server.Port);
        Assert.True(Until(() => game.IsConnectionOk()));
        // Only one verify packet reaches the server, so the 65-character code is never sent and
        // "CODE" is.
        game.m_ActivationCodeHandler.SendActivationCode(new string('x', 65));
        game.m_ActivationCodeHandler.SendActivationCode("CODE");
        Assert.True(Until(() => mEvents.Contains(MPETypes.ACTIVITY_CODE_SUCC)));
        Assert.Equal("Gift", game.m_ActivationCodeHandler.name);
        Assert.Single(server.Received.FindAll(p => p.OpCode == 1500));

        game.m_ActivationCodeHandler.SendActivationCodeObtainBenefit("CODE");
        Assert.True(Until(() => Packets.Prompts().Contains("This code does not exist")));
        // The claim prompts include both the missing-code message and the received rewards.
        Assert.Contains("Received 30 Bound silver", Packets.Prompts());
        Assert.Contains("Received 2 ", Packets.Prompts());
    }
}
