/// <summary>
/// Catalogue of client-side event kinds. No member has an explicit value, so each one's integer is
/// its position in declaration order, counted from 0. Blank lines and comment lines between groups
/// do not affect the count. The underlying type is the default int.
/// </summary>
public enum MPETypes
{
    /// <summary>
    /// SERVER_LIST is 0, which is also default(MPETypes). An uninitialised field or array slot of
    /// this type therefore reads as SERVER_LIST rather than as "no event".
    /// </summary>
    SERVER_LIST,
    SERVER_LIST_UPDATE,
    /// <summary>
    /// The values count up by one, so they are not bit flags. Combining members with | produces
    /// another member: SERVER_LIST_UPDATE (1) | ADD_OBJECT (2) gives 3, which is REMOVE_OBJECT.
    /// </summary>
    ADD_OBJECT,
    REMOVE_OBJECT,
    DEAD_OBJECT,
    LOAD_HERO_QUEST,
    NPC_DIALOG,

    /// <summary>
    /// Worked values: the seven members above take 0 to 6, so UNIT_REVIVE is 7, UNIT_DEAD is 8 and
    /// UNIT_HP_CHANGE is 9.
    /// </summary>
    UNIT_REVIVE,				// 外部调用死亡角色复活
    UNIT_DEAD,					// 外部调用角色死亡
    UNIT_HP_CHANGE,				// 外部调用血量变化，更新血条

    DENGJI_RANKLIST_LOAD_LIST,						// 排行榜--等级榜
    BABEL_RANKLIST_LOAD_LIST,						// 排行榜--爬塔榜
    ZHANLI_RANKLIST_LOAD_LIST,						// 排行榜--战力榜
    CAIFU_RANKLIST_LOAD_LIST,						// 排行榜--财富榜
    FABAO_RANKLIST_LOAD_LIST,						// 排行榜--法宝榜
    JIANGSHAN_ZONGHE_RANKLIST_LOAD_LIST,			// 排行榜--江山榜(综合)
    JIANGSHAN_JIANDUAN_RANKLIST_LOAD_LIST,			// 排行榜--江山榜(尖端)
    JINGJICHANG_RANKLIST_LOAD_LIST,					// 排行榜--竞技场榜
    SHENBING_RANKLIST_LOAD_LIST,					// 排行榜--神兵榜
    MEILI_RANKLIST_LOAD_LIST,						// 排行榜--魅力榜
    /// <summary>
    /// The ranking group starts at DENGJI_RANKLIST_LOAD_LIST = 10 and ends here at
    /// VILLAIN_RANKLIST_LOAD_LIST = 20. MOVE_FINISHED below is therefore 21.
    /// </summary>
    VILLAIN_RANKLIST_LOAD_LIST,						// 排行榜--恶人榜

    MOVE_FINISHED,                  // 移动结束
    QUEST_LOAD,						// 加载任务
    QUEST_ACCEPT,					// 接受任务返回
    QUEST_ADD,						// 添加任务
    QUEST_REMOVE,					// 去除任务
    QUEST_ACCEPTABLE_UPDATE,		// 任务UI更新npc可接任务列表
    QUEST_ADD_OBJECTIVE,			// 得到任务物品
    QUEST_REMOVE_OBJECTIVE,			// 去掉任务物品
    QUEST_UPDATE,					// 任务更新
    QUEST_BECANFINISHED,			// become can finished
    QUEST_COMPLETE,					// 任务成功提交
    QUEST_RANDOM_DAILY,             // 日常随机任务
    QUEST_REFRESH,                  // 刷新日常随机任务
    REALM_REFRESH_ACCEPTED,         // 境界任务 引导接受
    /// <summary>
    /// The quest group runs from QUEST_LOAD = 22 to REALM_REFRESH_FINISEHD = 35, so
    /// ITEMSTORAGE_LOAD is 36. The group comment on each line does not take part in this numbering.
    /// </summary>
    REALM_REFRESH_FINISEHD,         // 境界任务 引导结束

    ITEMSTORAGE_LOAD,				// 加载所有装备
    ITEMSTORAGE_SWAP,				// 交换物品栏道具
    ITEMSTORAGE_PAGENAME,			// 获取登陆游戏时，仓库分类装备的名字
    ITEMSTORAGE_SELL,				// 批量出售返回消息
    ITEM_ADD,                       // 添加物品
    ITEM_REMOVE,                    // 移除物品
    ITEM_CHANGE_COUNT,              // 物品数量变更
    ITEM_SELL,						// 单个出售返回消息
    ITEM_UPDATE,					// 道具更新
    ITEMSTORAGE_UPGRADE,			// 仓库升级
    ITEM_DURABLE,					// 修复装备返回消息
    ITEM_SYNTHESIS_SUCCESS,			// 合成成功
    ITEM_SYNTHESIS_FAIL,			// 合成失败

    TEAM_UPDATE,					// 队伍更新
    TEAM_LIST_UPDATE,				// 队伍侯列表更新
    TEAM_JOIN_REQUEST_UPDATE,		// 我申请组队的结果的更新
    TEAM_LEADER_AUTO_MATCH,			// 队长自动匹配更新
    TEAM_MEMBER_AUTO_MATCH,			// 队员自动匹配更新
    TEAM_SHOW_ALL,					// 显示所有队伍
    TEAM_HAS_TEAM,					// 搜索是否存在队伍
    TEAM_MEMBER_CHANGE,				// 成员变化
    TEAM_INVITATION,                // 组队邀请
    TEAM_TARGET_INFO_UPDATE,		// 附近组队 详细信息更新

