using System;
using System.Collections.Generic;

/// <summary>
/// An item box a packet carries: its items and their counts.
/// </summary>
public class ItemBoxDef
{
    public List<uint> itemid = new List<uint>();
    public List<uint> itemnum = new List<uint>();

    /// <summary>A uint count, then item id and count pairs.</summary>
    public void PacketTo(NetPacket pack)
    {
        itemid.Clear();
        itemnum.Clear();
        UInt32 count = 0;
        pack.Read(out count);
        for (int i = 0; i < count; ++i)
        {
            uint id, num;
            pack.Read(out id);
            pack.Read(out num);
            itemid.Add(id);
            itemnum.Add(num);
        }
    }
}
