/*
 * Holds a treasure record decoded from a network packet: name, description, level limit, show and
 * active time windows, change counts, required and reward items, and gold and silver costs.
 * PacketTo fills every field in wire order. Required items are copied both into the parallel id
 * and count arrays and into m_listRequireItem as RequireItem entries.
 */
using System.Collections.Generic;
using ZalleVik;

public class Treasure : UIItemData
{
    /// <summary>
    /// Numeric values 0 to 3 are set explicitly; m_untreasureState is stored as a raw uint and is
    /// not converted to this enum here.
    /// </summary>
    public enum TREASURE_STATE
    {
        TREASURE_STATE_NOT_START = 0,
        TREASURE_STATE_RUNNING = 1,
        TREASURE_STATE_END = 2,
        TREASURE_STATE_NONE = 3,
    }

    public string m_strName;
    public string m_strDes;
    public uint m_limitLevel;
    public uint m_isDaily;
    public uint m_show_startTime;
    public uint m_show_endTime;
    public uint m_startTime;
    public uint m_endTime;

    public uint m_unTreasureId;
    public uint m_untreasureState;
    public uint m_unChangeTimes;
    public uint m_unChangeTimesLimit;
    public uint m_unChangeHint;
    public uint m_unRequireItemCount;
    public uint m_unRewardItemCount;
    public uint m_unRequireGold;
    public uint m_unRequireBindGold;
    public uint m_unRequireGoldStock;
    public uint m_unRequireSilver;
    /// <summary>
    /// Parallel arrays with four slots each: index i of an id array pairs with index i of the
    /// matching count array.
    /// </summary>
    public uint[] m_vecRequireItemId = new uint[4];
    public uint[] m_vecRequireItemNum = new uint[4];
    public uint[] m_vecRewardItemId = new uint[4];
    public uint[] m_vecRewardItemNum = new uint[4];
    public List<RequireItem> m_listRequireItem = new List<RequireItem>();

    /// <summary>
    /// Each item count is read just before its pairs, so all item pairs must be consumed before the
    /// currency fields that follow.
    /// </summary>
    public void PacketTo(NetPacket pack)
    {
        if (pack == null)
        {
            return;
        }
        pack.Read(out m_unTreasureId);
        pack.Read(out m_untreasureState);
        pack.Read(out m_strName);
        pack.Read(out m_strDes);
        pack.Read(out m_limitLevel);
        pack.Read(out m_isDaily);
        pack.Read(out m_show_startTime);
        pack.Read(out m_show_endTime);
        pack.Read(out m_startTime);
        pack.Read(out m_endTime);
        pack.Read(out m_unChangeTimes);
        pack.Read(out m_unChangeTimesLimit);

        pack.Read(out m_unRequireItemCount);
        for (int i = 0; i < m_unRequireItemCount; ++i)
        {
            pack.Read(out m_vecRequireItemId[i]);
            pack.Read(out m_vecRequireItemNum[i]);

            // Each required pair also becomes a RequireItem appended to m_listRequireItem; the
            // list is not cleared in this method, so repeated calls add further entries.
            RequireItem item = new RequireItem();
            item.m_itemid = m_vecRequireItemId[i];
            item.m_nRequireNum = m_vecRequireItemNum[i];
            m_listRequireItem.Add(item);
        }

        pack.Read(out m_unRewardItemCount);
        for (int i = 0; i < m_unRewardItemCount; ++i)
        {
            pack.Read(out m_vecRewardItemId[i]);
            pack.Read(out m_vecRewardItemNum[i]);
        }

        pack.Read(out m_unRequireGold);
        pack.Read(out m_unRequireBindGold);
        pack.Read(out m_unRequireGoldStock);
        pack.Read(out m_unRequireSilver);
    }
}
