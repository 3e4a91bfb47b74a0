using System.Collections.Generic;

/// <summary>
/// The hero's wing data from the game server: the refine count and its limit, and every wing
/// material with the times the wings took it. Raises WING_ALLDATA, WING_LOAD (a refine done) and
/// WING_USEITEM as the packets come in.
/// </summary>
public class WingHandler
{
    public uint refineCounts;
    public uint refineLimit;
    /// <summary>Every row of the wing material table, in table order, with its uses.</summary>
    public List<WingUseItem> useItemWing = new List<WingUseItem>();

    GameSession m_GameSession;

    public WingHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)WingOpcode.SC_WING_ALLDATA] += HandleWingAllData;
        m_GameSession._handles[(int)WingOpcode.SC_WING_REFINE] += HandleWingRefine;
        m_GameSession._handles[(int)WingOpcode.SC_WING_USEITEM] += HandleWingUseItem;
    }

    public void HandleWingAllData(NetPacket packet)
    {
        packet.Read(out refineCounts);
        packet.Read(out refineLimit);
        uint count;
        packet.Read(out count);
        Dictionary<uint, uint> uses = new Dictionary<uint, uint>();
        for (uint i = 0; i < count; i++)
        {
            uint itemId;
            uint num;
            packet.Read(out itemId);
            packet.Read(out num);
            uses[itemId] = num;
        }
        useItemWing.Clear();
        foreach (Wing_useitem row in Wing_useitem.mTemplateList.Values)
        {
            WingUseItem entry = new WingUseItem();
            entry.wing_useitem = row;
            uses.TryGetValue(row.itemid, out entry.useItemNum);
            useItemWing.Add(entry);
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.WING_ALLDATA);
    }

    public void HandleWingRefine(NetPacket packet)
    {
        uint result;
        packet.Read(out result);
        if (result != (uint)GErrorCode.WingBegin)
        {
            m_GameSession.HandleErrorPromt(result);
            return;
        }
        packet.Read(out refineCounts);
        MPEventManager.Instance.AddNewEvent(MPETypes.WING_LOAD);
    }

    public void HandleWingUseItem(NetPacket packet)
    {
        uint result;
        packet.Read(out result);
        if (result != (uint)GErrorCode.WingBegin)
        {
            m_GameSession.HandleErrorPromt(result);
            return;
        }
        uint itemId;
        uint num;
        packet.Read(out itemId);
        packet.Read(out num);
        foreach (WingUseItem entry in useItemWing)
        {
            if (entry.wing_useitem.itemid == itemId)
            {
                entry.useItemNum = num;
            }
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.WING_USEITEM);
    }

    public void SendRefine()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)WingOpcode.CS_WING_REFINE);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Wears the wing lying in a slot of the main pack.</summary>
    public void SendWingEquip(uint slot)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)WingOpcode.CS_WING_EQUIP);
        packet.Write(slot);
        m_GameSession.SendPacket(packet);
    }

    public void SendWingUseItem(uint itemId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)WingOpcode.CS_WING_USEITEM);
        packet.Write(itemId);
        m_GameSession.SendPacket(packet);
    }
}
