/// <summary>
/// Values are explicit and sparse. Gaps such as 2 to 11, 30, 34 to 49 and 51 match no member.
/// </summary>
public enum EACTIVITY_SUB_TYPE
{
    E_AST_DEFAULT = 0,          //默认类型（不区分）
    E_AST_DQZB = 1,             //等级战榜(不显示在活动界面)
    E_AST_DXB = 12,             //巅峰争霸
    E_AST_SCHOOL_DEFENCE = 13,  //门派守护
    E_AST_GANG_MATERIAL = 14,   //行会物资站
    E_AST_SSLHF = 15,           //圣诞老人大攻防
    E_AST_CEXS = 16,            //屠宰季
    E_AST_FISH = 17,            // 钓鱼攻防
    E_AST_WORLD_QUESTION = 18,  // 欢乐问答
    E_AST_DEFEND = 19,          // 守卫天坑=天坑攻防
    E_AST_ANGEL = 20,           // 小鬼劫天界
    E_AST_COMPANION = 21,       // 美女入伙
    E_AST_EXP = 22,             // 经验毕业
    E_AST_STAR_TOWER = 23,      // 星塔
    E_AST_SKY_TOWER = 24,       // 云宫
    E_AST_ARENA = 25,           // 竞技－冲级挑战
    E_AST_ENDLESS_ABYSS = 26,   // 青云阁
    E_AST_MONSTER_INTRUSION = 27,   // 怪物入侵
    E_AST_DINE_EXP = 28,            // 酒桌经验
    E_AST_MEDICINE_DISASTER = 29,   // 瘟疫攻防
    E_AST_WORLD_BOSS = 31,          // 世界boss
    E_AST_MISHI_BOSS = 32,          // 秘兽禁地
    E_AST_HANG_UP = 33,             // 挂机
    /// <summary>
    /// E_AST_QUEST_BEGIN (50) and E_AST_QUEST_END (74) are range markers around the quest subtypes
    /// 52 to 73.
    /// </summary>
    E_AST_QUEST_BEGIN = 50,
    E_AST_FACTION = 52,         // 帮派任务
    E_AST_GANG_YAOYUAN = 53,        // 帮派任务接遥远干好处
    E_AST_GANG_MIZHAN = 54,     // 帮派任务接密战
    E_AST_GANG_HUOYUN = 55,     // 帮派任务接获取活运
    E_AST_SHI_MEN = 58,         // 师门任务
    E_AST_QIANG_DAO = 60,       // 强盗
    E_AST_KILL = 61,            // 击杀
    E_AST_JIAO_CHENG = 62,      // 教程任务
    E_AST_GANG = 63,            // 帮派任务
    E_AST_RING = 64,            // 跑环
    E_AST_YONGBIN = 67,         // 擒贼授首
    E_AST_GANG_ROB_TREASURE = 70,   // 帮派任务－抢夺宝物
    E_AST_HEROIC = 72,              // 本服天剑回合赛
    E_AST_HEROIC_DEATHFIGHT = 73,   // 天剑－死斗
    /// <summary>
    /// Anything above 74, such as E_AST_BATTLE_COUNTRY (75), falls outside the quest range, even
    /// though some of those are still quest-like.
    /// </summary>
    E_AST_QUEST_END = 74,
    E_AST_BATTLE_COUNTRY = 75,      // 天剑战国
    E_AST_ROB_FLAG = 76,            // 夺旗
    E_AST_GANGBATTLE = 77,      // 帮派战
    E_AST_HEROIC_DEATHFIGHT_CROSS = 78,   // 跨服天剑－死斗
    E_AST_TOURNAMENT = 79,          // 竞技比武
}