    GANG_LIST,						// 帮派侯选人列表
    GANG_MEMBER_UPDATE,             // 帮会成员列表更新
    GANG_MEMBER_UPDATE_ONE,         // 帮会成员列表更新（单个成员）
    GANG_INFO,                      // 帮会个人信息数据
    GANG_INFO_SHOW,					// 查看其他帮派的结果
    GANG_DELETE,					// 帮派解散结果
    GANG_AUTO_REMOVE,				// 移除玩家结果
    GANG_MSG,						// 管理帮派的时候的通知信息
    GANG_MSG_INVITE,
    GANG_UPDATE_SUC,				// 公告修改
    GANG_INFO_CREATE,				// 创建帮派返回帮派自身的数据
    GANG_INFO_UPDATE,               // 帮派状态更新
    GANG_CREATE_SUCCESS,

    GANG_SECRETWAR_UPDATE,
    GANG_MATERIAL_UPDATE,
    GANG_LEVELUP_CONFIG_UPDATE,
    GANG_STORE_ITEM_UPDATE,
    GANG_APPLY_LIST_UPDATE,
    GANG_APPLY_LIST_NUM_UPDATE,
    GANG_HISTORY_UPDATE,
    GANG_DEMISE_UPDATE,
    GANG_MEMBER_BONUS_UPDATE,
    GANG_APPLY_RESP_SUCC,
    GANG_HELP_LIST_UPDATE,
    GANG_HELP_PUR_SUCC,
    GANG_HELP_RECORDS_UPDATE,
    GANG_HELP_LIST_NUM_UPDATE,
    GANG_MEMBER_PRI_ATTR,
    GANG_STORAGE_UPDATE,
    GANG_STORAGE_DIRTY,

    GANG_NEW_MEMBER_UPDATE,
    GANG_STORAGE_ADD_UPDATE,		//成功捐献不存在的item
    EQUIP_MAKE_SUCCESS,
    EQUIP_FIX_SUCCESS,
    EQUIP_QUENCH_SUCCESS,
    EQUIP_STRENGTH,					// 强化玩家装备
    EQUIP_STRENGTH_SUCCESS,			// 强化装备成功

    REFINE_CONFIRM_UPGRADE,
    REFINE_UPGRADE,
    SKILL_UPGRADE,					// 技能升级 -- 属性技能
    SKILL_EXP_UPGRADE,				// 技能升级 -- 经验技能
    SKILL_EQUIPE,					// 技能装备
    EQUIP_INHERITE,					// 装备继承

    SOCIAL_GRID_UPDATE,				// 社会关系 
    SOCIAL_ADD_FRIEND,				// 增加好友
    SOCIAL_REMOVE_FRIEND,			// 删除好友
    SOCIAL_REMOVE_IGNORE,			// 删除黑名单
    SOCIAL_REMOVE_ENEMY,
    SOCIAL_CHARACTER_UPDATE,
    SOCIAL_CHARACTER_INTIMACY_UPDATE,

    MAIL_REQ_LIST,					// 请求返回邮件列表
    /// <summary>
    /// MAIL_RECEIVE, MAIL_RECEIVE_ALL and MAIL_RECEIVE_ATTACH differ in whether the mail is
    /// deleted. Per their descriptions, only MAIL_RECEIVE_ATTACH keeps the mail.
    /// </summary>
    MAIL_RECEIVE,					// 接收并删除一个邮件
    MAIL_RECEIVE_ALL,				// 接收并删除所有邮件
    MAIL_RECEIVE_ATTACH,			// 接收所有附件不删除邮件
    MAIL_RECEIVE_ALL_ITEMS,			// 附件收取成功但是邮件没有删除
    MAIL_RECEIVE_FULL,				// 背包已经满了
    MAIL_CHOOSEITEM,				// 请求选择一个装备
    MAIL_SEND_SUC,					// 发送邮件成功返回值
    MAIL_DEL_SUC,					// 删除邮件成功返回值

    PLAYER_TITLE_SET,
    PLAYER_TITLE_ADD,
    PLAYER_ATTR_UPDATE,				// 玩家属性更新
    PLAYER_PK_VALUE_CHANGE,			// 玩家PK值更新

    BLOOD_EXCHANGE_SUC,
    BLOOD_UPGRADE_SUC,
    BLOOD_Wash_SUC,
    BLOOD_Wash_SAVE_SUC,
    BLOOD_UnLoad_SUC,
    BLOOD_LOAD_UPDATE,
    BLOOD_Equip_SUC,				// 装备

    CHANGE_HEAD_SHOW,				// 设置形象
    AUCTION_GET_ALL,				// 拍卖系统 拍卖行推荐商品　物品列表
    AUCTION_GET_ALL_SILVER_TYPE,	// 拍卖系统　拍卖行推荐商品　银币物品列表
    AUCTION_GET_MINE,
    AUCTION_SELL_MY_ITEM,			// 拍卖系统　摆摊中出售一个物品
    AUCTION_GET_MINE_SILVER_TYPE,
    AUCTION_SELL_MY_SILVER,			// 拍卖系统　摆摊中出售银币
    AUCTION_BUY_SUCC,				// 拍卖系统　购买成功
    AUCTION_SELL_CANCEL,			// 拍卖系统　取消购买
    AUCTION_UPDATE,					// 拍卖系统　物品拍卖状态更新
    AUCTION_UPDATE_ONE,				// 拍卖系统　物品拍卖状态单条更新
    AUCTION_GET_EARN_LIST,			// 拍卖系统　按分类获取最多收入的物品
    AUCTION_WITHDRAW,				// 拍卖系统　取回物品
    AUCTION_RENEW,					// 拍卖系统　续展物品
    AUCTION_GET_BY_ITEM,			// 拍卖系统　按条件查找物品
    AUCTION_GET_BY_GANGID,			// 拍卖系统　按帮派ID查找物品
    AUCTION_GET_BY_MARK,			// 拍卖系统　按印记查找物品
    AUCTION_GET_BY_NAME,			// 拍卖系统　按关键字查找物品
    AUCTION_GET_MARKS,				// 拍卖系统　按用户帮派查找印记列表

