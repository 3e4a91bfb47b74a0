/// <summary>
/// Every code is explicit, 300 to 327. New codes need their own explicit values.
/// </summary>
public enum CharacterError
{
    CharCreateSuccess   = 300,         //创建角色成功
    CharCreateFailed    = 301,         //创角色失败

    CharDeleteSuccess   = 302,         //删除角色成功
    CharNotExist        = 303,         //所选择的角色不存在
    CharNameAlreadyExist= 304,         //你所输入的角色名称已经存在
    CharNameInvalid     = 305,         //角色名称无效
    CharNameTooShort    = 306,         //角色名称太短
    CharNameTooLong     = 307,         //角色名称太长
    CharNameIllegality  = 308,         //角色名称有非法字符
    CharNumFull         = 309,        //人物数量已经满了
    CharMapIDErr        = 310,        //DB上读到的地图ID非法了
    CharMailToSelf      = 311,        //自己不能给自己发邮件
    CharMigrateGuildMaster = 312,     //帮主人，背叛了，不能迁移
    CharMigrateHasMailOrItem = 313,   //未读邮件里有带物品的邮件，不能迁移角色
    CharMigrateRename    = 314,       //该角色被迁移，需要重新修改名字
    CharRenameCanot      = 315,       //暂时不能重命名
    CHAR_MAP_NOT_SAME    = 316,       // 不在同一张地图，无法使用该功能
    CHAR_TELEPORT_ACCEPT = 317,       //接受任务中, 无法使用该功能
    CHAR_TELEPORT_LEVEL_LIMIT = 318,  //等级不足, 无法使用该功能
    CHAR_TELEPORT_ITEM_LIMIT  = 319,  //物品不足, 无法使用该功能
    CHAR_TELEPORT_MAP_LEVEL_LIMIT = 320,  //等级不足, 无法传送至该地图
    CHAR_TELEPORT_INVALID     = 321,  //角色传送地图无效, 无法使用该功能
    CHAR_TELEPORT_VALID       = 322,  //角色传送地图有效
	CHAR_NO_PLAYER       = 323,       // 找不到角色

	CHAR_NO_INWORLD      = 324,       // 不在大世界
	CHAR_HAS_IN_THREAD      = 325,       //天剑已经入场
	CHAR_THREAD_FULL      = 326,       //天剑挑战队列已满
	CHAR_THREAD_EMPTY      = 327,       //天剑没有挑战在队列中
}
