/*
 * Collects talisman enums and tuning numbers in one class. Each enum ending in AllCount counts the
 * members before it, e.g. WuXing.AllCount is 5, so it can size arrays. The numbers are static
 * fields, not constants, so any code can change them at runtime.
 */
using UnityEngine;

public class TalismanDef
{
    public enum TalismanHoleType
    {
        TwoHole,
        FourHole,
        SixHole,
        EightHole,
        HolySword,
        AllCount,
    }
    /// <summary>
    /// Grades start at 1, so a cast from 0 gives no named grade.
    /// </summary>
    public enum MakeGrade
    {
        MakeGrade_1 = 1,
        MakeGrade_2 = 2,
        MakeGrade_3 = 3,
        MakeGrade_4 = 4,
        MakeGrade_5 = 5
    }

    public enum TalismanState
    {
        TS_Locked = 0,
        TS_Unlocked,
    }

    public enum TalismanSlotState
    {
        TSS_Locked = 0,
        TSS_Unlocked,
    }
    public enum WuXing
    {
        WX_Wood,
        WX_Fire,
        WX_Earth,
        WX_Metal,	
        WX_Water,	
        AllCount
    }

    public enum WuXingOppose
    {
        WXNothing,
        WXNoEffect,
        WXPositive,
        WXNegative,
    }

    public enum SpiritSkillEffect
    {
        Attack,
        Defense,
        Sssist,
        Control,
        AllCount
    }

    /// <summary>
    /// The values are powers of two, so categories combine as bit flags: Attack | Assist is 5.
    /// </summary>
    private enum TalismanSkillCategory
    {
        TSkill_Attack = 1,
        TSkill_Defend = 2,
        TSkill_Assist = 4,
        TSkill_Control = 8,
    }

    public enum HolyBeast
    {
        AzureDragon,
        WhiteTiger,
        VermilionBird,
        BlackTortoise,
        AllCount
    }

    public enum SpiritSkillType
    {
        INITIACTIVE,
        PASSIVE,
        ALL,
    }
    public static uint SPIRIT_MAX_TYPE = 16;
    public static uint Spirit_Max_Lv = 9;

    public static uint TalismanMakeWuXingItemIdx = 4;
    public static uint TalismanReMakeWuXingItemIdx = 2;

    public static uint TalismanMakeItemCount = 5;
    public static uint TalismanMakeMoneyCount = 2;

    public static uint TalismanSpiritCount = 8;

    public static uint TALISMAN_MAX_ATTRIBUTE_NUM = 3;

    public static uint TalismanFosterMaxCount = 3;

    /// <summary>
    /// Holds uint.MaxValue (0xffffffff), the same value as TalismanSpiritAllUnlock and
    /// TalismanNoAttr.
    /// </summary>
    public static uint TalismanSpiritLock = 0xffffffff;

    public static uint TalismanSpiritAllUnlock = 0xffffffff;

    public static uint TalismanNoAttr = 0xffffffff;

    public static uint TalismanGraphMaxV = 4;

    public static uint TalismanLingXingMax = 999;

    public static uint TalismanLingXingRndMin = 15;

    public static uint TalismanLingXingRnd = 60;

    public static uint TalismanLingXingReserve = 300;

    public static uint TalismanStrengthLayerMod = 6;

    public static uint TalismanActiveSkillCount = 12;
    public static uint TalismanEquipSkillCount = 4;
    public static uint TalismanSpiritPointMax = 205;
    public static uint TalismanLevelUpExp = 100;


    /// <summary>
    /// This field has no initializer, so it is 0 until assigned.
    /// </summary>
    public static uint TalismanSpiritFree;
    public static uint TalismanMaxSkillCount = 3;
    public static uint TalismanSlotMaxCount = 8;
    public static uint TalismanUpgradeConsumeCount = 8;
}
