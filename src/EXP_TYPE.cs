/// <summary>
/// Implicit values 0 to 19 run from EXP_KILL_CREATURE to EXP_CAREERS_CHANGE.
/// </summary>
public enum EXP_TYPE
{
    EXP_KILL_CREATURE,      //击杀怪物
	EXP_TEAM_SHARE,         //组队共享
	EXP_QUEST,              //做主线任务
	EXP_REALM,              //修炼
	EXP_REWARD,             //奖励经验
	EXP_CHEAT,              //逃课
    EXP_DINE,               // 喝酒经验
    EXP_KILL_GANGBOSS,      // 帮派boss
    EXP_FINISH_BIAOJU,  //完成镖
    EXP_OFFLINE,        // 离线经验
    EXP_RANDOM_ITEMUSE, // 随机修炼久术
    EXP_ACTIVITY_EXP_RAIN,// 每日活动让你充满经验值
    EXP_GANGWISH,       // 帮派祝愿
    EXP_WORLD_QUESTION, // 世界大答题
    EXP_SEIZES,         // 门派攻防
    EXP_GANG_GATHERING, // 帮派活动
    EXP_MAIN_QUEST,    // 主线任务给予的经验奖励

    EXP_WANDER,         // 云游
    EXP_OFFLINE_CHECK,  // 离线记录
    EXP_CAREERS_CHANGE, // 职业转换
    /// <summary>
    /// Explicit 21, so 20 is skipped. The values after it continue 22 to 28.
    /// </summary>
    EXP_FLOWEROREGG = 21,
    EXP_TREASUREHUNT,
    EXP_SHIMENJINDI,    // 师门禁地
    EXP_MEDICINE,       // 瘟疫
    EXP_INSTANCEREWARD, // 副本完成奖励
    EXP_OFFLINE_KILLCREATURE,   // 离线击杀经验
    EXP_KILL_EXP_CREATURE,      // 击杀有由经验怪

    EXP_EXP_INSTANCE,   // 经验副本
    /// <summary>
    /// Implicitly 29, one more than the highest value, though only 28 types exist because 20 is
    /// unused.
    /// </summary>
    EXP_COUNT
}
