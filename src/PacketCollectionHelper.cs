using System;
using System.Collections.Generic;

/// <summary>
/// Reads the collections packets carry: a uint count, then the values.
/// </summary>
public static class PacketCollectionHelper
{
    /// <summary>Replaces the list's values with the ones the packet carries.</summary>
    public static void Read(List<uint> list, NetPacket pack)
    {
        list.Clear();
        UInt32 count = 0;
        pack.Read(out count);
        for (int i = 0; i < count; ++i)
        {
            uint value = 0;
            pack.Read(out value);
            list.Add(value);
        }
    }
}
