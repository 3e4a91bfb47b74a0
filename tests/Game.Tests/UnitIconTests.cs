/*
 * Drives the two head-icon managers and the debug view in a scene built by AppStart. Units are
 * bare controllers with a type, guid and name; they are handed to a manager, frames are run, and
 * the icons' labels, colours, positions and scales are checked. The first test covers
 * UnitIcon2DManager: per-type limits, placement, hiding, reuse of removed icons and colour and
 * title refresh. The second covers UnitIcon2DManager2: builder components, distance culling,
 * forced names, event-driven renames and the HP bar's timer. The third writes small collision and
 * navigation files under a temporary data path and reads back the lines WinDebuger hands to
 * LineRender.
 */
using System.IO;
using UnityEngine;
using Xunit;
using ZalleVik;
using static ObjectDef;

public class UnitIconTests : Scene
{
    /// <summary>
    /// Builds a unit at a position. A player type gets a PlayerController holding a Player; any
    /// other type gets a plain LocatableController holding a Locatable of that type. The guid comes
    /// from MAKE_GUID(type, uid), and the name is "N" plus the uid, so uid 2 shows the label "N2".
    /// </summary>
    static LocatableController Unit(OBJECT_TYPE type, uint uid, Vector3 pos)
    {
        GameObject go = new GameObject("u" + uid);
        LocatableController c = type == OBJECT_TYPE.TYPE_PLAYER ? go.AddComponent<PlayerController>() : go.AddComponent<LocatableController>();
        c._locatable = type == OBJECT_TYPE.TYPE_PLAYER ? new Player() : new Locatable(type);
        c._locatable.Guid = MAKE_GUID(type, uid);
        c._locatable.Name = "N" + uid;
        go.transform.position = pos;
        return c;
    }

