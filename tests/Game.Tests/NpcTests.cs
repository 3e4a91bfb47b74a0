using System.Collections.Generic;
using Xunit;
using static Packets;

public class NpcTests : Scene
{
    // The server creates an NPC: guid, template id (0: the prototype follows), active, challenged.
    static Npc Create(ulong guid, string text)
    {
        Recv("110 u64:" + guid + " " + text);
        return AppGame.Instance.GetGameObjectComponent<NpcController>(new ObjGUID(guid)).GetLocatable<Npc>();
    }

    [Fact]
    public void NpcIsReadFromItsPacketAnswersItsKindsAndMarksItsQuests()
    {
        Make<AppStart>("AppStart");
        NpcPrototype.mTemplateList = DataManager.LoadTable<NpcPrototype>("id\tNameId\tNpcType\textValue\n5001\t1\t9\t2\n5002\t1\t2105344\t0");
        AudioPrototype.mTemplateList[AudioPrototype.MAKE_UInt64(14, 5001)] = new AudioPrototype();
        Hero.MyHero.SchoolDefenceFakeName[ObjectDef.GMAP_MAKE(ObjectDef.OBJECT_TYPE.TYPE_NPC, 5001)] = "Guard";

        Npc guard = Create(7, "u32:5001 bool:1 bool:0");
        Assert.Equal(new ObjGUID(7), guard.Guid);
        Assert.True(guard.isActive);
        Assert.Equal("Disguised as Guard", guard.Name);
        Assert.NotNull(guard.m_AudioProtoType);
        // Quest and function (extValue 2) bits.
        Assert.True(guard.IsQuesterNpc() && guard.IsFunctionNpc(2) && guard.HasOtherFunctionWithoutQuester());
        Assert.False(guard.IsFunctionNpc(1) || guard.IsVender() || guard.IsChallengeInstance());
        Assert.True(guard.NeedFaceToHero());

        // The prototype inline: name 400000917, shop and store, level 30, model 88, scale 1.5.
        Npc vendor = Create(8, "u32:0 u32:400000917 u32:6 u32:30 u32:4 u32:88 f32:1.5 bool:0 bool:1");
        Assert.Equal(new object[] { 6u, 30u, 88u, 1.5f }, new object[] { vendor.m_ProtoType.NpcType, vendor.m_ProtoType.Level, vendor.m_ProtoType.ModelID, vendor.m_ProtoType.scale });
        Assert.Equal(DataManager.GetStringLangById(400000917), vendor.Name);
        Assert.True(vendor.IsVender() && vendor.IsStorer() && vendor.m_bIsBeingChallenged);
        Assert.Null(vendor.m_AudioProtoType);

        // A challenge transporter (bits 0x2000 and 0x200000) on the border skirmish main map.
        Npc gate = Create(9, "u32:5002 bool:1 bool:0");
        Assert.False(gate.NeedFaceToHero() || gate.IsBPLSTeleportNpcMain());
        Hero.MyHero.MyMapInfo = new MapInfo { maptype = 9, id = 39 };
        Assert.True(gate.IsBPLSTeleportNpcMain() && !gate.IsBPLSTeleportNpcSub());

        // The quest mark (0x00030002): status in the low byte, type from bit 16; listeners hear NCA_QUEST.
        List<uint> heard = new List<uint>();
        guard.onAttrDataChanged += t => heard.Add(t);
        Assert.False(guard.IsQuester());
        Recv("112 u64:7 u32:196610");
        Assert.Equal(QUEST_STATUS.QMGR_QUEST_NOT_FINISHED, guard.GetGiverQuestStatus().questStatus);
        Assert.Equal((QUEST_TYPE)3, guard.GetGiverQuestStatus().questType);
        Assert.True(guard.IsQuester());
        AppGame.Instance.RefreshEnterMapNPCs();
        Assert.Equal(new List<uint> { (uint)Ncattr.NCA_QUEST, (uint)Ncattr.NCA_QUEST }, heard);

        // The remove packet takes the NPC out of the scene.
        Recv("111 u64:7");
        Frames(1);
        Assert.Null(AppGame.Instance.GetGameObject(guard.Guid));
    }
}
