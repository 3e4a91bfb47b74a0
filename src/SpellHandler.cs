using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero's outfits from the game server, and the requests to wear and take them off. The server
/// answers each change with the whole list again; each list raises FASHION_LIST_UPDATE. And the
/// hero's spell casts.
/// </summary>
public class SpellHandler
{
    /// <summary>The outfits the hero owns, in the server's order.</summary>
    public List<FashionStruct> m_listFashionStruct = new List<FashionStruct>();

    GameSession m_GameSession;

    public SpellHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)FashionOpcode.SC_FASHION_LIST] += HandleFashionList;
    }

    public void HandleFashionList(NetPacket packet)
    {
        m_listFashionStruct.Clear();
        uint count;
        packet.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            FashionStruct fashion = new FashionStruct();
            packet.Read(out fashion.m_nFashionId);
            packet.Read(out fashion.m_nEquipId);
            uint colorCount;
            packet.Read(out colorCount);
            for (uint c = 0; c < colorCount; c++)
            {
                uint color;
                uint endTime;
                packet.Read(out color);
                packet.Read(out endTime);
                fashion.m_ListColors.Add((int)color);
                fashion.m_DicAgingTime[(int)color] = endTime;
            }
            ItemFashion entry = ItemFashion.GetEntry(fashion.m_nFashionId);
            if (entry != null)
            {
                fashion.m_IconID = entry.iconid;
            }
            fashion.isUse = fashion.m_nEquipId != 0;
            fashion.bHave = true;
            m_listFashionStruct.Add(fashion);
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.FASHION_LIST_UPDATE);
    }

    /// <summary>Wears an outfit in a colour, numbered from 0.</summary>
    public void SendFashionEquip(uint fashionId, uint color)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)FashionOpcode.CS_FASHION_EQUIP);
        packet.Write(fashionId);
        packet.Write(color);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Takes off the outfit worn, given the colour worn (numbered from 1).</summary>
    public void SendFashionDequip(uint equipId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)FashionOpcode.CS_FASHION_DEQUIP);
        packet.Write(equipId);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Casts a spell; an aimed cast gives its direction on the ground (x, z), a tap none.</summary>
    public void SendCastSpell(uint spellId, bool bAimed, Vector3 dir)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SPELL_CAST);
        packet.Write(spellId);
        packet.Write(bAimed);
        if (bAimed)
        {
            packet.Write(dir.x);
            packet.Write(dir.z);
        }
        m_GameSession.SendPacket(packet);
    }
}
