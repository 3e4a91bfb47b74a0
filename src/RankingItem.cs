/*
 * Holds one row of a realtime ranking, filled from a network packet, along with a shared cache of
 * ranking lists grouped by category. Each row keeps its identity (type, server id, guid), two
 * names, a rank, a class and a fixed array of 29 numbers. The properties and the two lookup
 * methods map a category and subtype onto indices of that array. UpdateFlowerOrEgg walks the cache
 * to add to a player's flower or egg count in every matching row, and marks the lists it touches
 * as dirty.
 */
using Protocol;
using System.Collections.Generic;
using UnityEngine;

public class RankingItem : ZalleVik.UIItemData
{
    protected int m_nRankChange = 0;
    protected uint m_nRankIdx = 0;
    protected uint m_nFlower = 0;
    protected uint m_nEgg = 0;
  
    /// <summary>
    /// Twenty-nine 64-bit ranking values (indices 0 to 28, as the getters read them), filled in order by PacketTo.
    /// </summary>
    ulong[] _values = new ulong[29];
    public static uint SMAX_COUNT_PER_GET = 20;


    /// <summary>
    /// These arrays are sized from static fields declared further down. Static initializers run
    /// before any instance exists, so these arrays always get 5 and 2 entries.
    /// </summary>
    protected uint[] data = new uint[SRANK_UINT_COUNT];
    protected string[] str = new string[SRANK_STRING_COUNT];
    private RealtimeRankId _rankId = new RealtimeRankId();
    private string _name = null;
    private string _name2 = null;
    private uint _cls = 0;

    private static uint SRANK_UINT_COUNT = 5;
    private static uint SRANK_STRING_COUNT = 2;
  

    /// <summary>
    /// The outer key is the ranking category that GetTypeValue also switches on. Each inner
    /// dictionary holds CRankList objects; their rows are read as RankingItem, and
    /// UpdateFlowerOrEgg sets their mbIsDirty flag.
    /// </summary>
    public static Dictionary<uint, Dictionary<uint, CRankList>> sCacheRankData = new Dictionary<uint, Dictionary<uint, CRankList>>(); // key 排名大类


    public RankingItem() { }

    /// <summary>
    /// Valid indices are 0 to 28; any other index throws IndexOutOfRangeException. SetU64Value
    /// returns the value it stored.
    /// </summary>
    public ulong GetU64Value(uint index) { return _values[index]; }
    public ulong SetU64Value(uint index, ulong val) { return _values[index] = val; }

    /// <summary>
    /// Read order must match the server's field order exactly: type, server id, guid, two names,
    /// rank index, class, then the 29 values. Reordering any read shifts every field after it.
    /// </summary>
    public virtual void PacketTo(NetPacket packet)
    {
        packet.Read(out _rankId._type);

        packet.Read(out _rankId._sid);
        packet.Read(out _rankId._guid);
        packet.Read(out _name);
        packet.Read(out _name2);
        packet.Read(out m_nRankIdx);

        packet.Read(out _cls);

        for (int i = 0; i < _values.Length; i++)
        {
            packet.Read(out _values[i]);
        }
    }

    public int RankChange { get { return m_nRankChange; } }
    public uint RankIndex { get { return m_nRankIdx; } }

    public uint GsId { get { return _rankId._sid; } }
    /// <summary>
    /// For rank type 2 the id comes from value 27, cut to 32 bits; every other type uses the guid.
    /// </summary>
    public uint PlayerId { get { if (_rankId._type == 2) { return (uint)GetU64Value(27); } return _rankId._guid; } }
    public string PlayerName { get { return _name; } }

    public ulong PlayerFighting { get { return GetU64Value(0); } }
    public uint PlayerLevel { get { return (uint)GetU64Value(1); } }

    public ulong PlayerEquipFighting { get { return GetU64Value(23); } }
    public ulong PlayerEquipStrengthen { get { return GetU64Value(9); } }
    /// <summary>
    /// The value is stored widened to 64 bits and read back cut to 32, so each ++ in
    /// UpdateFlowerOrEgg goes through both conversions.
    /// </summary>
    public uint PopularFlower { get { return (uint)GetU64Value(24); } set { SetU64Value(24, value); } }
    public uint PopularEgg { get { return (uint)GetU64Value(25); } set { SetU64Value(25, value); } }

    public uint PartnerGuid { get { return _rankId._guid; } }
    public uint PartnerTemplateId { get { return (uint)GetU64Value(26); } }
    public ulong PartnerFighting { get { return GetU64Value(28); } }
    public string PartnerName { get { return _name2; } }
    public string ParternOwnerName { get { return _name; } }
    public uint GetClass { get { return _cls; } }

    /// <summary>
    /// Pairs the guid with the server id through ObjectDef.MAKE_SIDUID.
    /// </summary>
    public SIDUID GangId { get { return ObjectDef.MAKE_SIDUID(_rankId._guid, _rankId._sid); } }
    public string GangName { get { return _name2; } }
    public uint GangMainLevel { get { return data[1]; } }
    public ulong GangTotalScore { get { return GetU64Value(15); } }
    public uint GangCash { get { return (uint)GetU64Value(17); } }
    public uint GangLeague { get { return (uint)GetU64Value(18); } }
    public string GangMasterName { get { return _name; } }
    public uint GangLv { get { return (uint)GetU64Value(20); } }

    public string WzyGangName { get { return _name2; } }

