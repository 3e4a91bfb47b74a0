using UnityEngine;

/// <summary>
/// Values run 0 to 10 in the order written. Members marked obsolete still hold their slot, so
/// removing one renumbers everything after it.
/// </summary>
public enum BuffType
{
    Skill,              // 技能效果
    WorldExpAddition,   // 世界等级加成（已废弃）
    TeamAddition,       // 组队加成
    ItemAddition,       // 道具buff（已废弃）
    VipAddition,        // Vip加成
    LittleDevil,        // 小鬼负身效果
    LittleDevilAttack,  // 玩家击杀小鬼后的惩罚效果
    ActvtExpAddition,   // 经验福利Buff
    ActvtDungeonLootAddition,   // 副本福利Buff
    CardBenefitExpAddition,     // 特权卡经验Buff
    SubscribeExpAddition,   // 活动公告经验Buff（目前只有冲级挑战）
}
