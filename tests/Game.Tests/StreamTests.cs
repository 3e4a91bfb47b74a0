/*
 * Round-trip tests for the binary and text helpers. StreamHelper writes primitives, strings, byte
 * arrays, containers and item records, and reads them back in the same order. NetPacket frames a
 * body behind a header and refuses reads past its end. TextUnpacker splits delimited text, and
 * FormatArgs fills typed templates either from that text or from a packet. ObjGUID and SIDUID
 * split back into the parts they were built from. The stream tests rewind to 0, read the same
 * sequence back and then compare Position with Length, so any size mismatch between a writer and
 * its reader shows up there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class StreamTests : Scene
{
    [Fact]
    public void StreamHelperRoundTripsPrimitivesAndContainers()
    {
        MemoryStream stream = new MemoryStream();
        StreamHelper.ToStream('Z', stream);
        StreamHelper.ToStream(true, stream);
        StreamHelper.ToStream(-1.5f, stream);
        StreamHelper.ToStream(2.25, stream);
        StreamHelper.ToStream((sbyte)-3, stream);
        StreamHelper.ToStream((byte)250, stream);
        StreamHelper.ToStream((short)-300, stream);
        StreamHelper.ToStream((ushort)60000, stream);
        StreamHelper.ToStream(-70000, stream);
        StreamHelper.ToStream(4000000000u, stream);
        StreamHelper.ToStream(-5000000000L, stream);
        StreamHelper.ToStream(ulong.MaxValue, stream);
        // The non-ASCII character checks that the string form keeps it through the round trip.
        StreamHelper.ToStream("héllo", stream);
        StreamHelper.ToStream(new byte[] { 1, 2, 3 }, stream);
        // A null inner list is written and comes back null.
        StreamHelper.SequenceToStream(new List<List<string>> { new List<string> { "a", "bc" }, null }, stream);
        StreamHelper.AssociativeToStream(new Dictionary<uint, HashSet<ushort>> { { 7u, new HashSet<ushort> { 1, 2 } } }, stream);
        StreamHelper.UniqueToStream(new HashSet<long> { -1, 1 }, stream);
        StreamHelper.AssociativeToStream(new Dictionary<int, OperationRewardItem> { { 3, new OperationRewardItem { itemID = 10, itemNum = 2 } } }, stream);
        // An empty list is read back as null rather than as an empty list, as asserted below.
        StreamHelper.SequenceToStream<int>(new List<int>(), stream);

        // The writes left Position at the end, so it must be reset before any read.
        stream.Position = 0;
        StreamHelper.FromStream(out char c, stream);
        StreamHelper.FromStream(out bool b, stream);
        StreamHelper.FromStream(out float f, stream);
        StreamHelper.FromStream(out double d, stream);
        StreamHelper.FromStream(out sbyte s8, stream);
        StreamHelper.FromStream(out byte u8, stream);
        StreamHelper.FromStream(out short s16, stream);
        StreamHelper.FromStream(out ushort u16, stream);
        StreamHelper.FromStream(out int s32, stream);
        StreamHelper.FromStream(out uint u32, stream);
        StreamHelper.FromStream(out long s64, stream);
        StreamHelper.FromStream(out ulong u64, stream);
        StreamHelper.FromStream(out string text, stream);
        StreamHelper.FromStream(out byte[] bytes, stream);
        StreamHelper.SequenceFromStream(out List<List<string>> lists, stream);
        StreamHelper.AssociativeFromStream(out Dictionary<uint, HashSet<ushort>> map, stream);
        StreamHelper.UniqueFromStream(out HashSet<long> set, stream);
        StreamHelper.AssociativeFromStream(out Dictionary<int, OperationRewardItem> items, stream);
        StreamHelper.SequenceFromStream(out List<int> empty, stream);

        Assert.Equal(('Z', true, -1.5f, 2.25, (sbyte)-3, (byte)250, (short)-300, (ushort)60000), (c, b, f, d, s8, u8, s16, u16));
        Assert.Equal((-70000, 4000000000u, -5000000000L, ulong.MaxValue, "héllo"), (s32, u32, s64, u64, text));
        Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
        Assert.Equal(new[] { "a", "bc" }, lists[0]);
        Assert.Null(lists[1]);
        Assert.Equal(new HashSet<ushort> { 1, 2 }, map[7u]);
        Assert.Equal(new HashSet<long> { -1, 1 }, set);
        Assert.Equal((10u, 2u), (items[3].itemID, items[3].itemNum));
        Assert.Null(empty);
        // Position equal to Length shows every reader consumed exactly what its writer produced.
        Assert.Equal(stream.Length, stream.Position);
        // A type StreamHelper has no form for is refused, not written as something else.
        Assert.Throws<NotSupportedException>(() => StreamHelper.SequenceToStream(new List<DateTime> { DateTime.Now }, stream));
    }

    [Fact]
    public void OperationDefItemsRoundTripThroughStreamHelper()
    {
        OperationExchangeItem exchange = new OperationExchangeItem();
        // The null entry and the null getItems list cover the two null cases that the comment
        // below describes.
        exchange.lossItems = new List<OperationRewardItem> { new OperationRewardItem { itemID = 1, itemNum = 5 }, null };
        exchange.getItems = null;
        MemoryStream stream = new MemoryStream();
        StreamHelper.SaveToStream(exchange, stream);
        // The lottery list is written after the exchange record, so it must be read after it.
        StreamHelper.BlockSequenceToStream(new List<OperationLotteryItem> { new OperationLotteryItem { itemID = 9, itemNum = 1, itemWeight = 300 } }, stream);

        stream.Position = 0;
        StreamHelper.LoadFromStream(out OperationExchangeItem read, stream);
        StreamHelper.BlockSequenceFromStream(out List<OperationLotteryItem> lottery, stream);
        Assert.Equal((1u, 5u), (read.lossItems[0].itemID, read.lossItems[0].itemNum));
        // A null item is written as a blank record and a null list as count 0.
        Assert.Equal((0u, 0u), (read.lossItems[1].itemID, read.lossItems[1].itemNum));
        Assert.Null(read.getItems);
        Assert.Equal((9u, 1u, 300u), (lottery[0].itemID, lottery[0].itemNum, lottery[0].itemWeight));
        Assert.Equal(stream.Length, stream.Position);
    }

    [Fact]
    public void FormatArgsFillsTemplateFromTextAndFromPacket()
    {
        Dictionary<uint, LevelRealmPrototype> realms = LevelRealmPrototype.mTemplateList;
        // The realm table is replaced for this test and restored in finally, so later tests see
        // the original table.
        LevelRealmPrototype.mTemplateList = DataManager.LoadTable<LevelRealmPrototype>("level\ttext\n1\tQi {0}\n10\tCore {0}");
        try
        {
            // The doubled braces {{ and }} are literal braces. Each {n(tag)} takes value n and
            // reads it as the tag's type, with an optional .NET format after the colon. Value 0 is
            // used twice, so an index refers back to a value rather than reading a new one. For
            // lv, the expected strings show 12 picking the row for level 10 and showing 12 − 10 +
            // 1 = 3, while 9 picks row 1 and shows 9.
            string fmt = "{{{1(s)}}} won {0(u32):N0} gold, {2(f64):F1}% at {3(lv)}; again {0(u32)} {4(s8)}";
            TextUnpacker text = new TextUnpacker("1234567,Ann,12.5,12,-7");
            Assert.Equal("{Ann} won 1,234,567 gold, 12.5% at Core 3; again 1234567 -7", FormatArgs.TextUnpacker_Format(fmt, text));

            NetPacket packet = NetPacket.CreateNetPacket(1, 0);
            packet.Write(1234567u);
            packet.Write("Ann");
            packet.Write(12.5);
            packet.Write(9u);
            packet.Write((sbyte)-7);
            // FromBody rebuilds the packet from the written content, so reading starts at the
            // first value.
            NetPacket received = NetPacket.FromBody(1, packet.Content.ToArray());
            Assert.Equal("{Ann} won 1,234,567 gold, 12.5% at Qi 9; again 1234567 -7", FormatArgs.NetPacket_Format(fmt, received));
            // The packet is read to its end even though {0} appears twice, so each value is read
            // only once.
            Assert.False(received.CanRead());
        }
        finally
        {
            LevelRealmPrototype.mTemplateList = realms;
        }
        // Too few values, a skipped index and an unknown tag are malformed.
        Assert.Throws<FormatException>(() => FormatArgs.TextUnpacker_Format("{0(u32)} {1(u32)}", new TextUnpacker("5")));
        // Index 1 without index 0 is refused even though two values exist.
        Assert.Throws<FormatException>(() => FormatArgs.TextUnpacker_Format("{1(u32)}", new TextUnpacker("5,6")));
        Assert.Throws<FormatException>(() => FormatArgs.TextUnpacker_Format("{0(x)}", new TextUnpacker("5")));
    }

    [Fact]
    public void TextUnpackerSeparatorsAndAnchors()
    {
        // The prize list form: id,count pairs, '|' ends a tier, a line break may follow it.
        TextUnpacker text = new TextUnpacker("1001,5;0|\r\n-2,x,1.5");
        Assert.Equal(1001u, text.UnpackUInt32());
        Assert.True(text.IsDelimiter(','));
        Assert.Equal(5ul, text.UnpackUInt64());
        Assert.True(text.IsDelimiter(';'));
        Assert.Equal(0, text.UnpackInt32());
        Assert.True(text.IsDelimiter('|'));
        // IsAnchor consumes a character only when it matches. '\n' fails while '\r' is next, then
        // succeeds once '\r' is gone.
        Assert.False(text.IsAnchor('\n'));
        Assert.True(text.IsAnchor('\r'));
        Assert.True(text.IsAnchor('\n'));
        Assert.Equal(-2L, text.UnpackInt64());
        Assert.Equal("x", text.UnpackString());
        Assert.False(text.IsEmpty());
        Assert.Equal(1.5, text.UnpackDouble());
        // A failed IsDelimiter consumes nothing, and the text is then empty.
        Assert.False(text.IsDelimiter(','));
        Assert.True(text.IsEmpty());
        // Reading from an exhausted unpacker throws FormatException, and so does non-numeric text
        // read as a number.
        Assert.Throws<FormatException>(() => text.UnpackUInt32());
        Assert.Throws<FormatException>(() => new TextUnpacker("a,1").UnpackInt32());
    }

    [Fact]
    public void NetPacketFramesAndStopsAtTheEndOfItsBody()
    {
        NetPacket packet = NetPacket.CreateNetPacket(1502, (byte)0);
        packet.Write(7u);
        // InitMemory drops what was written before it. The 7u is absent from the body read below,
        // which starts with -2.
        packet.InitMemory();
        packet.Write((short)-2);
        packet.Write(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 3, 42));
        packet.Write(ObjectDef.MAKE_SIDUID(42, 3));
        packet.Write("ok");
        byte[] bytes = packet.ToBytes();
        // Bytes 2 and 3 hold the opcode low byte first: 0x05DE is 1502. The next line reads the
        // opcode from them.
        Assert.Equal(new byte[] { 24, 0, 0xDE, 0x05 }, bytes[0..4]);

        // The body passed to FromBody is everything after the four-byte header.
        NetPacket received = NetPacket.FromBody(BitConverter.ToUInt16(bytes, 2), bytes[4..]);
        Assert.Equal((ushort)1502, received.OpCode);
        received.Read(out short s16);
        received.Read(out ObjGUID guid);
        received.Read(out SIDUID sid);
        Assert.Equal((short)-2, s16);
        Assert.True(guid == ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 3, 42));
        Assert.Equal((3u, 42u), (sid.SID, sid.UID));
        // CanRead stays true while the string's bytes remain.
        Assert.True(received.CanRead());
        received.Read(out string ok);
        Assert.Equal("ok", ok);
        Assert.False(received.CanRead());
        // Reading past the last byte throws EndOfStreamException.
        Assert.Throws<EndOfStreamException>(() => received.Read(out byte none));

        // A string count longer than the body, and an enum read at its underlying width.
        NetPacket shortString = NetPacket.FromBody(1, new byte[] { 9, 0, 0, 0, (byte)'a' });
        // The count 9 is larger than the single byte that follows it.
        Assert.Throws<EndOfStreamException>(() => shortString.Read(out string none));
        NetPacket enumBody = NetPacket.FromBody(1, new byte[] { 2, 0, 0, 0 });
        // DayOfWeek is based on int, so four bytes are read, and the value 2 is Tuesday.
        enumBody.Read(out DayOfWeek day);
        Assert.Equal(DayOfWeek.Tuesday, day);
    }

    [Fact]
    public void GuidsSplitAsTheyAreBuiltAndCompareAsKeys()
    {
        // The two-argument MAKE_GUID fills both UID and objUID with 42. The server-id form with 2
        // differs from it, while server id 0, used below, matches it.
        ObjGUID player = ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 42);
        Assert.Equal((42u, 42u, (ushort)ObjectDef.OBJECT_TYPE.TYPE_PLAYER), (player.UID, player.objUID, player.TID));
        Assert.True(player != ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 2, 42));
        Assert.True(player != ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_NPC, 42));
        Assert.True(ObjGUID.ObjGUID_NULL == new ObjGUID());

        Dictionary<ObjGUID, string> members = new Dictionary<ObjGUID, string>(ObjGUID.ObjGUID_NULL);
        members[player] = "a";
        // The key built with server id 0 finds the entry added under the two-argument guid.
        Assert.True(members.ContainsKey(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 0, 42)));

        // The player kind check sdmb_ContactsView makes (kind 11).
        Assert.True(ObjectDef.IS_KIND_OF(player.TID, 11u));
        Assert.False(ObjectDef.IS_KIND_OF((uint)ObjectDef.OBJECT_TYPE.TYPE_NPC, 11u));
        // GMAP_MAKE keeps the object type in its result, so the same id under two types gives two
        // values.
        Assert.NotEqual(ObjectDef.GMAP_MAKE(ObjectDef.OBJECT_TYPE.TYPE_NPC, 5), ObjectDef.GMAP_MAKE(ObjectDef.OBJECT_TYPE.TYPE_CREATURE, 5));

        SIDUID sid = SIDUID.SIDUID_NULL;
        // Copying only the packed sidUID carries both parts, since SID 3 and UID 42 read back out
        // of it.
        sid.sidUID = ObjectDef.MAKE_SIDUID(42, 3).sidUID;
        Assert.True(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, sid.SID, sid.UID) == ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, 3, 42));
        Assert.Equal(0ul, SIDUID.zero.sidUID);
    }
}