    [Fact]
    public void HeadIconsKeepTheCapsPoolByTypeFollowTheirUnitsAndRefresh()
    {
        Make<AppStart>("AppStart");
        UnitIcon2DManager m = (UnitIcon2DManager)UIMainLayer.Instance.PushForm("UnitIcon2DManager");
        // A mine object gets no icon, so null comes back and nothing counts against a limit.
        Assert.Null(m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_MINEOBJECT, 1, Vector3.zero)));
        int players = 0, npcs = 0;
        // Thirty units of each type are offered, but only as many as the manager allows per type
        // get an icon, counted by the non-null returns.
        for (uint i = 0; i < 30; i++)
        {
            if (m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_PLAYER, 100 + i, Vector3.zero)) != null) players++;
            if (m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_NPC, 200 + i, Vector3.zero)) != null) npcs++;
        }
        Assert.Equal(26, players);
        Assert.Equal(21, npcs);

        // This creature stands in front of the camera at depth 10, and the next one stands behind
        // it at z -5.
        LocatableController front = Unit(OBJECT_TYPE.TYPE_CREATURE, 2, new Vector3(0, -2, 10));
        UnitIcon2D icon = m.AddUnitIcon(front);
        Assert.Equal("N2", icon.m_NameLabel.text);
        Assert.Equal(m.CreatureColor, icon.m_NameLabel.color);
        LocatableController behind = Unit(OBJECT_TYPE.TYPE_CREATURE, 3, new Vector3(0, 0, -5));
        UnitIcon2D back = m.AddUnitIcon(behind);
        Frames(1);
        // The unit at (0,-2,10) puts its icon at (0,0,10), so the icon's height differs from the
        // unit's while its depth follows the unit; the unit behind the camera has its icon parked
        // at z -10000.
        Assert.Equal(new Vector3(0, 0, 10), icon.transform.position);
        Assert.Equal(-10000f, back.transform.position.z);

        // Hiding an icon scales it to zero rather than removing it.
        m.ShowUnitIcon(front, false);
        Assert.Equal(Vector3.zero, icon.transform.localScale);
        m.RemoveUnitIcon(front);
        Assert.Null(m.GetUnitIcon2D(front));
        // A removed icon is kept for reuse: the next creature gets the very same object, with its
        // scale back at one and its name changed to the new uid.
        Assert.Same(icon, m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_CREATURE, 4, Vector3.zero)));
        Assert.Equal(Vector3.one, icon.transform.localScale);
        Assert.Equal("4", icon.name);

        LocatableController pc = Unit(OBJECT_TYPE.TYPE_PLAYER, 5, Vector3.zero);
        // Players are already at their limit, so one existing player's icon is removed first to
        // make room for pc.
        m.RemoveUnitIcon(Object.FindObjectOfType<PlayerController>());
        UnitIcon2D pIcon = m.AddUnitIcon(pc);
        Assert.Equal(m.PlayerColorBlue, pIcon.m_NameLabel.color);
        Player p = (Player)pc._locatable;
        // Giving the player and the hero the same gang id turns the name from blue to green once
        // colours are refreshed, and RefreshTitleSetting then shows the gang name as the title.
        p.m_gangId = Hero.MyHero.m_gangId = MAKE_SIDUID(7, 1);
        p.m_gangName = "Gang";
        m.RefreshAllUnitIconColor();
        m.RefreshTitleSetting();
        Assert.Equal(m.PlayerColorGreen, pIcon.m_NameLabel.color);
        Assert.Equal("Gang", pIcon.m_TitleLabel.text);
    }

    [Fact]
    public void BuilderIconsCullByDistanceForceNamesCountDownHpAndFollowEvents()
    {
        Make<AppStart>("AppStart");
        UnitIcon2DManager2 m = (UnitIcon2DManager2)UIMainLayer.Instance.PushForm("UnitIcon2DManager2");
        // HeroData creates the hero and its controller; the manager gives the hero's icon a
        // PlayerIconBuilder under the name HeroHeadIcon.
        Packets.Recv(Packets.HeroData);
        m.AddUnitIcon(Hero.MyHero.Controller);
        m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_PLAYER, 2, Vector3.zero));
        LocatableController npc = Unit(OBJECT_TYPE.TYPE_NPC, 3, new Vector3(19.5f, 0, 0));
        LocatableController far = Unit(OBJECT_TYPE.TYPE_CREATURE, 4, new Vector3(30, 0, 0));
        m.AddUnitIcon(npc);
        m.AddUnitIcon(far);
        Assert.NotNull(GameObject.Find("HeroHeadIcon").GetComponent<PlayerIconBuilder>());
        // The other player at the origin ends up with no head-icon object at all.
        Assert.Null(GameObject.Find("u2HeadIcon"));
        Assert.True(m.IconCanvas.planeDistance > m.IconCanvas.worldCamera.nearClipPlane, "the icons stand past the near clip plane");
        OtherUnitIconBuilder b = GameObject.Find("u3HeadIcon").GetComponent<OtherUnitIconBuilder>();
        CreatureUnitIconBuilder fb = GameObject.Find("u4HeadIcon").GetComponent<CreatureUnitIconBuilder>();
        // The creature at x 30 is marked to show its name whatever its distance.
        m.AddForceShowNameIcon(far);
        // Forty frames give the distance check time to run.
        Frames(40);
        // Radius stays at 15 (outer 19): the NPC at 19.5 is culled, the forced creature shows.
        Assert.Equal(Vector3.zero, b.transform.localScale);
        Assert.Equal(Vector3.one, fb.transform.localScale);
        UILabel name = b.transform.Find("Name").GetComponent<UILabel>();
        Assert.Equal("<#FFEDB1FF>N3</color>", name.text);

        npc._locatable.Name = "Boss";
        // The wild-boss event makes the builder read the name again, so the renamed NPC shows Boss
        // one frame later.
        MPEventManager.Instance.AddNewEvent(MPETypes.WILD_BOSS_STATUS);
        Frames(1);
        Assert.Equal("<#FFEDB1FF>Boss</color>", name.text);

        npc._locatable.m_I64Values[(int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_HP] = 50;
        npc._locatable.m_I64Values[(int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_MHP] = 100;
        // Broadcasting the HP change makes the builder write current over maximum, 50 and 100
        // giving "50/100", and turn the bar on.
        npc._locatable.BoardCastAttrDataChanged((uint)PropertyDefine.CREATURE_PROP_ID.CHARPROP_HP);
        GameObject hp = b.transform.Find("Hp").gameObject;
        Assert.Equal("50/100", hp.GetComponent<UILabel>().text);
        Assert.True(hp.activeSelf);
        // The bar stays while the hero is on a map; off one it goes after five seconds.
        Frames(160);
        Assert.True(hp.activeSelf);
        // With the map info cleared the bar is still up after 140 frames and gone after 20 more.
        Hero.MyHero.MyMapInfo = null;
        Frames(140);
        Assert.True(hp.activeSelf);
        Frames(20);
        Assert.False(hp.activeSelf);

        // 20 shown icons shrink the radius each second, down to 3 (outer 7): a creature at 6.5 stays shown.
        for (uint i = 0; i < 20; i++) m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_NPC, 10 + i, Vector3.zero));
        m.AddUnitIcon(Unit(OBJECT_TYPE.TYPE_CREATURE, 5, new Vector3(6.5f, 0, 0)));
        // Six hundred frames give the once-a-second shrink time to reach its floor.
        Frames(600);
        Assert.Equal(Vector3.one, GameObject.Find("u5HeadIcon").transform.localScale);
    }

    [Fact]
    public void DebugViewsDrawTheCollisionAndNavigationFiles()
    {
        Make<AppStart>("AppStart");
        // A fresh temporary root for each run. dataPath sits three folders below it, and the data
        // files go under server/_build/bin/data/colData in the same root, where the debugger finds
        // them.
        string top = Path.Combine(Path.GetTempPath(), "windbg" + System.Guid.NewGuid().ToString("N"));
        string data = Path.Combine(top, "server/_build/bin/data/colData/");
        Application.dataPath = Path.Combine(top, "a/b/c");
        // The collision file goes under the scene's full path abc_20LV_x, while the navigation
        // file goes under abc.
        Directory.CreateDirectory(data + "abc_20LV_x");
        Directory.CreateDirectory(data + "abc");
        // The resource node table maps scene id 9 to the path abc_20LV_x, and the hero's map is
        // set to that scene.
        ResourceNodeInfo.mTemplateList = DataManager.LoadTable<ResourceNodeInfo>("id\tpath\n9\tabc_20LV_x");
        Hero.MyHero.MyMapInfo = new MapInfo { sceneId = 9 };
        float[] tri = { 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        // Writes two triangles, the second with every coordinate raised by one, each inside its
        // own count fields.
        using (BinaryWriter w = new BinaryWriter(File.Create(data + "abc_20LV_x/abc_20LV_x_col.ini")))
        {
            w.Write(0); w.Write(3u); w.Write(1u);
            foreach (float f in tri) w.Write(f);
            w.Write(0u); w.Write(0u); w.Write(1u);
            foreach (float f in tri) w.Write(f + 1);
            w.Write(0u);
        }
        using (BinaryWriter w = new BinaryWriter(File.Create(data + "abc/abc_col.nav")))
        {
            w.Write((short)1); w.Write((short)3);
            for (int i = 0; i < 9; i++) w.Write(0f);
            foreach (float f in tri) w.Write(f * 2);
            for (int i = 0; i < 3; i++) w.Write((short)0);
            w.Write((short)2); w.Write((short)1); w.Write((short)0);
        }
        WinDebuger dbg = Make<WinDebuger>("dbg");
        LineRender lines = dbg.GetComponent<LineRender>();
        dbg.DebugShowCol();
        // Six lines are three edges for each of the two triangles: the first triangle's lines are
        // blue and the second's red. Point 9 is the second triangle's third vertex, (0,0,1) plus
        // one.
        Assert.Equal(6, lines.m_Colors.Count);
        Assert.Equal((Color)AppStart.Instance.Blue, lines.m_Colors[0]);
        Assert.Equal((Color)AppStart.Instance.Red, lines.m_Colors[5]);
        Assert.Equal(new Vector3(1, 1, 2), lines.m_Points[9]);
        // The navigation view replaces the collision lines with one green triangle whose edges
        // follow the index order 2, 1, 0. Its first edge therefore runs from the doubled third
        // vertex (0,0,2) to the doubled second vertex (2,0,0).
        dbg.DebugShowNav();
        Assert.Equal(3, lines.m_Colors.Count);
        Assert.Equal(Color.green, lines.m_Colors[2]);
        Assert.Equal(new Vector3(0, 0, 2), lines.m_Points[0]);
        Assert.Equal(new Vector3(2, 0, 0), lines.m_Points[1]);
        Directory.Delete(top, true);
    }
}
