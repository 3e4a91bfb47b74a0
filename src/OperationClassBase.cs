/*
 * Base class for operation activities parsed from server packets. The default PacketTo reads the
 * shared prize, parameter and client-info strings, then the subclass's SpecialPacketTo part, then
 * an optional save-data block, and finally calls ParseUserData. Subclasses that override PacketTo
 * read their own fields and call BasePacketTo instead, which skips the save data. Client info is
 * Unity JSON whose string table is indexed once deserialization finishes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

public class OperationClassBase : ZalleVik.UIItemData
{
    public uint nActType;
    public List<int> m_ListExtParam = new List<int>();
    public List<List<ZalleVik.UIItemData>> rewards = new List<List<ZalleVik.UIItemData>>();
    public List<uint> m_SaveData = new List<uint>();
    public string m_strUserData;
    public ClientInfoBase clientInfo;

    [System.Serializable]
    public class ClientInfoBase : ISerializationCallbackReceiver
    {
        [System.Serializable]
        public class StringLang
        {
            public uint id;
            public string lang;
        }

        public List<StringLang> allStringLang;
        public List<string> allTexUrl;

        [System.NonSerialized]
        Dictionary<uint, string> _dicStringLang = new Dictionary<uint, string>();

        /// <summary>
        /// Unity calls this after FromJson fills the lists. Literal backslash-n pairs become
        /// newlines, a repeated id keeps the last text, and the list is emptied so that lookups go
        /// only through the dictionary.
        /// </summary>
        public virtual void OnAfterDeserialize()
        {
            _dicStringLang.Clear();
            foreach (var item in allStringLang)
            {
                _dicStringLang[item.id] = item.lang.Replace("\\n", "\n");
            }
            allStringLang.Clear();
        }

        public virtual void OnBeforeSerialize()
        {
        }

        public string GetStringLangById(uint id)
        {
            string name = null;
            if (!_dicStringLang.TryGetValue(id, out name))
            {
                name = string.Empty;
            }
            return name;
        }

        /// <summary>
        /// An index past the end returns null rather than throwing.
        /// </summary>
        public string GetTexUrlByIdx(int idx)
        {
            if (idx < allTexUrl.Count)
            {
                return allTexUrl[idx];
            }
            return null;
        }
    }

    /// <summary>
    /// Missing parameters read as 0.
    /// </summary>
    public int GetExtParam(int index)
    {
        if (m_ListExtParam.Count <= index)
        {
            return 0;
        }
        return m_ListExtParam[index];
    }

    /// <summary>
    /// Wire order is prize text, parameter text, then client-info JSON. Parameters are Int32 values
    /// unpacked until the text is empty.
    /// </summary>
    public void BasePacketTo(NetPacket pack)
    {
        string prizeStr, extParamStr;
        pack.Read(out prizeStr);
        pack.Read(out extParamStr);

        string clientInfoStr;
        pack.Read(out clientInfoStr);

        m_ListExtParam.Clear();
        if (extParamStr.Length > 0)
        {
            TextUnpacker unpacker = new TextUnpacker(extParamStr);
            while (!unpacker.IsEmpty())
            {
                m_ListExtParam.Add(unpacker.UnpackInt32());
            }
        }

        rewards.Clear();
        // Each group up to a '|' delimiter becomes one reward list of item id and count pairs; an
        // id of 0 reads no count and adds nothing, so an empty group still takes its index.
        if (prizeStr.Length > 0)
        {
            TextUnpacker unpacker = new TextUnpacker(prizeStr);
            while (!unpacker.IsEmpty())
            {
                List<UIItemData> itemlist = new List<UIItemData>();

                do
                {
                    sngx_RewardItemData itemData = new sngx_RewardItemData();
                    itemData.nItemId = unpacker.UnpackUInt32();
                    if (0 != itemData.nItemId)
                    {
                        itemData.nCount = unpacker.UnpackUInt32();
                        itemlist.Add(itemData);
                    }
                } while (!unpacker.IsEmpty() && !unpacker.IsDelimiter('|'));
                unpacker.IsAnchor('\r');
                unpacker.IsAnchor('\n');
                rewards.Add(itemlist);
            }
        }

        // This call is virtual, so subclasses can parse client info into their own type.
        ParseClientInfo(clientInfoStr);
    }

    /// <summary>
    /// Missing slots read as 0, so no save data means a zero score and no claimed bits.
    /// </summary>
    public uint GetSaveData(int idx)
    {
        return idx < m_SaveData.Count ? m_SaveData[idx] : 0;
    }

    public virtual void SpecialPacketTo(NetPacket pack)
    {
    }

    public virtual void ParseUserData()
    {
    }

    public virtual void ParseClientInfo(string str)
    {
        clientInfo = JsonUtility.FromJson<ClientInfoBase>(str);
    }

    public virtual void PacketTo(NetPacket pack)
    {
        BasePacketTo(pack);

        // protocol specific part
        SpecialPacketTo(pack);

        {
            m_SaveData.Clear();
            m_strUserData = null;

            bool hasSaveData = false;
            pack.Read(out hasSaveData);
            // An absent block leaves no save data and null user data, but ParseUserData still runs
            // so that subclasses reset their state. The count is one byte, so there are at most
            // 255 slots.
            if (hasSaveData)
            {
                Byte saveDataCount = 0;
                pack.Read(out saveDataCount);
                for (Byte i = 0; i < saveDataCount; ++i)
                {
                    UInt32 saveData = 0;
                    pack.Read(out saveData);
                    m_SaveData.Add(saveData);
                }

                pack.Read(out m_strUserData);
            }

            ParseUserData();
        }
    }

    public virtual bool CheckRedDot()
    {
        return false;
    }

    protected static bool BIT_SET(uint t, int idx)
    {
        return ((t & (1 << idx)) > 0);
    }
}
