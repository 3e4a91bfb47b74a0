/// <summary>
/// Several names share values: CRIT and SPELL_DEFENSE are both 3, and HIT and HP_RECOVER_EXT are
/// both 4. Arrays indexed by this enum read the same slot for each pair, and a switch cannot list
/// both names of a pair.
/// </summary>
public enum FIGHT_ATTRIBUTES
{
    ATT_HPMAX = 0,      //最大生命值
    ATT_PHYSICAL_ATTACK = 1,  //物攻
    ATT_PHYSICAL_DEFENSE = 2,  //防御
    ATT_CRIT = 3,      //必杀
    
    ATT_SPELL_DEFENSE = 3,  //灵防
    ATT_HIT = 4,      //命中
    ATT_HP_RECOVER_EXT = 4,   // 额外气血回复
     
    ATT_DODEG = 5,      //闪躲
    ATT_CRITICAL = 6,  //暴击
    ATT_IGNOREDEF = 7,  //忽视防御
    ATT_CRITTHUNDER = 8,  //反暴击
    ATT_CRITFATAL = 9,  //反致命
    ATT_AMP = 10,      //伤害增幅
    ATT_DR = 11,      //伤害减免

    ATT_METALATK = 12,    // 金行攻击
    ATT_WOODATK = 13,     // 木行攻击
    ATT_WATERATK = 14,    // 水行攻击
    ATT_FIREATK = 15,     // 火行攻击
    ATT_SOILATK = 16,     // 土行攻击
    ATT_METALDEF = 17,    // 金行抵抗
    ATT_WOODDEF = 18,     // 木系防御
    ATT_WATERDEF = 19,    // 水系防御
    ATT_FIREDEF = 20,     // 火系防御
    ATT_SOILDEF = 21,     // 土系防御
    
    ATT_CON = 22,     // 根骨
    ATT_STR = 23,     // 力量
    ATT_SPR = 24,     // 精神
    ATT_AGI = 25,     // 身法   

    /// <summary>
    /// Size for arrays of these attributes. The spell attributes start at this value.
    /// </summary>
    ATT_COUNT = 26,         //最大值
}