    BENEFITGET,
    BENEFIT_AVAILABLE,
    BENEFIT_NOTAVAILABLE,
    BENEFIT_UPDATE_ONE,
    BENEFIT_UPDATE,
    BENEFIT_LEVELAVAILABLE,
    BENEFIT_LEVELNOTAVAILABLE,
    BENEFIT_ONLINEAVAILABLE,
    BENEFIT_ONLINENOTAVAILABLE,
    BENEFIT_SIGNINAVAILABLE,			// 签到已可以领取
    BENEFIT_SEVENDAYS_GET_SUC,			// 七日签到领取成功
    BENEFIT_SEVENDAYS_UPDATE,			// 七日签到更新

    DAILYREWARD_AVAILABLE,
    DAILYREWARD_NOTAVAILABLE,

    POP_HINT_TIME,
    TOWER_TARGET_COUNT,             // 杀敌数量
    DUNGEON_CREATE,
    SHOP_UPDATA,				// 商城更新
    SHOP_REFRESH,				// 商城数据刷新完毕
    EXCHANGE_UPDATE,
    FEEDBACK_SUCC,
    GAME_CONN_SUC,
    GAME_CONN_FAILED,

    SHOW_ACTIVITY_DETAIL_WIN,
    GET_KEYAWORD_SUCC,
    UPDATE_ACTIVITY_FINDRES_LIST,
    GET_ACTIVITY_FINDRES,
    GET_GET_FINDRES_SUCC,

    GET_ACTIVITY_SUCC,
    ACTIVITY_CODE_SUCC,
    GAMEGUIDE_GET_REWARD,
    ACTIVITY_STATE_UPDATA,				// 活动状态更新
    GET_BENEFIT_ACTIVITY_INFO,			// 获取明细活动列表

    ARENA_TIME_UPDATE,
    ARENA_SERVER_STATE,
    ARENA_WAIT_FORM_UPDATE,			// 帮派城战竞技场状态更新列表

    REFRESH_MAP_NAME,

    GET_VIP_INFO,					// 获取VIP数据
    UPDATE_VIP_GIFT,				// 更新VIP礼包
    UPDATE_VIP_SERVICE,				// 更新VIP服务

    GANG_SKILL_UPDATE,
    PVP_ARENA_TYPE,					//当前pk场所类型
    PVP_GANG_SCORE,					//帮会战斗力
    PVP_PLAYER_DEAD_COOL_DOWN,
    PVP_ARENA_GANG_FIGHT_NUM,
    STAIN_UPGRADE,

    START_AUTO_COMBAT,
    END_AUTO_COMBAT, 

    MOUNT_LIST_UPDATE,				// 坐骑列表更新
    MOUNT_ATTRIB_UPDATE,			// 坐骑属性更新
    MOUNT_AYAKASHI_UPDATE,			// 坐骑形象更新
    MOUNT_ILL_UPDATE,				// 坐骑血脉更新
    MOUNT_SKILL_UPDATE,
    MOUNT_LEVELUP_QUERY,

    FASHION_LIST_UPDATE,			// 获取时装列表
    FASHION_EQUIP_UPDATE,			// 装备时装更新
    FASHION_DECO_UPDATE,			// 装饰时装通知
    FASHION_EQUIP,					// 装备时装
    FASHION_PLAYSFX_LOCK_SUC,		// 成功锁定镀膜
    FASHION_PLAYSFX_LEVUP_SUC,		// 成功加强镀膜

    AUTO_COMBAT_STATE_CHANGE,		// 自动战斗状态改变

    INLAY_SUC,						// 宝石可镶嵌ok
    UNINLAY_SUC,					// 卸下宝石成功
    MAKE_JEWEL_SUC,
    GEM_INLAY_SUC,
    GEM_REMOVE_SUC,
    GEM_LEVELUP_SUC,

    PLAYER_APPLY_GANG,
    PLAYER_UPDATE_GANG_NAME,

    BOSS_SHOW_BLOOD,				// 开始显示血量
    BOSS_HIDE_BLOOD,				// 关闭显示血量
    BOSS_BLOOD_CHANGE,				// 血量更新

    BABEL_ITEM_CHANGE,


    SWITCH_THREAD,					//切换频道
    THREAD_LIST_UPDATE,				//上线频道列表 发送chatInfo
    RES_UPDATE,						// 资源更新

    HIT_NUM,

    ACTIVITY_PRIZE_UPDATE_STATE,

    NEW_MSG,
    PLAYER_GET_SID,
    SKILL_MOUNT,

    ADD_NEW_WHISPER,
    NONE_UNREAD_MSG,
    LOGIN_PENDING,
    GAN_GINE_OK,
    // 神秘祭坛
    GACHA_RESULT,
    GACHA_UPDATE,
    GACHA_LOG,
    GACHA_POINT,

    PLAYER_VIP_CARD_TIME_CHANGE,
    PLAYER_EXP_ADDITION,
    SYNTHETIC_SUCC,					// 召唤兽合成成功
	// 充值商店
	PAY_SHOP_UPDATA,
    /// <summary>
    /// PAY_SHOP_WAIT comes immediately after PAY_SHOP_UPDATA, and PAY_SHOP_FINISH follows it. Their
    /// integers are consecutive, so moving one of them would change the values of the other two.
    /// </summary>
    PAY_SHOP_WAIT,
    PAY_SHOP_FINISH,
	// 投资计划
	INVESTMENT_UPDATA,
	// NEW_FRIENDS_UPDATA
	NEW_FRIENDS_UPDATA,


