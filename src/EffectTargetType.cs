/// <summary>
/// Selects which units a spell effect targets. Each value is a plain sequential index, not a bit
/// flag, so members can't be combined. Values run from 0 through 24 with no gaps, and
/// EFF_TARGET_NUM, at 25, equals the number of kinds. Zero is the default and 1 is self; the rest
/// cover enemy, friendly, area, line, chain, item, team and master selections.
/// </summary>
enum EffectTargetType
{
    EFF_TARGET_DEFAULT                  = 0,
    EFF_TARGET_SELF                     = 1,//自己
    EFF_TARGET_SINGLE_ENEMY             = 2,//单个敌人
    EFF_TARGET_FRONT_ARC_ENEMY          = 3,//处于目标前方180立体角以内
    EFF_TARGET_AREA_ENEMY               = 4,//目标附近范围内的敌人
    EFF_TARGET_SINGLE_SO                = 5,//自己或者宠物
    EFF_TARGET_SINGLE_FRIEND            = 6,//友军(自己或者小队)
    EFF_TARGET_CHAIN                    = 7,//弹跳(注意这里和ImpactTargetType的区别)
    EFF_TARGET_FRONT_AREA_ENEMY         = 8,//与目标处于同一直线，且双方距离小于技能生效范围
    EFF_TARGET_CHAIND_FRIEND            = 9,//弹跳友军
    EFF_TARGET_AREA_FRIEND              = 10,//以自身为中心，范围内的友军
    EFF_TARGET_AREA_PARTY_MEMBER        = 11,//小队内的成员
    EFF_TARGET_NEARBY_TARGET            = 12,//以目标为中心，范围内的敌人
    EFF_TARGET_SINGLE_FRIEND_CORPSE     = 13,
    EFF_TARGET_AREA_ENEMY_OF_TARGET     = 14,//目标方圆X码内的敌方单位
    EFF_TARGET_SINGLE_ITEM              = 15,//单个物品
    EFF_TARGET_POSITION_ENEMY           = 16,
    EFF_TARGET_POSITION_FRIEND          = 17,
    EFF_TARGET_TARGET_POSITION_AREA_ENEMY = 18,//目标位置区域内的敌人
    EFF_TARGET_LINE_ENEMY               = 19,
    EFF_TARGET_OUT_AREA_ENEMY           = 20,//范围之外的敌人：群体技能保鲜衣类用到
    EFF_TARGET_RANDOM_ENEMY             = 21,//几率全屏攻击(影依循环)
    EFF_TARGET_TEAM                     = 22,//组队团队
    EFF_TARGET_MASTER                    = 23,//玩家的主人掩乔用到 
    EFF_TARGET_POS_LINE_ENEMY           = 24,//使用位置到目标的方向(就是落下魔影用到)
    EFF_TARGET_NUM                      = 25,
}
