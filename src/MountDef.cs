using UnityEngine;
using ZalleVik;

public class MountStruct : UIItemData {
    /// <summary>
    /// Explicit values pin each quality to its number, so reordering members does not change them.
    /// </summary>
    public enum MOUNT_QUALITY
    {
        MQ_WHITE = 0,
        MQ_BLUE = 1,
        MQ_PURPLE = 2,
        MQ_ORANGE = 3,
        MQ_RED = 4,
    }
    public enum MOUNT_STATUS
    {
        MS_RIDING = 0,
        MS_OBTAIN = 1,
        MS_INACTIVE = 2,
        MS_NOTHAVE = 3,
        MS_AGING = 4,            //查看灵兽失效
    }
    public uint m_nMountId;                             //灵兽ID
    public uint m_AgingTime;                          //失效时间
    public uint m_IconID;			               //灵兽图标ID
    public bool m_bEquipped;                        //是否当前装备的灵兽
    public bool isUse;                                     //是否在使用
    public bool bHave;                                   //是否拥有
}

/// <summary>
/// Item id and quantity for one mount cost line.
/// </summary>
public class MountCostItem : UIItemData
{
    public uint m_ItemId;               //物品id
    public uint m_Number;               //物品数目
}

/// <summary>
/// m_fightId is int, unlike the uint ids elsewhere. The value is carried as ready-made text.
/// </summary>
public class TipsProperty : UIItemData 
{
    public int m_fightId;                  //物品的属性Id
    public string m_strVal;                   //物品的属性值 
}

/// <summary>
/// Owned and required counts for one crafting material.
/// </summary>
public class TalismanCreateMat : UIItemData 
{
    public uint m_needItemId;               //物品id
    public uint m_nIconID;                          //物品图片编号
    public uint m_nHaveNum;                     //物品hava 数目
    public uint m_nNeedNum;                     //物品need数目
}

/// <summary>
/// Mount ids that carry a level: illusion and skill values are id * mod + level.
/// </summary>
public static class MountDef
{
    public const uint MountIllusionIdMod = 1000;
    public const uint MountSkillIdMod = 1000;
}