    TALISMAN_WASH_VALUE,			// 属性洗练
    TALISMAN_UPDATA,				// 法宝更新
    TALISMAN_GET_FOSTER,			// 上阵培养灵石
    TALISMAN_WASH_SAVE_SUC,			// 法宝洗练保存
    /// <summary>
    /// Member names are matched exactly, including case. TAlISMAN_UPDATA_QUALITY is a separate
    /// identifier from any TALISMAN_ member and must be written with this spelling wherever it is
    /// used.
    /// </summary>
    TAlISMAN_UPDATA_QUALITY,		// 法宝品阶逆袭
    TALISMAN_GET_PROFILE,			// 法宝图鉴查询

    QUIT_TEAM,						// 离队成功

    GET_MERCHANT_GOODS_LIST,		// 商人信息请求返回

    // 离线托管
    OFFLINE_ONHOOKTIME_UPDATE,
    OFFLINE_ONHOOKTIME_REWARD,

    LIBRARY_UPDATE,					// 书斋更新
    
    TALENTFORM_UPDATA,					// 天赋界面更新
    TALENTFORM_FORGET,					// 天赋遗忘
    TALENTFORM_CHANGE,					// 天赋转换
    TALENTFORM_ACTIVE,					// 天赋激活

    BATTLE_COUNTRY_LIST,			// 战场等级列表
    BATTLE_COUNTRY_INFO,			// 战场详细返回
    BATTLE_COUNTRY_MAINVIEW,		// 战场主面板扩展叠加信息
    BATTLE_COUNTRY_MAINVIEW_BUILD_HP,
    BATTLE_COUNTRY_SUMMON,			// 战场召唤战旗
    FAME_BATTLE_COUNTRY_INFO,		// 名人谱战场详细返回

    BIAOJU_DATA_LIST,				// 镖局列表上线时下发
    BIAOJU_REFRESH,					// 镖局列表定时下发(在申请镖局状态0时有效)
    BIAOJU_BLOOD_CHANGE,			// 镖局血量改变
    UPDATE_BIAOJU_STATUS,			// 改变镖局状态(镖局开始--镖局结束，镖局结束--镖局开始)
    UPDATE_BIAOJU_DURATION,			// 镖局持续时间
    HIDE_BIAOJU_STATUS,				// 隐藏镖局
    BIAOJU_PRIZE_RES,				// 刷入镖局奖励资源
    BATTLE_MASTER,					// 战神
    BIAOJU_LOG,						// 镖局接镖历史记录
    BIAOJU_CREATE_SUCCESS,			// 镖局创建成功下发
    BIAOJU_JIEBIAO_SHOW,			// 当前系统下的镖局列表

    PARTNER_UPGRADE_SUCCESS,		// 伙伴升级成功
    PARTNER_ADVANCE_SUCCESS,		// 伙伴进阶成功
    PARTNER_FIX_SUCCESS,			// 伙伴修理成功
    PARTNER_ACTIVE_NEW_SKILL_SLOT,	// 激活新技能格
    PARTNER_GET_NEW_SKILL,			// 获得新技能
    PARTNER_UPDATE_SKILL,			// 伙伴技能更新
    PARTNER_UPDATE,					// 伙伴更新
	PARTNER_GET_RANDOM_TALENT,		// 消耗现金洗骨随机详情返回
	/// <summary>
	/// The PARTNRT_ members are named as shown. Code that looks a kind up with Enum.Parse or
	/// compares it with ToString must use these exact strings, not the PARTNER_ spelling used
	/// above.
	/// </summary>
	PARTNRT_KEEP_RANDOM_TALENT,		// 洗骨数据保存
	PARTNRT_GIVEUP_RANDOM_TALENT,	// 洗骨数据放弃
	PARTNRT_RESET_NAME,				// 重置伙伴名字

    IDDUSTRY_INFO_UPDATE,			// 昆仑镜信息
    IDDUSTRY_AVAILABLE_GET,			// 昆仑镜可以领取
    IDDUSTRY_NOTAVAILABLE_GET,		// 昆仑镜不可领取

    MINIMAP_DIRTY,

    WUZHUANGYUAN_UPDATE,
    WZY_RANK_UPDATE,
    WZY_RECORD_UPDATE,
    WZY_TIMES_UPDATE,
    WZY_CHESTS_UPDATE,
    WZY_RANK_REWARD_UPDATE,
    WZY_FLOWEROREGG_UPDATE,

    SMJD_INFO_UPDATE,
    SMJD_GET_WIPEOUTREWARD_SUCCESS,

    IRON_TICKET_INFO_UPDATE,

    MAINVIEW_FUNCTIONLOCK,			// 主界面活动按钮数量更改了
    PRACTICE_FUNCTIONLOCK,			// 修心界面活动按钮数量更改了

    MARRY_DIRTY,
    MARRYSKILL_DIRTY,				// 求婚技能

    LOTTERY_RATIO_LIST,				// 获得彩票列表
    LOTTERY_DRAGON_GET_LIST,
    LOTTERY_TIGER_GET_RECORD,
    LOTTERY_TIGER_GET_EXCHANGE_LIST,
    LOTTERY_TIGER_DRAW_RESULT,
    LOTTERY_TIGER_EXCHANGE_RESULT,
    LOTTERY_TORTOISE_GET_RECORD,
    LOTTERY_TORTOISE_GET_EXCHANGE_LIST,
    LOTTERY_TORTOISE_DRAW_RESULT,
    LOTTERY_TORTOISE_EXCHANGE_RESULT,
    LOTTERY_OPEN_COMPOUNDVIEW,

