/*
 * Turns extended parameters into per-slot exchange rules, each a maximum count plus required
 * items, and reads one exchange count per reward group after the base strings. A slot's state and
 * the red dot compare that count with the maximum and with the hero's item stock. PacketTo does
 * not read the save-data block.
 */
using System.Collections.Generic;

public class ActivityExchangeParam
{
    public int nMaxExchangeCount;
    public Dictionary<int, int> requiredItemMap;
}

public class OperationExchange : OperationClassBase
{
    /// <summary>
    /// This list is not created at declaration, so PacketTo allocates it on first use.
    /// </summary>
    public List<uint> m_ExchangeRecords;
    public List<ActivityExchangeParam> m_ExchangeParams = new List<ActivityExchangeParam>();

    public override void PacketTo(NetPacket pack)
    {
        BasePacketTo(pack);
        // Cleared first so that a new packet rebuilds the rules instead of appending to them.
        m_ExchangeParams.Clear();
        InitExchangeParams();
        if (m_ExchangeRecords == null)
        {
            m_ExchangeRecords = new List<uint>();
        }
        m_ExchangeRecords.Clear();
        // One count is read per reward group, so the packet must carry exactly rewards.Count
        // values.
        for (int i = 0; i < rewards.Count; ++i)
        {
            uint record;
            pack.Read(out record);
            m_ExchangeRecords.Add(record);
        }
    }

    /// <summary>
    /// A slot is done once its count reaches the max;
    /// otherwise it is claimable only if the hero holds every required amount.
    /// </summary>
    public OPERATION_PRIZE_STATE GetRewardState(int index = 0)
    {       
        if (m_ExchangeParams == null)
        {
            m_ExchangeParams = new List<ActivityExchangeParam>();
        }

        // Rules are rebuilt lazily if empty; indexing them by a reward index assumes the
        // parameters define at least as many blocks as there are reward groups.
        if (m_ExchangeParams.Count == 0)
        {
            InitExchangeParams();
        }        

        if (index >= 0 && index < rewards.Count)
        {
            if (m_ExchangeRecords[index] >= m_ExchangeParams[index].nMaxExchangeCount )
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }
      
            foreach (var itemPair in m_ExchangeParams[index].requiredItemMap)
            {
                int itemId = itemPair.Key;
                if (Hero.MyHero.GetItemStorage().GetItemCount((uint)itemId) < itemPair.Value)
                {
                    return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
                }
            }

            return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
        }
           
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }
  
    /// <summary>
    /// Blocks are laid out as item count, maximum, then id and amount pairs, and parsing stops at
    /// the end or at a non-positive item count. Example: 2, 5, 101, 3, 102, 1, 1, 1, 200, 4 gives
    /// slot 0 with maximum 5 needing 3 of item 101 and 1 of item 102, then slot 1 with maximum 1
    /// needing 4 of item 200.
    /// </summary>
    void InitExchangeParams()
    {
        int i = 0;
        while (i < m_ListExtParam.Count && m_ListExtParam[i] > 0)
        {
            ActivityExchangeParam exchangeParam = new ActivityExchangeParam();
            System.Collections.Generic.Dictionary<int, int> requiredItemMap = new System.Collections.Generic.Dictionary<int, int>();
    
            int requiredItemCount = m_ListExtParam[i];
            exchangeParam.nMaxExchangeCount = m_ListExtParam[i + 1];
            for (int j = 0; j < requiredItemCount; ++j)
            {
                int itemId = m_ListExtParam[i + 2 + 2 * j];
                int itemCount = m_ListExtParam[i + 2 + 2 * j + 1];
                // A repeated item id keeps the last amount.
                requiredItemMap[itemId] = itemCount;
            }
            exchangeParam.requiredItemMap = requiredItemMap;
            m_ExchangeParams.Add(exchangeParam);
            i += 2 * requiredItemCount + 2;
        }
    }

    /// <summary>
    /// Uses m_ExchangeParams as built by PacketTo. Returns true if any slot below its max has
    /// every required item in stock.
    /// </summary>
    public override bool CheckRedDot()
    {
        for (int i = 0; i < m_ExchangeParams.Count; i++)
        {
            ActivityExchangeParam exchange = m_ExchangeParams[i];
            if (m_ExchangeRecords[i] >= exchange.nMaxExchangeCount)
            {
                continue;
            }
            bool bCanExchange = true;
            foreach (var itemPair in exchange.requiredItemMap)
            {
                var itemId = itemPair.Key;
                if (Hero.MyHero.GetItemStorage().GetItemCount((uint)itemId) < itemPair.Value)
                {
                    bCanExchange = false;
                    break;
                }
            }

            if (bCanExchange)
            {
                return true;
            }
        }
        return false;
    }
}
