/*
 * Reads charge and claim bitmasks, then a string id only for activity type 8, then
 * nSuperValueStageCount pay indices (three by default), and finally the base strings.
 */
using UnityEngine;
using System.Collections.Generic;

public class OperationSuperValueBag : OperationClassBase
{
    public uint nChargeRecord;
    public uint nChargeReward;
    public uint nStringId;
    public uint nSuperValueStageCount = 3;
    public List<uint> m_ListPayIndexParam = new List<uint>();

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeRecord);
        pack.Read(out nChargeReward);

        //超值宝箱
        if (nActType == 8)
        {
            // nActType must already be set, since it decides whether this field is on the wire.
            pack.Read(out nStringId);
        }

        m_ListPayIndexParam.Clear();
        for (int i = 0; i < nSuperValueStageCount; i++)
        {
            uint payIndex = 0;
            pack.Read(out payIndex);
            m_ListPayIndexParam.Add(payIndex);
        }

        base.BasePacketTo(pack);
    }
}