    LUCKY_TURN_INFO_UDPATE,
    LUCKY_TURN_LOG_UDPATE,
    LUCKY_TURN_LOG_GET_RESULT,

    DIVINE_UPDATE,					// 神机盒占卜结果

    SEIZESWAR_UPDATE_POINT,
    SEIZESWAR_CHARINFO_GET,
    SEIZESWAR_WARLIST_UPDATE,
    SEIZESWAR_WAR_START,
    SEIZESWAR_END_TIME_GET,
    SEIZESWAR_BATTLE_TIME_GET,
    SEIZESWAR_FLAG_STATE_CHANGE,
    SEIZESWAR_SCORE_CHANGE,
    SEIZESWAR_KDA_CHANGE,
    SEIZESWAR_RESULT_GET,
    SEIZESWAR_AUTO_FIND_FLAG,

    RECOMMEND_SERVER_LIST,		// 服务器推荐列表下发
    SYSTEM_PLAYER_LOGOUT,		// 维护时下发所有人强制退出游戏
    SYSTEM_NOTICE_LIST,			// 游戏公告列表下发
    SYSTEM_NOTICE_LIST_UPDATE,	// 游戏公告列表更新
    SYSTEM_GOTO_LOGIN,

    VOICE_UPLOAD_FINISH,		// 语音上传完毕
    VOICE_UPLOAD_FINISH_FRIEND,

    SHARE_TO_FRIEND_TIMES,		// 分享到朋友圈次数下发,为了领取奖励



    SEND_FLOWER_OR_EGG_SUCCESSED, // 赠送成功
    SMS_VERIFY_MPETYPE,			// 短信验证

    STEWARD_UPDATE,

    //-----------帮会战！！！！------------------------------------------------
    //---------------------------------------------------------------------------
    GANGLEAGUE_MPE_VIEWINFO,			//城战信息
    /// <summary>
    /// Each GANGLEAGUE_MPE_ member takes the next integer after the previous member. The divider
    /// comments above do not reserve a separate number range for this group.
    /// </summary>
    GANGLEAGUE_MPE_ISSIGNUP,				//是否报名成功
    GANGLEAGUE_MPE_UPDATE_BATTLE_STATE,	//城战状态更新
    GANGLEAGUE_MPE_UPDATE_TOWER_INFO,	//多方炮塔信息更新
    GANGLEAGUE_MPE_UPDATE_PLAYER_INFO,	//战斗中的各自玩家击杀信息
    GANGLEAGUE_MPE_BATTLE_INFO,			//帮战准备页面战报信息
    GANGLEAGUE_MPE_REPAIR_TOWER_INFO,	//维修炮台信息
    GANGLEAGUE_MPE_HISTORY_INFO,			//历史数据
    GANGLEAGUE_MPE_RESULT_INFO,			//结果
    GANGLEAGUE_MPE_GET_LAST_WINNER,		//查看上届获胜者信息
    GANGLEAGUE_MPE_WAR_START,			//开始战斗

    // ----------冒险相关--------------------
    ADVENTURE_MPE_GET_LIST,			//获取冒险列表
    ADVENTURE_MPE_GET_QRYS_INFO,
    ADVENTURE_MPE_GET_PROGRESS,
    ADVENTURE_MPE_GET_SPECIAL_TRIGGER,
    ADVENTURE_MPE_SPECIAL_TRIGGER_ORDER_FAIL,
    ADVENTURE_MPE_SPECIAL_TRIGGER_ORDER_SUCCESS,

    // ----------模块信息-------------------
    MODULE_MPE_HORCRUXES_GET_INFO,		// horcruxes界面所有物品信息
    MODULE_MPE_HORCRUXES_UPGRADE,		// horcruxes升级

    MODULE_MPE_MONSTERMANUAL_GET_INFO,			//图鉴信息
    MODULE_MPE_MONSTERCARDUPDATE,		//怪物卡片更新
    MODULE_MPE_MONSTERMANUAL_EQUIP,			//图鉴装备
    MODULE_MPE_MONSTERMANUAL_LEVELUP,		//图鉴升级

    MODULE_MPE_PRESTIGE_GET_INFO,		//声望系统信息
    MODULE_MPE_PRESTIGE_UPGRADE,		//声望系统升级

    MODULE_MPE_ALCHEMY_GET_INFO,		//时光转换系统信息
    MODULE_MPE_ALCHEMY_LEVEL_UP,		//时光转换升级
    MODULE_MPE_ALCHEMY_SKILL_LEVEL_UP,	//时光转换技能升级

    MODULE_MPE_ROYALROAD_UPDATE,		//王者之路更新

    MODULE_MPE_GANGBATTLE_GROUPINFO,		//帮派乱斗分组信息
    MODULE_MPE_GANGBATTLE_BATTLEINFO,		//帮派乱斗战斗信息
    MODULE_MPE_GANGBATTLE_UPDATEPLAYERCOUNT,//帮派乱斗人物数量信息推送
    MODULE_MPE_GANGBATTLE_KILLUPDATE,		//帮派乱斗kill信息推送
    MODULE_MPE_GANGBATTLE_UPDATESTATE,		//帮派乱斗场景信息
    MODULE_MPE_GANGBATTLE_WININFO,			//帮战胜利动画

