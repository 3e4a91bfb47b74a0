/*
 * Feeds VIP packets (opcode 104, built by Vip) to a hero loaded from HeroData and checks
 * VipManager's side effects and its service arithmetic against small VipService tables. A level-5
 * packet is sent twice to show that tracking fires once and that the info event follows. A drop to
 * level 2 removes the higher level's services and queues the VIP tutorial. A separate manager
 * shows that card expiry times belong to each manager instance.
 */
using System.Collections.Generic;
using Xunit;
using static Packets;

public class VipTests : Scene
{
    // Level, real level, gold, trial expiry, gifts, last gift time, then each service: type, used,
    // bought, extra (and a card's expiry).
    static string Vip(int level, string services)
    {
        // Only the level varies; the fixed header carries one gift, id 9, which is why
        // HasGetVipGiftBox(9) holds.
        return "104 i32:" + level + " i32:4 u32:100 u32:500 u8:1 u32:9 u32:0 " + services;
    }

    [Fact]
    public void VipPacketSetsLevelTracksAndComputesServiceCounts()
    {
        Make<AppStart>("AppStart");
        List<MPETypes> events = new List<MPETypes>();
        MPEventManager.Instance.onMPEvent += e => events.Add(e.Type);
        VipService.mTemplateList = DataManager.LoadTable<VipService>(
            "id\tservicetype\tviplevel\tdata0\tdata1\n1\t6\t2\t3\t1\n2\t6\t5\t5\t2\n3\t40\t5\t2\t4");
        VipServiceBuyTimesInfo.mTemplateList = DataManager.LoadTable<VipServiceBuyTimesInfo>("servicetype\tnChangeTimes\n6\t2");
        GlobalVar.mTemplateList = DataManager.LoadTable<GlobalVar>("id\tvalue\n30\t3");
        Hero hero = Hero.MyHero;
        Recv(HeroData);
        List<uint> waiting = hero.Controller.m_TutorialComponent.m_WaitCommands;
        VipManager vip = hero.m_VipManager;

        // Two services: type 6 with 2 used, 1 bought and 1 extra, and card type 10000 with zero
        // counts and an expiry of 2000.
        string services = "u8:2 u32:6 u32:2 u32:1 u32:1 u32:10000 u32:0 u32:0 u32:0 u32:2000";
        Recv(Vip(5, services));
        // The same packet twice: the AppsFlyer record for level 5 appears only once.
        Recv(Vip(5, services));
        Assert.True(vip.HasGetVipGiftBox(9));
        List<string> tracked = AppGame.Instance.m_UnityPlugin.Tracked;
        Assert.Single(tracked.FindAll(t => t == "DoAppsFlyerRecord 5 1"));
        Assert.Contains(tracked, t => t.StartsWith("DoTrackVipLevelUp") && t.Contains("vip_level=5") && t.Contains("role_id=1"));
        Frames(1);
        Assert.Contains(MPETypes.GET_VIP_INFO, events);
        Assert.Empty(waiting);

        // Uses: 5 at level 5, plus one purchase of 2, plus the extra 1; purchases: 1 of 2.
        uint max = 0, now = 0;
        vip.GetServiceType(6, ref max, ref now);
        Assert.Equal(new[] { 8u, 2u }, new[] { max, now });
        // AddServiceType raises the use count of type 6 from 2 to 3, as vipNowCount shows.
        vip.AddServiceType(6);
        // Purchases: the limit of 2 comes from nChangeTimes for type 6, and 1 has been bought.
        vip.GetServiceBuyInfo(6, ref max, ref now);
        Assert.Equal(new[] { 2u, 1u }, new[] { max, now });
        Assert.Equal(3u, vip.vipNowCount[6]);
        hero.GameServerTime = 1999;
        // The card is valid at server time 1999 and not at 2000, so its expiry time itself counts
        // as expired.
        Assert.True(vip.IsValidCardServer(VipService.VIPSERVICETYPE.VIPSERVICETYPE_MOUTH_CARD_AWARD));
        hero.GameServerTime = 2000;
        Assert.False(vip.IsValidCardServer(VipService.VIPSERVICETYPE.VIPSERVICETYPE_MOUTH_CARD_AWARD));

        // Down to level 2: level 5's services and purchase limits go; the VIP tutorial waits.
        Recv(Vip(2, "u8:0"));
        vip.GetServiceBuyInfo(40, ref max, ref now);
        Assert.Equal(0u, max);
        // With no services in the level-2 packet, type 6 counts only the level-2 row's 3.
        Assert.Equal(3u, vip.GetVipServiceCount((VipService.VIPSERVICETYPE)6));
        Assert.Equal(new List<uint> { (uint)TUTORIAL_ENUM.TUTOR_LIMIT_BATTLE_GO_VIP }, waiting);

        // Another manager keeps its own card times.
        VipManager other = new VipManager();
        // LoadPlayerVipPacket on a fresh manager fills only that manager's cardsTimes, keyed by
        // the card's service type.
        other.LoadPlayerVipPacket(Packet(Vip(1, "u8:1 u32:10002 u32:0 u32:0 u32:0 u32:3000")));
        Assert.Equal(3000u, other.cardsTimes[10002]);
        Assert.Empty(vip.cardsTimes);
    }
}
