/*
 * Parses a multi-day charge ranking. It reads the player's own charged amount and rank value, then
 * a counted list of entries, each read as rank index, GUID, name and charged amount into a
 * ChargeRankItemData, and finally the shared base strings. The list is cleared first so that a new
 * packet replaces the ranking.
 */
using System;
using System.Collections.Generic;

public class ChargeRankItemData : ZalleVik.UIItemData
{
    public ObjGUID nGuid;
    public uint nRankIndex = 0;
    public string strPlayerName;
    public uint nChargeCash = 0;
}

public class ChargeRankMultiDay : OperationClassBase
{
    public uint nChargeCash;
    public uint nRankData;

    public List<ZalleVik.UIItemData> playerRankData = new List<ZalleVik.UIItemData>();

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeCash);
        pack.Read(out nRankData);

        UInt32 count;
        pack.Read(out count);
        playerRankData.Clear();
        for (int i = 0; i < count; ++i)
        {
            ChargeRankItemData rankItemData = new ChargeRankItemData();
            pack.Read(out rankItemData.nRankIndex);
            pack.Read(out rankItemData.nGuid);
            pack.Read(out rankItemData.strPlayerName);
            pack.Read(out rankItemData.nChargeCash);
            playerRankData.Add(rankItemData);
        }

        base.BasePacketTo(pack);
    }
}