    TEAM_CHALLENGE_STATUS_CHANGE,			// 组队挑战状态改变
    TEAM_CHALLENGE_CANCEL,			// 取消组队挑战邀请通知
    TEAM_WANT_BE_IN_TEAM_STATUS_CHANGE,		// 申请组队状态改变

    WANDER_DATE_UPDATE,						// 打宝图数据传回

    MODULE_MPE_HEROIC_BATTLE_INFO,			// 英雄战血量信息
    MODULE_MPE_HEROIC_DEATHFIGHT_INFO,		// 英雄战决斗台信息
    MODULE_MPE_HEROIC_MAINLETF_UPDATE,		// 英雄战主界面状态更新
    MODULE_MPE_HEROIC_VIEW_RANK_UPDATE,		// 英雄战排名信息

    TREASUREHUNT_UPDATE,					// 寻宝面板更新

    RIDE_MOUNT_UPDATE,						// 刷新愤怒值显示
    SOLO_START,								// 地宫开始
    SOLO_END,								// 地宫结束


    PLAYER_SETTING_DEATH_MARK,
    PLAYER_SETTING_ADVENTURE_RED,
    PLAYER_SETTING_BOSS_FOLLOW,

    OPERATION_UPDATE,						// 冲服数据更新
    OPERATION_UITYPE_UPDATE,
    OPERATION_UPDATE_SHORT,
    OPERATION_GET_RESULT,
    OPERATION_UPDATE_DISCOUNTSHOP_COUNT,	// 有界面打开的时候数量 更新显示
    OPERATION_UPDATE_DISCOUNTSHOP_INFO,
    OPERATION_UPDATE_EXPRAIN_COUNT,			//更新神羽游翎数据
    OPERATION_UPDATE_EXPRAIN_INFO,
    OPERATION_UPDATE_RESULT_INFO,			//返回神羽游翎领取结果
    OPERATION_GET_REWARD_SUCCEED,			//领取物品成功 已领取
    OPERATION_TURN_ROLL_RESULT,				//抽奖结果

    PICKUP_LUCKYBAG_FAILED,

    LITTLE_GAME_GUESS_RESULT,
    LITTLE_GAME_GUESS_INIT,
    CHAR_INFO_BRIEF_UPDATE,					//角色面板简略信息更新
    PRACTICE_INFO_UPDATE,					//修心内容更新
    PRACTICE_GET_PRIZE,						//获得修心奖励
    PRACTICE_GET_ALL_PRIZE,

    PICKUP_XUEMO_BOX,						// 开启血魔通缉盒子
    FIGHTING_GUIDE_GET,						// 请求战力指引数据
    SET_XUEMO_ROB_MODE,						// 设置血魔PK模式
    SET_XUEMO_KILL_NUM,						// 设置血魔击杀人数

    GET_CHAR_DETAIL_INFO,					//角色详细资料
    WILD_BOSS_STATUS,

    CAREERS_CHANGE_UPDATE,
    CAREERS_CHANGE_SUCC,
    PRACTICE_COMPELETE,
    GET_PAY_BOUNS,							// 7日充值福利

    MAIN_VIEW_LOAD_ENTER,

    COLLECTION_DATA_MSG,					//集字月下载好的信息

    TEAM_CHANGE_LEADER,						// 转让队长

    ITEMSTORAGE_RESOLVE,					// 批量分解
    TALISMAN_WASH_SUCCESS,					// 洗练操作成功
    TALISMAN_REMAKE_SUCCESS,				// 改造操作成功
    TALISMAN_MAKE_SUCCESS,					// 千锤百炼成功
    TALISMAN_REWASH,						// 装备洗练
    TALISMAN_RECAST,						// 装备改造

    ELF_DATA_UPDATA,						// 精灵数据刷新
    ELF_ACTIVA_SUCCESS,						// 激活精灵成功
    ELF_EQUIP_SUCCESS,						// 精灵装备成功
    ELF_LEVELUP_SUCCESS,					// 精灵升级成功
    ELF_ONECLICKLEVELUP_SUCCESS,			// 精灵一键升级成功
    ELF_ADVANCE_SUCCESS,					// 精灵进阶成功
    ELF_UPDATE_PHASE,
    ELF_FETTER_UPDATA,						// 精灵羁绊更新

    RECOMMEND_FRIEND,						// 推荐好友

    EQUIP_STRENGTH_SHIFT_SUCCESS,			//装备强化继承

    EQUIP_OPEN_HOLE_SUCCESS,				//开孔成功

    WORLD_QUESTION_LIST_UPDATE,				// 天下会列表更新
    WORLD_QUESTION_RIGHT,					// 天下会暴击组更新
    RANK_MODEL_UPDATE,						// 排名 model 数据更新 显示
    RANK_COMPARE_UPDATE,					// 排名 属性比较 数据更新 显示

    SPIRIT_UPGRADE_SUCCESS,					// 灵力升级成功
    PLAYER_SHIMENJIDI_UNLOCK_MOVE,

    UPDATE_YECHA_START,						// 观星开始
    UPDATE_YECHA_DEAD_TIME,					// 观星死亡复活时间
    UPDATE_YECHA_RANK,						// 观星面板排名信息
    FISHING_FORM_UPDATE,					// 钓鱼界面刷新数据
    KEY_REWARD_EVENT,
    TOWER_LEVEL_UPDATE,						// 封神台楼层数据

    DOWNLOAD_BY_HTTP_FINISH,				// 大厅接收

    THREAD_LINE_UPDATE,						// 区域

    PARTNER_VISIBLE_CHECK,					// 伙伴可见性更新

