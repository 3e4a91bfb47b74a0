/// <summary>
/// Only the first member is numbered. Each following member is one higher, so
/// LOGIN_ERROR_RES_NOT_MATCH is 121. Inserting or removing a member shifts every later value away
/// from the server's codes, so add new members only at the end.
/// </summary>
public enum LoginError
    {
        /// <summary>
        /// 登录成功
        /// </summary>
        LOGIN_SUCCESS = 100,
        /// <summary>
        /// 版本错误
        /// </summary>
        LOGIN_ERROR_VERSION_NOT_MATCH,
        /// <summary>
        /// 用户名格式错误
        /// </summary>
        LOGIN_ERROR_ACCOUNT_FORMAT_ERR,
        /// <summary>
        /// 账号已被注册
        /// </summary>
        LOGIN_ERROR_ACCOUNT_HAS_EXIST,
        /// <summary>
        /// 帐号不存在
        /// </summary>
        LOGIN_ERROR_ACCOUNT_NOT_EXIST,
        /// <summary>
        /// 密码错误
        /// </summary>
        LOGIN_ERROR_PASSWORD_NOT_MATCH,
        /// <summary>
        /// 密码格式错误
        /// </summary>
        LOGIN_ERROR_PASSWORD_FORMAT_ERR,
        /// <summary>
        /// 帐号已登录
        /// </summary>
        LOGIN_ERROR_ACCOUNT_HAS_ONLINE,
        /// <summary>
        /// 角色已上线
        /// </summary>
        LOGIN_ERROR_CHARACTER_ONLINE,
        /// <summary>
        /// 角色不存在
        /// </summary>
        LOGIN_ERROR_CHARACTER_NOT_EXSIT,
        /// <summary>
        /// 地图服务器已经下线
        /// </summary>
        LOGIN_ERROR_MAP_SERVER_OFFLINE,
        /// <summary>
        /// 相同账号同时登录
        /// </summary>
        LOGIN_ERROR_SAMEACCOUNT_LOGIN_AT_THE_SAME_TIME,
        /// <summary>
        /// 排队中
        /// </summary>
        LOGIN_QUEUE,
        /// <summary>
        /// 没有合服信息
        /// </summary>
        LOGIN_ERROR,
        /// <summary>
        /// 非法账号限制登录等级
        /// </summary>
        LOGIN_ERROR_ACCOUNT_LEVEL_LAWLESS,
        /// <summary>
        /// 免费游戏资格用完
        /// </summary>
        LOGIN_ERROR_ACCOUNT_FREE_MAX_LEVEL_LIMIT,
        /// <summary>
        /// 免费游戏时间用完
        /// </summary>
        LOGIN_ERROR_ACCOUNT_FREE_MAX_TIME_LIMIT,
        /// <summary>
        /// ip受限制
        /// </summary>
        LOGIN_ERROR_INVALID_IP,
        /// <summary>
        /// 必须改名
        /// </summary>
        LOGIN_ERROR_MUST_RENAME,
        /// <summary>
        /// 没在开服时间内就登入
        /// </summary>
        LOGIN_ERROR_NOT_OPENTIME,
        /// <summary>
        /// 达到同时在线最大人数
        /// </summary>
        LOGIN_ERROR_MAX_PLAYER,
        /// <summary>
        /// 资源更新不匹配
        /// </summary>
        LOGIN_ERROR_RES_NOT_MATCH,
    }