    /// <summary>
    /// Only categories 0 and 1 are searched; every other category is left as it is. Every row in
    /// every non-null list whose rebuilt GUID equals playerGuid gets its own increment, so a player
    /// listed under three subtypes gains one in each of those three rows.
    /// </summary>
    public static void UpdateFlowerOrEgg(ObjGUID playerGuid, bool bIsFlower)
    {
        Dictionary<uint, Dictionary<uint, CRankList>>.Enumerator rankListCategory = sCacheRankData.GetEnumerator();
        while (rankListCategory.MoveNext())
        {
            switch (rankListCategory.Current.Key)
            {
                case 0:     // cat 0: 个人
                case 1:     // cat 1: 灵兽
                    {
                        Dictionary<uint, CRankList> rankList = rankListCategory.Current.Value;
                        Dictionary<uint, CRankList>.Enumerator curtypesEnum = rankList.GetEnumerator();
                        while (curtypesEnum.MoveNext())
                        {
                            // Empty cache slots are skipped, and so is their dirty flag.
                            if (curtypesEnum.Current.Value == null)
                                continue;

                            bool bUpdated = false;
                            for (int i = 0; i < curtypesEnum.Current.Value.mRankList.Count; ++i)
                            {
                                RankingItem pData = curtypesEnum.Current.Value.mRankList[i] as RankingItem;
                                // The GUID is rebuilt as a player object from server id and player
                                // id so it can be compared with playerGuid.
                                if (playerGuid == ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, pData.GsId, pData.PlayerId))
                                {
                                    if (bIsFlower)
                                        pData.PopularFlower++;
                                    else
                                        pData.PopularEgg++;

                                    bUpdated = true;
                                }
                            }
                            // A list with a changed row becomes dirty; a flag already set stays set.
                            curtypesEnum.Current.Value.mbIsDirty |= bUpdated;
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the display text for the value a category and subtype rank by, or an empty string
    /// for any combination not listed here. Most cases print a raw number; level becomes realm
    /// text, and prestige becomes the name of its template. Category 2 ignores the subtype and
    /// always shows the gang total score.
    /// </summary>
    public string GetTypeValue(uint nCategoty, uint nSubType)
    {
        string value = string.Empty;

        if (nCategoty == 0)     //个人
        {
            if (nSubType == 0)  //战力
            {
                value = PlayerFighting.ToString();
            }
            else if (nSubType == 1)     //等级
            {
                value = DataManager.GetLevelRealmStringByLevel(PlayerLevel, 0);
            }
            else if (nSubType == 2)     //声望
            {
                PrestigeBase itemInfo;
                // Value 2 holds a prestige template id; if no template has that id, the result
                // stays empty.
                if (PrestigeBase.mTemplateList.TryGetValue((uint)GetU64Value(2), out itemInfo))
                {
                    value = itemInfo.strName;
                }
            }
            else if (nSubType == 3) // Cash
            {
                value = GetU64Value(3).ToString();
            }
            else if (nSubType == 4) // 资质
            {
                value = GetU64Value(4).ToString();
            }
            else if (nSubType == 5) // 生活技能
            {
                value = GetU64Value(5).ToString();
            }
            else if (nSubType == 6) // 金
            {
                value = GetU64Value(6).ToString();
            }
            else if (nSubType == 7) // 木
            {
                value = GetU64Value(7).ToString();
            }
            else if (nSubType == 8) // 水
            {
                value = GetU64Value(8).ToString();
            }
            else if (nSubType == 9) // 装备强化
            {
                value = GetU64Value(9).ToString();
            }
        }
        else if (nCategoty == 1)    //灵兽
        {
            // In this category, subtypes 0 and 3 both read value 10.
            if (nSubType == 0)  //战力
            {
                value = GetU64Value(10).ToString();
            }
            if (nSubType == 1)  //进阶1
            {
                value = GetU64Value(11).ToString();
            }
            if (nSubType == 2)  //进阶2
            {
                value = GetU64Value(12).ToString();
            }
            if (nSubType == 3)  // 宠物资质总和
            {
                value = GetU64Value(10).ToString();
            }
        }
        else if (nCategoty == 2)    // 帮派
        {
            value = GangTotalScore.ToString();
        }
        return value;
    }

    /// <summary>
    /// Numeric counterpart of GetTypeValue for the same category and subtype pairs. It returns the
    /// raw value (level as a number, prestige as its template id) and 0 for any pair not listed.
    /// </summary>
    public ulong GetRankValueByType(uint nCategoty, uint nSubType)
    {
        if (nCategoty == 0)     //个人
        {
            if (nSubType == 0) //战力
            {
                return PlayerFighting;
            }
            else if (nSubType == 1)     //等级
            {
                return PlayerLevel;
            }
            else if (nSubType == 2)     //声望
            {
                return GetU64Value(2);
            }
            else if (nSubType == 3) // Cash
            {
                return GetU64Value(3);
            }
            else if (nSubType == 4) // 资质
            {
                return GetU64Value(4);
            }
            else if (nSubType == 5) // 生活技能
            {
                return GetU64Value(5);
            }
            else if (nSubType == 6) // 金
            {
                return GetU64Value(6);
            }
            else if (nSubType == 7) // 木
            {
                return GetU64Value(7);
            }
            else if (nSubType == 8) // 水
            {
                return GetU64Value(8);
            }
            else if (nSubType == 9) // 装备强化
            {
                return GetU64Value(9);
            }
        }
        else if (nCategoty == 1)    //灵兽
        {
            if (nSubType == 0)  //战力
            {
                return GetU64Value(10);
            }
            if (nSubType == 1)  //进阶1
            {
                return GetU64Value(11);
            }
            if (nSubType == 2)  //进阶2
            {
                return GetU64Value(12);
            }
            if (nSubType == 3)  // 宠物资质总和
            {
                return GetU64Value(10);
            }
        }
        else if (nCategoty == 2)    // 帮派
        {
            return GangTotalScore;
        }
        return 0;
    }
}