    ANGEL_ACTIVATE_WIN,						// 天使之翼新手引导开始弹窗
    ANGEL_LEVELUP_WIN,						// 天使之翼英雄引导开始弹窗
    ANGEL_SWORD_ACTIVATE_WIN,				// 天使之翼神剑激活
    ANGEL_SWORD_LEVELUP_WIN,				// 天使之翼神剑升级
    ANGEL_SWITCH_ON,						// 开启天使
    ANGEL_SWORD_MARK_LEVELUP_WIN,			// 神剑标记升星
    ANGEL_PLAY_OUT,							// 释放光剑
    ANGEL_INFO_UPDATE,						// 其它：更新
    WING_ALLDATA,							// 翅膀数据
    WING_USEITEM,							// 使用翅膀材料并且合成
    WING_COMPOUND,							// 翅膀合成成功
    WING_LOAD,								// 翅膀培育成功
    WING_COMPOUND_DEFEAT,					// 放弃
    WING_ILL_UPDATE,						// 血脉成功
    WING_COMPOUND_REST,						// 充能

    DEFEND_INFO,							//英雄守卫战士兵、蛋数据
    DEFEND_RESULT,							//英雄守卫战结算
    DEFEND_MAINVIEWINFO,					//英雄守卫战主界面曝气动画

    EXP_INFO,								//万神试炼怪顺序初始化
    EXP_RESULT,							//万神试炼结算显示
    EXP_MAINVIEWINFO,						//万神试炼主界面曝气动画

    ENDLESS_MAINVIEWINFO,					//无尽深渊主界面曝气动画

    FORTRESS_MAINVIEWINFO,					//血魔据点主界面曝气动画
    FORTRESS_RESULT,						//血魔据点结算
    FORTRESS_REINFORCE,
    FORTRESS_COUNTTIME,
    FORTRESS_LASTCOUNTTIME,

    EQUIP_COMMON_UPDATE,					// 装备详细信息更新
    EQUIP_STRENGTHEN_SUCC,					// 装备增强成功
    EQUIP_STRENGTHEN_FAIL,					// 装备增强失败
    EQUIP_ADDTION_SUCC,						// 装备增益操作首领
    EQUIP_ADDTION_FAIL,
    EQUIP_SYNTHESIS_SUCCESS,				// 装备宝石合成成功
    EQUIP_SYNTHESIS_FAIL,					// 装备宝石合成失败
    EQUIP_BAPTIZE_UPDATE,					// 装备洗练属性更新
    EQUIP_BAPTIZE_OPEN_SUCC,				// 装备开启洗练成功
    EQUIP_REFINE_KEEP,						// 炼丹洗练保存
    EQUIP_SUIT_UPDATE,						// 套装属性更新

    PRESTIGE_UPDATA,						// 声望界面操作

    RUNE_UNLOCK,
    RUNE_ACTIVE,
    RUNE_LEVELUP,							//帮派技能

    /// <summary>
    /// SOlO_TOWER_INFO differs in case from the SOLO_ prefix used by SOLO_START and SOLO_END. A
    /// search or string comparison that respects case will not find it under SOLO_.
    /// </summary>
    SOlO_TOWER_INFO,
    TOWER_INFO,
    TOWER_RESULT,

    CMAN_DATA_UPDATE,						// 科举答题系统自己的数据刷新或者活动开启关闭数据刷新
    CMAN_GET_AWARD_SUC,
    CMAN_MAIN_POINT_UPDATE,

    ANGEL_COPY_INFO,

    GANG_STORAGE_DONATE_WIN,				// 帮派仓库转换界面
    BOSS_TREASURE_DEAD_LIST,				// 参与伤害玩家的名单
    BOSS_TREASURE_HISTORY,					// boss 历史
    BOSS_HURT_RANK,							// boss 伤害排行
    ENTER_BOSS_AREA,						// 进入和退出黑龙区域的通知 弹出提示退出
    KILL_DRAGON_LOG,						// 击杀亚古兽记录
    KILL_DRAGON_NONE_LOG,
    KILL_DRAGON_FINISH,						// 击杀亚古兽正式结束
    DARK_RUIN_CRAZY,
    DARK_RUIN_CRAZY_KICK,

    BONUS_PLAYER,

    GANG_DONATE_LOG,						// 帮派捐献记录
    GANG_DINE_UPDATE,						// 帮派宴会信息，开启时间，位置信息

    UPDATE_ENTER_MAP_TIMES,					// 可进入次数
    UPDATE_ENDLESSABYSS_WAVE_INFO,			// 无尽深渊的候补信息

    EXCHANGE_CRYSAL_OK,						// 兑换装备结晶
    EXCHANGE_EQUIP_EXP_OK,					// 兑换装备经验石

    UPDATE_AURA_BUFF,

    RED_PACKET_UPDATE,
    SEND_RED_PACKET_WIN,
    GET_RED_PACKET_WIN,

    UPDATE_REC_FRIEND,
    UPDATE_FRIEND_SEARCH,

    GET_MULTI_TOWER_INFO,
    MULTI_TOWER_RESULT,
    MULTI_TOWER_INFO,

    MEDICINE_MAN_LURK_COUNT_DOWN,

    MEDICINE_MAN_WILD_COUNT_DOWN,

    MEDICINE_MAN_INTEGRAL_UPDATE,

    MEDICINE_MAN_SHOW_SPELL,

    MEDICINE_MAN_NEW_START,			// 游戏正式开始了
    MEDICINE_MAN_DIE,				// 你死了
    MEDICINE_MAN_CLASS_CHANGE,		// 门派改变了通知用于刷新UI
    MEDICINE_MAN_BEGIN_HINT,		// 开始提示动画
    MEDICINE_MAN_FIGHT_HINT,
    MEDICINE_MAN_CHANGE,			// 技能更换

