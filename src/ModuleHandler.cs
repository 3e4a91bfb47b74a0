/*
 * Keeps the relic and monster manual state the client last heard from the server, and sends the
 * matching requests. The constructor hooks four handlers into the session's opcode table. Each
 * handler reads its packet in field order and updates the dictionaries before it queues an
 * MPEventManager event, so subscribers, which run on a later frame, find the dictionaries already
 * current. A result other than GErrorCode.ModuleBegin goes to HandleErrorPromt, and no event is
 * raised.
 */
using System.Collections.Generic;

/// <summary>
/// The hero's relics and monster manual from the game server. Each relic update is a new
/// sdmb_HorcruxesItemData (the relic view tells a change by comparing the objects). Raises
/// MODULE_MPE_HORCRUXES_GET_INFO / _UPGRADE (with the new relic data) and
/// MODULE_MPE_MONSTERMANUAL_GET_INFO / _LEVELUP (with the monster id) as the packets come in.
/// </summary>
public class ModuleHandler
{
    /// <summary>Relic levels and exp by base id.</summary>
    public Dictionary<uint, sdmb_HorcruxesItemData> m_dicHorcruxesLevelInfo = new Dictionary<uint, sdmb_HorcruxesItemData>();
    /// <summary>Monster manual levels by monster id.</summary>
    public Dictionary<uint, uint> m_dicMonsterManualLevelInfo = new Dictionary<uint, uint>();
    /// <summary>Monster cards owned by card item id.</summary>
    public Dictionary<uint, int> m_dicMonsterCardInfo = new Dictionary<uint, int>();

    GameSession m_GameSession;

    public ModuleHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        // Handlers are added with +=, so other subscribers to these opcodes keep theirs; a second
        // ModuleHandler on the same session would run each handler twice.
        m_GameSession._handles[(int)ModuleOpcode.SC_HORCRUXES_GET_INFO] += HandleHorcruxesGetInfo;
        m_GameSession._handles[(int)ModuleOpcode.SC_HORCRUXES_UPGRADE] += HandleHorcruxesUpgrade;
        m_GameSession._handles[(int)ModuleOpcode.SC_MONSTERMANUAL_GET_INFO] += HandleMonsterManualGetInfo;
        m_GameSession._handles[(int)ModuleOpcode.SC_MONSTERMANUAL_LEVELUP] += HandleMonsterManualLevelUp;
    }

    /// <summary>
    /// Reads base id, level and exp in that order, then stores a new object under the base id,
    /// replacing any earlier one instead of changing it.
    /// </summary>
    private sdmb_HorcruxesItemData ReadHorcruxes(NetPacket packet)
    {
        sdmb_HorcruxesItemData data = new sdmb_HorcruxesItemData();
        packet.Read(out data.nBaseId);
        packet.Read(out data.nLevel);
        packet.Read(out data.nExp);
        m_dicHorcruxesLevelInfo[data.nBaseId] = data;
        return data;
    }

    /// <summary>
    /// The dictionary is not cleared, so relics missing from this packet keep their earlier
    /// entries; a count of 0 only raises the event.
    /// </summary>
    public void HandleHorcruxesGetInfo(NetPacket packet)
    {
        uint count;
        packet.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            ReadHorcruxes(packet);
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.MODULE_MPE_HORCRUXES_GET_INFO);
    }

    public void HandleHorcruxesUpgrade(NetPacket packet)
    {
        uint result;
        packet.Read(out result);
        if (result != (uint)GErrorCode.ModuleBegin)
        {
            m_GameSession.HandleErrorPromt(result);
            return;
        }
        MPEventArgs args = new MPEventArgs(MPETypes.MODULE_MPE_HORCRUXES_UPGRADE);
        // ReadHorcruxes stores and returns the same instance, so the event parameter is the object
        // now held in m_dicHorcruxesLevelInfo.
        args.Params.Add(ReadHorcruxes(packet));
        MPEventManager.Instance.AddNewEvent(args);
    }

    public void HandleMonsterManualGetInfo(NetPacket packet)
    {
        // Both dictionaries are emptied first, so monsters and cards absent from the packet
        // disappear. Two count-prefixed lists follow back to back: counts 2 then 1 read two (uint,
        // uint) pairs, then one (uint, int) pair.
        m_dicMonsterManualLevelInfo.Clear();
        m_dicMonsterCardInfo.Clear();
        uint count;
        packet.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            uint monsterId;
            uint level;
            packet.Read(out monsterId);
            packet.Read(out level);
            m_dicMonsterManualLevelInfo[monsterId] = level;
        }
        packet.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            uint itemId;
            int num;
            packet.Read(out itemId);
            packet.Read(out num);
            m_dicMonsterCardInfo[itemId] = num;
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.MODULE_MPE_MONSTERMANUAL_GET_INFO);
    }

    public void HandleMonsterManualLevelUp(NetPacket packet)
    {
        uint result;
        packet.Read(out result);
        if (result != (uint)GErrorCode.ModuleBegin)
        {
            m_GameSession.HandleErrorPromt(result);
            return;
        }
        uint monsterId;
        uint level;
        packet.Read(out monsterId);
        packet.Read(out level);
        // Only this monster's level changes; card counts stay as the last GET_INFO left them.
        m_dicMonsterManualLevelInfo[monsterId] = level;
        MPEventArgs args = new MPEventArgs(MPETypes.MODULE_MPE_MONSTERMANUAL_LEVELUP);
        // The id is boxed as a uint, so subscribers must unbox it as uint.
        args.Params.Add(monsterId);
        MPEventManager.Instance.AddNewEvent(args);
    }

    public void SendHorcruxesGetInfo(uint baseId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)ModuleOpcode.CS_HORCRUXES_GET_INFO);
        packet.Write(baseId);
        m_GameSession.SendPacket(packet);
    }

    public void SendHorcruxesUpgrade(uint baseId, uint consumeIndex, uint count)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)ModuleOpcode.CS_HORCRUXES_UPGRADE);
        packet.Write(baseId);
        packet.Write(consumeIndex);
        packet.Write(count);
        m_GameSession.SendPacket(packet);
    }

    public void SendMosterManualEquip(bool bEquip, uint monsterId, uint extValue)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)ModuleOpcode.CS_MONSTERMANUAL_EQUIP);
        // The flag goes out as a uint, 1 or 0, not as a one-byte bool.
        packet.Write(bEquip ? 1u : 0u);
        packet.Write(monsterId);
        packet.Write(extValue);
        m_GameSession.SendPacket(packet);
    }
}
