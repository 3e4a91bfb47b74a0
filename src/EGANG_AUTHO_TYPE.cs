/// <summary>
/// Single-bit gang permissions, one for each power of two up to 0x400, which combine with bitwise
/// OR into rank masks; for example, 0x7 grants base, member management and mail, and 0x7ff grants
/// all eleven.
/// </summary>
public enum EGANG_AUTHO_TYPE
{
    TAT_NONE                = 0,
    TAT_BASE                = 0x1,          // 基本的权限
    TAT_MANAGE_MEM          = 0x2,          // 管理成员
    TAT_SEND_MAIL           = 0x4,          // 发送邮件
    TAT_MODIFY_NOTICE       = 0x8,          // 修改帮派宣言
    TAT_LEVELUP             = 0x10,         // 提升帮派等级
    TAT_DISMISS_OR_DEMISE   = 0x20,         // 解散帮派或传位
    TAT_ACTIVITY            = 0x40,         // 设置帮派活动
    TAT_GANGCOMBET          = 0x80,         // 发起帮战
    TAT_BATTILE_COUNTRY	    = 0x100,		// 发起战国
    TAT_CHANGE_COUNTRY_TITLE    = 0x200,	// 更改战国名号
    TAT_MANAGE_STORAGE       = 0x400,       // 管理仓库
}
