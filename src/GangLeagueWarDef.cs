/// <summary>
/// Defines the gang-league war's states, colors and sides, two structs of per-player and per-tower
/// counters, an activity id constant, and the war and treasure-rob error codes. Each trailing Count
/// member equals the number of distinct values before it: 5, 3 and 8. In the side enum,
/// GangLeagueWarSideBegin and GangLeagueWarSideUp are both 0, so a zeroed value reads as
/// GangLeagueWarSideUp, while GangLeagueWarSideNone is 6. The structs hold only uint fields, so
/// their default is all zeros. GangLeagueError runs from 3000 to 3026 and GangRobTreasureError from
/// 5700 to 5705, matching GangLeagueBegin and GangRobTreasureBegin.
/// </summary>
internal enum GangLeague_War_State
{
	GangLeagueWarState_BeforeUpdate = 0,
	GangLeagueWarState_Gather,
	GangLeagueWarState_Battle,
	GangLeagueWarState_Calcalute,
	GangLeagueWarState_End,
	GangLeagueWarState_Count,
};

internal enum GangLeague_War_Color
{
	GangLeagueWarColor_None = 0,
	GangLeagueWarColor_Red,
	GangLeagueWarColor_Blue,
	GangLeagueWarColor_Count,
};

internal enum GangLeague_War_Side
{
	GangLeagueWarSideBegin = 0,
	GangLeagueWarSideUp = GangLeagueWarSideBegin, //上路
	GangLeagueWarSideMiddle, //中路
	GangLeagueWarSideDown, //下路
	GangLeagueWarSideTowerRevival, //塔
	GangLeagueWarSideFlag, //旗子
	GangLeagueWarSideTowerBase, //塔基
	GangLeagueWarSideNone, //无方向选择
	GangLeagueWarSideBuffCreature, //get buff
	GangLeagueWarSideCount,
};

public struct GangLeaguePlayerBattleInfo
{
	public uint killPlayer;
	public uint helpKillPlayer;
    public uint PersonalGoods;
};

public struct GangLeagueTowerData
{
	public uint towerType;
	public uint existTower;
	public uint killPlayer;

	public uint curTowerHp;
	public uint totalTowerHp;

	public uint hasAddBuff;
	public uint hasMinusBuff;
};

internal enum GangLeagueContant
{
	GangLeagueCont_ActivityId = 16,
};

internal enum GangLeagueError
{
	GangLeague_Success = 3000,
	GangLeague_Gang_Not_Exist,
	GangLeague_Gang_Member_Not_Exist,
	GangLeague_Author_Not_Enough,
	GangLeague_Not_SignUp_Time,
	GangLeague_SignUp_Gang_Enough,
	GangLeague_Gang_Level_Not_Enough,
	GangLeague_Gang_Member_Not_Enough,
	GangLeague_Main_Gang_Member_Not_Enough,
	GangLeague_Gang_Has_SignUp,
	GangLeague_Gang_Build_Not_Enough_7,
	GangLeague_Gang_Not_SignUp,
	GangLeague_Gang_War_Not_Start,
	GangLeague_Gang_Goods_Not_Enough,
	GangLeague_Gang_Player_Not_HasGoods,
	GangLeague_Gang_Player_Can_Not_Enter_MainBattle,
	GangLeague_Gang_Battle_Player_Enough,
	GangLeague_Join_GangTime_Not_Enough,
	GangLeague_Please_Select_Tower_First,
	GangLeague_Require_Repair_Tower_Destory,
	GangLeague_Exist_Mine_On_Body,
	GangLeague_Submit_Mine_Goods_Success,
	GangLeague_Require_Repair_Tower_HP_Full,
	GangLeague_Require_Repair_Tower_HP_Success,
	GangLeague_Success_Call_BattleRam,
	GangLeague_Success_SignUp,
	GangLeague_Player_Level_Not_Enough,
};

internal enum GangRobTreasureError
{
	GRT_OK = 5700,
	GRT_NO_ID,
	GRT_NO_GANG,
	GRT_OUT_TIME,
	GRT_HAS_TEAM_ERROR,
	GRT_GANG_RANK_ERROR,
};
