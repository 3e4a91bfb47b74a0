/*
 * Keeps combat and team limits as mutable static ints. Times are in milliseconds, e.g.
 * LEADER_ALLOT_TIME_LIMIT is 60 * 1000 = 60000, one minute.
 */
using UnityEngine;

public class UnitDef
    {
		public static int COMBAT_SHOW_INFO_STR_LENGTH = 64;
		public static int MAX_RANGE_CAST_NUM = 8;					// 技能最大作用单位数量
		public static int MAX_HPINFO_NUM = 64;						// 最大扣血信息数量
		public static int MAX_ENEMY_NUM = 40;						// 物品分配的范围玩家数
		public static int LEADER_ALLOT_TIME_LIMIT = 60 * 1000;		// 队长分配的限制时间
		public static int DIS_CD = 1000;							// 发送组队距离请求时间间隔
		public static int DIS_TIME = 5000;							// 组队员间距离显示时间限制
		public static int NO_LOOT_CAN_DISAPPEAR = 30 * 1000;		// 超过30秒无人拾取物品可消失

        public static int MAX_PLAYER_ATTRIBUTES = 4;               //最大的转职属性数量
    };
