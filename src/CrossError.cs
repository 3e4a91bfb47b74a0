/// <summary>
/// Codes 5900 to 5910. CROSS_ERROR_OK is the only non-error code.
/// </summary>
enum CrossError
{
    CROSS_ERROR_OK = 5900,
    CROSS_ERROR_TEAM_NOT_LEADER,    // 受邀者不是队长
    CROSS_ERROR_NEED_NO_TEAM,       // 需要无队伍
    CROSS_ERROR_QUIT_ADD_MEM,   // 队伍跨服成员退出
    CROSS_ERROR_QUIT_REMOVE_MEM,    // 从队伍踢出跨服成员
    CROSS_ERROR_QUIT_JOIN_TEAM,    // 跨服成员加入队伍
    CROSS_ERROR_QUIT_EXIT_TEAM,    // 跨服成员从队伍退出
    CROSS_ERROR_QUIT_CHANGE_LEADER, // 变更跨服队伍队长
    CROSS_ERROR_QUIT_DISBAND_TEAM,  // 跨服队伍解散解散
    CROSS_ERROR_INVALID_PARAM, // 非法消息
    CROSS_ERROR_KILL_DRAGON_MAX_PLAYER, // 避免出现异常，每次屠龙最多20个人，非法逼入则移除屠龙队伍
}