    MEDICINE_MAN_CAN_ENTER,

    FACTION_SNATCH_MAIN_INFO,
    FACTION_SNATCH_MY_GANG_PLAYER_COUNT,
    FACTION_SNATCH_BOX_COUNT,			// 夺宝宝箱开启数量

    FACTION_EMOLUMENT_GET,

    UPDATE_TREASURE,

    UPDATE_WORLD_EXPADD,

    UPDATE_COPY_GO_COUNT,

    RED_DOT_UPDATE,						// 小红点刷新

    OPEN_MARRY_VIEW,
    UPDATE_GUEST_DATA,					// 宾客数据
    UPDATE_MARRIAGE_MSG,				// 结婚留言

    TEAM_CROSS_REQUEST_BROCAST,			// 跨服组队, 队长发起匹配
    WEDDING_PREPARE,					// 婚礼准备
    TEAM_CROSS_MATCH_SUCCEED,			// 匹配成功倒计时下发
    /// <summary>
    /// TEAM_CROSS_QUIT_MATCH_SUCCEED carries the same description as TEAM_CROSS_MATCH_SUCCEED but
    /// is a separate value, one higher. Handlers for one of these kinds do not receive the other.
    /// </summary>
    TEAM_CROSS_QUIT_MATCH_SUCCEED,		// 匹配成功倒计时下发
    TEAM_CROSS_STATE,					// 匹配状态更新

    QUICK_BUY_ORDER_UPDATE,				// 商城订单更新
    HEROFEAST_HINT_TIME,				// 豪侠宴倒计时

    CHANGE_NAME_SUC,

    ACTIVITY_GET_FIND_RES,

    ANGEL_UPDATE,						// 天使之翼数据更新

    PURCHASE_RESPONSE,

    FACTION_SKILL_LEVEL_UP_SUCC,
    PROMPT_ACTIVITY_PREVIEW_UPDATE,		//活动开启前预告
    PROMPT_ACTIVITY_IN_TIME_UPDATE,		//活动开启时间更新
    BCH_PREPARE,					// 谷底之战 活动开启前30秒通知，角色不能移动和使用技能 保留
    BCH_OPEN,						// 谷底之战 活动正式开始通知 复活倒计时 保留
    GET_ONHOOK_TIME_SUCC,
    PLAYER_IN_Pk_COMBAT,				// 玩家是否在战斗状态

    EVENT_OPEN_SERVICE_UPDATE,			// 开服活动
    EVENT_OPEN_SERVICE_GROWTH_STATUS_INFO,
    EVENT_OPEN_SERVICE_TODAY_STATUS_INFO,
    EVENT_OPEN_SERVICE_PLAYMETHOD_STATUS_INFO,
    EVENT_OPEN_SERVICE_SUPERBUY_STATUS_INFO,
    EVENT_OPEN_SERVICE_EXCHANGE_ITEM,
    EVENT_OPEN_SERVICE_END_TIME,

    CHARACTER_UI_MODEL_DATA_UPDATE,		// 角色模型 伙伴 随身宝宝数据更新

    FAME_HERO_FEAST_RANK_UPDATE,		// 豪侠宴排行榜
    FAME_FACTION_LEAGUE_UPDATE,			// 门派联赛
    INSTANCE_SHUTDOWN_TIME_UPDATE,		// 副本关闭倒计时

    CHARACTER_LIST_UPDATE,

    UPDATE_MARRIAGE_TIMES,

    SERVER_NAME_UPDATE,
    CROSS_SERVER_NAME_UPDATE,
    UPDATE_MARRIAGE_GUEST_SELF,			// 宾客聊天信息

    TOURNAMENT_APPLY_INFO,				// 天下第一武道会初始界面
    TOURNAMENT_POINT_INFO,				// 武林盟主信息
    TOURNAMENT_MATCH_INFO,				// 第一武道会赛况
    TOURNAMENT_GUESS_STATE,					
    TOURNAMENT_POINT_RT,		
    TOURNAMENT_HISTORY,
    TOURNAMENT_MY_STATE,
    TOURNAMENT_APPLY_SUC,
    TOURNAMENT_CHEER_STATE,				// 选手状态信息  淘汰 晋升 轮空       

    CLOSELITTLEDEVIL,					// 锁妖塔倒计时信息通知

    PLAYER_NAME_UPDATE,

    SHOP_LIMIT_TIME_UPDATE,				// 商城 限时购
    /// <summary>
    /// SHOP_LIMIT_TIME_REMOVE and BENEFIT_SUBSCRIBE_UPDATE share their description with
    /// SHOP_LIMIT_TIME_UPDATE, yet all three are distinct integers and are raised and handled as
    /// separate kinds.
    /// </summary>
    SHOP_LIMIT_TIME_REMOVE,				// 商城 限时购
    BENEFIT_SUBSCRIBE_UPDATE,			// 商城 限时购

    INLAY_INSCRIPTION_UPDATE, 			// 镶嵌铭文成功
    DECOMPOSE_INSCRIPTION_UPDATE, 		// 分解铭文成功
    AUTO_DECOMPOSE_INSCRIPTION_UPDATE,	// 自动分解铭文成功
    INSCRIPTION_LOTTRY_UPDATE,

    FACEBOOK_INFO_UPDATE,
    FACEBOOK_FAN_COUNT_UPDATE,

    /// <summary>
    /// This is the last member. Adding new members after it leaves every earlier integer unchanged.
    /// Inserting, removing or reordering a member anywhere above shifts every later value by one,
    /// so any stored or transmitted integer would then map to a different kind.
    /// </summary>
    EVENT_CHECK_MARRY_RING_RED_DOT,
};
