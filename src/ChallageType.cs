using UnityEngine;

/// <summary>
/// This enum gives a list of options the player can challenge
/// </summary>
public enum ChallageType
{
    ChallageType_None = 0,
    ChallageType_DeathFight = 1,
    ChallageType_ZhenTaoYanYuWang = 2,
    ChallageType_XiaoDaoLinYunGe1 = 3,
    ChallageType_XiaoDaoLinYunGe2 = 4,
    ChallageType_XiaoDaoLinYunGe3 = 5,
    ChallageType_TianMingDuoQi = 6,
    ChallageType_BangPaiDuoBao1 = 7,
    ChallageType_BangPaiDuoBao2 = 8,
    ChallageType_BangPaiDuoBao3 = 9,
    ChallageType_Count,
}
