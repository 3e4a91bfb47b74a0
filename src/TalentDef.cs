/*
 * 天赋的常量和结构
 */
using UnityEngine;

/// <summary>
/// Fragment item ids paired by position with their counts: tian 16, di 12, ren 8.
/// </summary>
public class TalentDef
{
    public const uint TIAN_FRAGMENT_ID = 2102001;
    public const uint DI_FRAGMENT_ID = 2102002;
    public const uint REN_FRAGMENT_ID = 2102003;
    public const uint TIAN_FRAGMENT_COUNT = 16;
    public const uint DI_FRAGMENT_COUNT = 12;
    public const uint REN_FRAGMENT_COUNT = 8;
}

public class TalentStruct
{
    public uint m_nTalentId;        // 1系天赋1级的ID是1001，1系天赋2级的ID是1002，以此类推

    public uint m_nLevel;           // 天赋等级
    public uint m_nPowerAdd;        // 当前已升级到此等级的天赋 累加提升的力量
    public uint m_nStrengthAdd;     // 当前已升级到此等级的天赋 累加提升的体魄
    public uint m_nAgilityAdd;      // 当前已升级到此等级的天赋 累加提升的灵巧
    public uint m_nIntelligenceAdd; // 当前已升级到此等级的天赋 累加提升的智慧

    public uint m_nPowerAddLast;    // 相对于 m_nPowerAdd, 这是当前最后一点天赋所提升的力量  不需要从数据库存取
    public uint m_nStrengthAddLast; // 相对于 m_nPowerAdd, 这是当前最后一点天赋所提升的体魄  不需要从数据库存取
    public uint m_nAgilityAddLast;  // 相对于 m_nPowerAdd, 这是当前最后一点天赋所提升的灵巧  不需要从数据库存取
    public uint m_nIntelligenceAddLast; // 相对于 m_nPowerAdd, 这是当前最后一点天赋所提升的智慧  不需要从数据库存取

    public uint m_nTalentPointCost; // 升级此级天赋，花费了几点
    public bool m_bEquipped;        // 是否已装备到主角技能面板上
    public bool m_bSpellActive;     // 天赋技能的激活状态，需要从数据库存取
}

/// <summary>
/// Tree node linking a root and child ids. isInTree and isActive are uint flags, not bool.
/// </summary>
public class CTalentTree
{
    public uint m_nPlayerId;
    public uint m_nId;
    public uint m_root;
    public uint isInTree;
    public uint isActive;
    /// <summary>
    /// Exactly five child slots, allocated per instance.
    /// </summary>
    public uint[] m_child = new uint[5];
}
