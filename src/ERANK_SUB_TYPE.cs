/// <summary>
/// Values repeat across groups; for example FIGHT, JINGJI and GANG_TOTAL are all 0. A value is only
/// meaningful together with its ERANK_TYPE, and a switch cannot list two members that share a
/// value.
/// </summary>
public enum ERANK_SUB_TYPE
{
    E_RST_FIGHT = 0,            // 战力
    E_RST_LEVEL = 1,            // 等级
    E_RST_TOUXIAN = 2,          // 头衔
    E_RST_XINGXIU = 3,          // 星宿
    E_RST_PARTNER = 4,          // 伙伴
    E_RST_GEM = 5,              // 命魂
    E_RST_MOUNT = 6,            // 坐骑
    E_RST_WING = 7,             // 光翼
    E_RST_CHENGJIU = 8,         // 成就
    E_RST_STRENGTH = 9,         // 强化

    E_RST_JINGJI = 0,           // 竞技
    E_RST_DENGTIAN = 1,         // 登天
    E_RST_XIAZHE = 2,           // 侠者
    E_RST_KUAFU = 3,            // 跨服


    E_RST_GANG_TOTAL = 0,        // 总榜
}
