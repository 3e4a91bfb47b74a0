/*
 * Gives each UI form a fixed integer identifier, in numeric bands bounded by paired begin and end
 * members: ordinary forms 0 to 277, constant forms 501 to 514 between 500 and 515, popups from 600
 * to 773 with a need-close range 601 to 670 ending at 671, and loading forms 801 to 814 between
 * 800 and 815, then forms 816 to 868 outside any pair. Most members take the previous value plus
 * one, so inserting a line shifts every later implicit value up to the next explicit assignment
 * and can move a form into a different band.
 */
namespace ZalleVik
{
    //UI类型,usingForm存储索引
    public enum FormType
    {
        /// <summary>
        /// Zero is the default of an unassigned FormType field, so such a field reads as no form.
        /// Every member from here down to EQUIP_MAKE counts up by one with no explicit value, so
        /// LOGIN is 1, HEAD is 5 and EQUIP_MAKE is 130.
        /// </summary>
        FORM_TYPE_NONE = 0,         // 无

        FORM_TYPE_LOGIN,            // 登陆界面
        FORM_TYPE_SELECTSEVER,      // 选择服务器
        FORM_TYPE_CREATECHARATER,   // 创建人物界面
        FORM_TYPE_SELECTCHARACTER,  // 选择人物界面

        FORM_TYPE_HEAD,             // 头像界面
        FORM_TYPE_CHAT,             // 聊天界面
        FORM_TYPE_DUNGEONVIEW,      // 副本界面
        FORM_TYPE_DUNGEONREMARK,    // 副本评分界面

        FORM_TYPE_CREATEGAN,        // 帮会相关界面
        FORM_TYPE_GANG_LIST,        // 帮会相关界面
        FORM_TYPE_GANG,        // 帮会相关界面
        FORM_TYPE_GANG_MEMEBER,        // 帮会相关界面
        FORM_TYPE_GANG_INFO,        // 帮会相关界面

        FORM_TYPE_PLAYERDAILOG,     // 玩家交互对话框
        FORM_TYPE_SHOP,             // 商店界面
        FORM_TYPE_SKILL,            // 技能界面
        FORM_TYPE_TEAMINFO,            // 小队信息界面
        FORM_TYPE_FRIEND,           // 朋友界面
        FORM_TYPE_CHARACTER_CULTIVATE,     // 人物培养界面
        FORM_TYPE_EQUIP_ITEM_STREGNTH,        // 人物培养界面
        FORM_TYPE_EQUIP_ITEM_WASH,        // 人物培养界面
        FORM_TYPE_EQUIP_ITEM_STAR,
        FORM_TYPE_EQUIP_ITEM_SOUL,     //装备灵魂界面
        FORM_TYPE_EQUIP_ITEM_SOUL_UNLOCK,     //装备灵魂解锁界面
        FORM_TYPE_EQUIP_ITEM_GEM,        // 人物培养界面
        FORM_TYPE_ITEMEQUIPMENT,    // 用品装备界面
        FORM_TYPE_QUESTLOG,         // 任务列表
        FORM_TYPE_RANK,              // 排行榜
        FORM_TYPE_WORLDMAP,         // 世界大地图
        FORM_TYPE_AMBITUS,
        FORM_TYPE_WAITINGBOX,
        FORM_TYPE_MAIL,
        FORM_TYPE_GAMEMODEL,
        FORM_TYPE_BLOODEXCHANGE,
        FORM_TYPE_BLOOD,
        FORM_TYPE_EQUIPMENTINHERITE_INHERITE,
        FORM_TYPE_PLAYER,
        FORM_TYPE_ATTRIBUTE,
        FORM_TYPE_CONFIG,
        FORM_TYPE_TITLE,

        FORM_TYPE_AUCTION,                  //拍卖行界面
        FORM_TYPE_AUCTIONSALE,              //拍卖行寄售界面
        FORM_TYPE_BENEFIT,                  //福利中心界面
        FORM_TYPE_FIRSTRECHARGE, //首次充值界面
        FORM_TYPE_RECHARGE, //充值界面
        
        FORM_TYPE_TALISMAN, //法宝界面
        FORM_TYPE_TALISMANLIST,

        FORM_TYPE_SOCIAL,
        FORM_TYPE_BAG,
        FORM_TYPE_CUTSCENE, //剧情关卡剧情播放界面
        FORM_TYPE_SKILLBLOOD, //技能刻印界面  
        FORM_TYPE_GOLD_EXCHANGE, //充值换钻界面
        FORM_TYPE_BUY, 

        FORM_TYPE_USE, //购买为使用新界面

        FORM_TYPE_ACTIVECODE,       //兑换码界面

        /// <summary>
        /// Blank lines and grouping comments do not affect numbering: GAMETIP follows ACTIVECODE at
        /// 55 and is 56, and BABEL is 57.
        /// </summary>
        FORM_TYPE_GAMETIP,//游戏提示界面
        FORM_TYPE_BABEL,  // 惩恶界面
        FORM_TYPE_BABELRESULT, // 惩恶结果界面
        FORM_TYPE_FEEDBACK, //反馈界面
        FORM_TYPE_ACTIVITY, //活动界面
        FORM_TYPE_PVPVIEW,  // PVP界面
        FORM_TYPE_PVPGANG,   // 帮派战积分界面
        FORM_TYPE_PVPARENA,  // 竞技场界面
        FORM_TYPE_ARENA_WAITFORM, //竞技场等待界面
        FORM_TYPE_ARENA_RESULT, // 竞技场结果界面

        FORM_TYPE_VIP, // VIP界面
        FORM_TYPE_GAMEGUIDE,  //新手引导界面
        FORM_TYPE_GANGUPDATE,   // 帮派升级界面
        FORM_TYPE_GANGSHOP,   // 帮派商店
        
        FORM_TYPE_SYSTEM,  // 系统界面
        FORM_TYPE_GANGTRAINING, // 帮派训练营

        FORM_TYPE_GANGSKILL,  // 帮派技能界面
        FORM_TYPE_GANGDINE,  // 帮派招宴界面
        FORM_TYPE_GAMEGUIDEITEMBOX, // 新手指引物品箱子
        FORM_TYPE_TARGETPLAYER,  // 对方用品查看界面
        FORM_TYPE_STAIN, // 染色界面（染纺）
        FORM_TYPE_SEND_FLOWERS, //送花界面

        FORM_TYPE_ENTER_INTIMACY_COPY, // 进入亲密副本界面

        FORM_TYPE_TALSIMAN_FEED,  // 法宝喂养界面
        FORM_TYPE_TALISMAN_FEED_SELECT, // 法宝喂养选择界面

        FORM_TYPE_TALISMAN_HAND_BOOK, // 法宝图鉴


        FORM_TYPE_TEAM_AMBIENT, //小队指定地图界面

        FORM_TYPE_AMBITUS_PLAYER, //组队士气玩家
        FORM_TYPE_AMBITUS_NPC,    //组对士气NPC

        FORM_TYPE_TALISMAN_MOUNT,  // 法宝推演界面
        FORM_TYPE_MOUNT,  // 坐骑界面

        FORM_TYPE_NPCBUBBLINGBOX, // NPC气泡管理界面
        FORM_TYPE_INTIMACY_STATISTICS, // 亲密度统计界面
        FORM_TYPE_SEND_ACTIVE_CODE, //发送兑换码界面
        FORM_TYPE_VITALITY,         // 活力界面

        FORM_TYPE_BABEL_RANKING, // 惩恶排名界面
        FORM_TYPE_BABEL_RESULT_PROMPT, // 惩恶提示界面

        FORM_TYPE_TASK_DIALOG,       // 任务对话界面
        FORM_TYPE_TASK_DIALOG2,       // 任务对话界面2
        FORM_TYPE_TASK_DIALOG3,       // 任务对话界面3

        FORM_TYPE_NEW_EQUIPE, // 系统获取到一件装备界面
        FORM_TYPE_BUTTON_HINT_ANIM, // 按钮闪烁界面

        FORM_TYPE_LEVEL_RES_UPDATE, // 分章节分地图更新界面
        FORM_TYPE_RES_UPDATE,  // 资源更新界面

        // 以下为常驻类FORM
        FORM_TYPE_SPLASH, //闪屏界面
        /// <summary>
        /// SPLASH is 100 and CG is 101. These sit under the resident-form comment, but no marker
        /// member bounds them, so a numeric check cannot tell them apart from the forms before 100.
        /// </summary>
        FORM_TYPE_CG, //CG界面
        FORM_TYPE_FLOWERS, //收花界面

        FORM_TYPE_EXIT, //退出界面
        FORM_TYPE_FIGHT_VALUE, //战力界面

        FORM_TYPE_ATTR_CHANGE, //属性变化界面
        FORM_TYPE_PRESS_WAVE,  /// 按压波
        FORM_TYPE_LOGIN_PENDING, /// 登陆进入等待界面

        FORM_TYPE_WEAPONSOFMESSIVEDESTRUCTION,  //帮战气泡管理界面

        FORM_TYPE_GANG_STATISTICS, // 个人帮派贡献统计界面

        FORM_TYPE_KILL_HINT,  // 击杀提示界面

        FORM_TYPE_BOSS_COME, // Boss出现界面

        FORM_TYPE_GAMEDAILYFORM, ///////////空界面，用于在刷活动时，2D从该界面激活， 用于方短处理渠道特殊激活活动的情况。非UGUI或NGUI界面的时候需要
                                 /////////这个

FORM_TYPE_INSTANCEMAP,///////////空界面，用于在刷活动时，2D从该界面激活， 用于方短处理渠道特殊激活活动的情况。非UGUI或NGUI界面的时候需要
                        /////////这个

FORM_TYPE_REALMCOMPLETEFORM,///////////任务秘境通关界面

FORM_TYPE_PAY_SHOP,

FORM_TYPE_FIRSTCHARGEFORM, 

FORM_TYPE_INVESTMENTFORM, 

FORM_TYPE_NEW_FRIEND, // 新好友界面

FORM_TYPE_TALISMAN_REALM,  //法宝秘境

FORM_TYPE_LIBRARY, //图书馆界面

FORM_TYPE_RANDOM_MERCHANT, //神秘商人界面

FORM_TYPE_CAST_SHOW_FORM, // 施法技能进度界面

FORM_TYPE_GANGINSTANCE, //帮派副本

FORM_TYPE_COUNTRY_FIGHT, // 国家战斗信息界面
FORM_TYPE_COUNTRY_STATUE, // 国家雕像界面

FORM_TYPE_TALISMAN_SKILL,  // 法宝技能界面

    /// <summary>
    /// The change in indentation does not restart the count: COUNTRY_WORSHIP is 127 and
    /// SYSTEM_EQUIPE is 128.
    /// </summary>
    FORM_TYPE_COUNTRY_WORSHIP,//国家膜拜展示界面
    FORM_TYPE_SYSTEM_EQUIPE,//系统装备提示界面

    FORM_TYPE_NPC_CHAT_FROM, //NPC对话界面


    FORM_TYPE_EQUIP_MAKE,  //装备制作面板

      /// <summary>
      /// By counting, SDMB_SYSTEM_GUID_VIEW is 131 and SDMB_CHAR_ATTR_VIEW is 133. The explicit 135
      /// below skips 134, so casting 134 to FormType gives a value with no name.
      /// </summary>
      FORM_TYPE_SDMB_SYSTEM_GUID_VIEW,              //主界面
      FORM_TYPE_SDMB_CHARACTER_VIEW,                //属性面板
      FORM_TYPE_SDMB_CHAR_ATTR_VIEW,                //角色属性面板
      /// <summary>
      /// The explicit 135 restarts the count from here: SDMB_CHAR_MARRY_VIEW is 136, SDMB_TRADE is
      /// 158 and SDMB_FACTION_VIEW is 159.
      /// </summary>
      FORM_TYPE_SDMB_CHAR_TITLE_VIEW = 135,         //角色称号界面
      FORM_TYPE_SDMB_CHAR_MARRY_VIEW,               //角色成就界面
      FORM_TYPE_SDMB_SKILL_VIEW,                    //门派技能界面
      FORM_TYPE_SDMB_SCHOOL_SKILL_VIEW,             //门派技能详情面板
      FORM_TYPE_SDMB_JANGHU_SKILL_VIEW,             //江湖技能详情面板
      FORM_TYPE_SDMB_EXPERT_SKILL_VIEW,             //绝学技能详情面板
      FORM_TYPE_SDMB_GANG_SKILL_VIEW,               //帮派技能详情面板
      FORM_TYPE_SDMB_MARRY_SKILL_VIEW,              //婚姻技能详情面板
      FORM_TYPE_SDMB_MAKE_MEDICINE_TABLEFORM,       //制药界面
      FORM_TYPE_SDMB_MAKE_MEDICINE_SUBVIEW,         //制药详情界面
      FORM_TYPE_SDMB_ENHANCE_FORM,                  //强化界面
      FORM_TYPE_SDMB_BAG_FORM,                      //背包界面
      FORM_TYPE_SDMB_PARTNER_VIEW,                  //伙伴界面
      FORM_TYPE_SDMB_PARTNER_INFO,                  //伙伴详情界面
      FORM_TYPE_SDMB_PARTNER_GUARD,                 //伙伴守护界面
      FORM_TYPE_SDMB_PARTNER_UPGRADE,               //伙伴升级界面
      FORM_TYPE_SDMB_PARTNER_ADVANCE,               //伙伴培养界面
      FORM_TYPE_SDMB_PARTNER_TALENT,                //伙伴天赋界面
      FORM_TYPE_SDMB_MOUNT,                         //坐骑界面
      FORM_TYPE_SDMB_GEMINLAY,                      //镶嵌界面
      FORM_TYPE_SDMB_TASKVIEW,                      //任务界面
      FORM_TYPE_SDMB_BENIFITVIEW,                   //福利界面
      FORM_TYPE_SDMB_STORE,                         //商城界面
      FORM_TYPE_SDMB_TRADE,                         //交易界面

FORM_TYPE_SDMB_FACTION_VIEW,                  //帮会主界面
FORM_TYPE_SDMB_FACTION_INFO,                  //帮会详情界面
FORM_TYPE_SDMB_FACTION_FACLIST,               //帮会列表界面
FORM_TYPE_SDMB_FACTION_SELFFAC_INFO,          //个人帮会信息界面
FORM_TYPE_SDMB_FACTION_CREATE_FAC,            //创建帮会界面
FORM_TYPE_SDMB_FACTION_MEMBER,                //帮会成员界面
FORM_TYPE_SDMB_FACTION_WELFARE,               //帮会福利界面
FORM_TYPE_SDMB_FACTION_ACTIVE,                //帮会活动界面
FORM_TYPE_SDMB_FACTION_UPGRADE,               //帮会升级界面
FORM_TYPE_SDMB_FACTION_APPROVE,               //帮会审批界面
FORM_TYPE_SDMB_FACTION_HISTORY,               //帮会历史界面
FORM_TYPE_SDMB_FACTION_STORE,                 //帮会商店界面
FORM_TYPE_SDMB_FACTION_HELP,                  //帮会帮助界面
FORM_TYPE_SDMB_FACTION_STORAGE,               //帮会仓库界面
FORM_TYPE_SDMB_GANG_WISH,                     //帮会祈福界面
FORM_TYPE_SDMB_FACTION_SEND_MAIL,             //发送帮派邮件界面
FORM_TYPE_SDMB_NPC_FACTION_LIST,              //NPC发放帮会列表界面
FORM_TYPE_SDMB_SETTING_VIEW,                  //系统界面
FORM_TYPE_SDMB_SETTING_BASE,                  //系统详情界面
FORM_TYPE_SDMB_SETTING_AUTO,                  //系统详情界面
FORM_TYPE_SDMB_SETTING_CDKEY,                 //系统详情界面
FORM_TYPE_SDMB_SETTING_VOICE,                 //系统详情界面
/// <summary>
/// The explicit 182 comes after SDMB_SETTING_VOICE at 180 and leaves 181 unused. The count then
/// runs SDMB_QUALITY_SELECTOR 183 through SDMB_DRUG_SETTING 216.
/// </summary>
FORM_TYPE_SDMB_SETTING_NOTICE = 182,          //系统详情界面
FORM_TYPE_SDMB_QUALITY_SELECTOR,              //系统详情界面
FORM_TYPE_SDMB_TEAM_VIEW,                     //小队界面
FORM_TYPE_SDMB_TEAM_MY_TEAM,                  //我的小队界面
FORM_TYPE_SDMB_TEAM_LIST_VIEW,                //小队列表界面
FORM_TYPE_SDMB_TEAM_JOIN_REQUEST_VIEW,        //请求邀请加入小队界面

FORM_TYPE_SDMB_FRIENDS,                       //好友界面
FORM_TYPE_SDMB_INDUSTRY,                      //生产界面
FORM_TYPE_SDMB_EXCHANGE,                      //兑换界面
FORM_TYPE_SDMB_NpcStore,                      //npc商店界面
FORM_TYPE_SDMB_LOTTERY,                       //抽奖界面
FORM_TYPE_SDMB_MAP_COUNT_DOWN,                //地图广播时效
FORM_TYPE_SDMB_WUZHUANGYUAN_RESULT,           //挑战武状元结果界面
FORM_TYPE_SDMB_WUZHUANGYUAN_VIEW,             //武状元界面
FORM_TYPE_SDMB_YANWANGBAOZANG_VIEW,           //阎王宝藏界面
FORM_TYPE_SDMB_RANK_VIEW,                     //排行榜界面
FORM_TYPE_SDMB_DUNGEON_VIEW,                  //副本界面
FORM_TYPE_SDMB_SHIMENJINDI_VIEW,              //石门禁地界面
FORM_TYPE_SDMB_SHIMENJINDI_CHALLENGE_RESULT_VIEW,  //石门禁地挑战结果界面
FORM_TYPE_SDMB_SHIMENJINDI_GET_REWARD_VIEW,   //石门禁地领取奖励界面
FORM_TYPE_SDMB_SHIMENJINDI_LEVEL_TIPS_VIEW,   //石门禁地关卡提示界面
FORM_TYPE_SDMB_IRONTICKET_VIEW,               //铁令界面
FORM_TYPE_SDMB_COST_ITEM_SELECTION,           //消费物品界面
FORM_TYPE_SDMB_SELECT_PK_MODE_VIEW,           //选择空间模式
FORM_TYPE_SDMB_MAP_VIEW,                      //地图小地图界面
FORM_TYPE_SDMB_CUTSCENE_DIALOG,               //剧情对话界面
FORM_TYPE_SDMB_DUPLICATE_VIEW,                //剧情对话界面
FORM_TYPE_SDMB_SHARE_VIEW,                     //截图分享界面
FORM_TYPE_SDMB_WEIWANGMIKU_VIEW,              //无杀安全区玩法界面
FORM_TYPE_SDMB_SMS_VERIFICATION,
FORM_TYPE_SDMB_URL_FEEDBACK,
FORM_TYPE_SDMB_QUESTIONSURVEY,                //问卷调查界面
FORM_TYPE_SDMB_ADVENTURE_FORM,                //野外探险
FORM_TYPE_SDMB_SKILL_TREASURE_HUNT,           //野外探宝技能

FORM_TYPE_SDMB_DRUG_SETTING,                  //退出药品设置
/// <summary>
/// The explicit 218 skips 217. The following members run on to SDMB_SWORD_FORM at 234.
/// </summary>
FORM_TYPE_SDMB_PAYBONUS = 218,                //充值返利
FORM_TYPE_SDMB_PAYBONUSLOG,                   //充值回馈
FORM_TYPE_SDMB_UNLOCK_NEW_FUNCTION,           //解锁新功能界面
FORM_TYPE_SDMB_CHAPTER,                       //章节界面
FORM_TYPE_SDMB_OPERATION,                   //每日运营界面
FORM_TYPE_SDMB_LITTLE_GAME,                   //小游戏界面
FORM_TYPE_SDMB_AUDITIONLIST,                  //剑灵适用界面
FORM_TYPE_SDMB_LOTTERY_COIN,                  //抽奖积分界面

FORM_TYPE_DIVINE_FORM,                        // 势力归属
FORM_TYPE_COMPASS_FORM,                       // 罗盘界面
FORM_TYPE_PRACTICE,                          // 历练界面

      FORM_TYPE_SDMB_XUEMO,                           //血魔洞界面
      FORM_TYPE_SDMB_OTHER_CHAR_INFO,                 //查看其他玩家信息界面
      FORM_TYPE_SDMB_SEIZESWAR_VIEW,                  //逐鹿中原战斗统计界面
      FORM_TYPE_SDMB_TALISMAN_FORM,                   //法宝界面
      FORM_TYPE_SDMB_SWORD_EQUIP_FORM,                //剑灵装备界面

FORM_TYPE_SDMB_SWORD_FORM,                       // 剑灵主界面
      /// <summary>
      /// Several names on one line are numbered in the order written, so these nine take 235
      /// through 243. The next line gives 244 and 245, and reordering names within a line changes
      /// their values just as reordering lines does.
      /// </summary>
      FORM_TYPE_SNGX_MONSTER_MANUAL_FORM,FORM_TYPE_SNGX_MOUNT_FORM,FORM_TYPE_SNGX_MOUNT_PREVIEW_FORM,FORM_TYPE_SNGX_ELF_FORM,FORM_TYPE_SNGX_COMPOSITE_FORM,FORM_TYPE_SNGX_TASK_FORM,FORM_TYPE_SNGX_EQUIP_FORM,FORM_TYPE_SNGX_PLAYER_SCORE_FORM,FORM_TYPE_SNGX_CAREERS_CHANGE_FORM,
      FORM_TYPE_SDMB_TALISMAN_EQUIP_FORM,FORM_TYPE_SDMB_TALISMAN_SELECT_FORM,
      FORM_TYPE_SDMB_TALISMAN_SPELL_ACTIVE_FORM,

      FORM_TYPE_SDMB_SWORDSPELL_HANDBOOK,      // 剑灵法印图鉴 
      FORM_TYPE_SDMB_DISCOUNTSHOP,
      FORM_TYPE_SDMB_MAGIC_FIGURE,

			FORM_TYPE_SDMB_VIEWSETTING,	// 系统界面
			FORM_TYPE_SDMB_WINGMAIN_FORM,	// 战龙界面
      FORM_TYPE_SDMB_ARENA_FORM,      //幻境界面
			/// <summary>
			/// These five members are 253 to 257, and the next line holds 258 and 259.
			/// </summary>
			FORM_TYPE_SNGX_STOVE,FORM_TYPE_SNGX_ROYALROAD,FORM_TYPE_SDMB_ACTIVITYDEFEND_FORM,FORM_TYPE_SDMB_ACTIVITYEXP_FORM,FORM_TYPE_SDMB_ACTIVITY_ENDLESSABYSS_FORM,
			FORM_TYPE_SNGX_VIP_FORM,FORM_TYPE_SNGX_BOSS_TREASURE_FORM,

      FORM_TYPE_SDMB_FORTRESS_FORM,              // 战龙堡垒界面

      FORM_TYPE_SWORD_HANDBOOK,

			FORM_TYPE_SDMB_KILLDRAGON_FORM,//////十二生肖界面

			FORM_TYPE_SDMB_GRABCITY_FORM, // 攻城战奖励界面

			FORM_TYPE_SNGX_HERO_FEAST_FORM, //英雄盛宴界面
      /// <summary>
      /// SNGX_HERO_FEAST_FORM is 264, so the explicit 266 leaves 265 unused. The pairs below get
      /// 267 to 270.
      /// </summary>
      FORM_TYPE_SNGX_FACTION_LEAGUE_RESULT_VIEW = 266,      //帮会联赛结果
      FORM_TYPE_SDMB_CHARACTERDETAIL_FORM,FORM_TYPE_SNGX_WEDDING_RING_VIEW,
      FORM_TYPE_SNGX_WANDER_VIEW,FORM_TYPE_SNGX_REALM_VIEW,
      FORM_TYPE_SDMB_UNLOCK_NEW_FUNCTION_2,

      FORM_TYPE_SDMB_PURCHASE_VIEW,
      FORM_TYPE_FACTION_RESULT_VIEW,


	  /// <summary>
	  /// The explicit 276 skips 274 and 275. SDMB_DESTINY_FORM at 277 is the last ordinary member,
	  /// which leaves 278 to 499 free below CONST_BEGIN at 500.
	  /// </summary>
	  FORM_TYPE_SNGX_MARRY_RING_FORM = 276,

      FORM_TYPE_SDMB_DESTINY_FORM,
      // 可以被任何界面调用、随时可能存在，不适合做成POP的界面
      FORM_TYPE_CONST_BEGIN = 500,

        /// <summary>
        /// FADE_VIEW is 501, one past CONST_BEGIN, so the begin marker names no form itself. A
        /// check that is greater than CONST_BEGIN and less than CONST_END selects 501 through 514.
        /// </summary>
        FORM_TYPE_FADE_VIEW = FORM_TYPE_CONST_BEGIN + 1,       // 启动黑屏界面
        FORM_TYPE_CASTBAR,       // 施法条界面
        FORM_TYPE_SDMB_RELIVE_CD,       // 复活cd界面
        FORM_TYPE_UNIT_ICON_2D_VIEW,       // 头顶文字界面
        FORM_TYPE_SDMB_BATTLE_TIP_FORM,    // 战斗气泡界面
        FORM_TYPE_RED_VIEW,                // 红背景界面
        
        /// <summary>
        /// RED_VIEW is 506, so the explicit 508 leaves 507 unused. NPC_BUBBLING_MGR is 509,
        /// SCROLL_VIEW is 510 and RELIVE is 511.
        /// </summary>
        FORM_TYPE_MAINVIEW = 508,          // 左下角和右下角
        FORM_TYPE_NPC_BUBBLING_MGR,        // NPC气泡管理界面
        FORM_TYPE_SCROLL_VIEW,           // 横天幕界面
        FORM_TYPE_RELIVE,//复活
        /// <summary>
        /// The explicit 513 skips 512. RULE_TIPS becomes 514, which puts CONST_END at 515.
        /// </summary>
        FORM_TYPE_COMBAT_GUIDE = 513,      // Combat界面
        FORM_TYPE_RULE_TIPS,              // DotA组队MOBA增加的界面

        /// <summary>
        /// CONST_END has no explicit value. A constant form added above it pushes this marker up by
        /// one, which keeps the new form inside the range.
        /// </summary>
        FORM_TYPE_CONST_END,                   // 常量界面的结束




        ///////////////////////////////////////////////////////////////
        // popup类型的界面标记开始，这些界面都是在其他某些操作之后弹出的界面。
        FORM_TYPE_POP_BEGIN = 600,

        // 仅供下面这三个宏之间的界面使用
        // 在这里写界面的时候在上面写，不在这里写
        // 所有适应于这三个宏里面的界面在打开时
        // UI管理器会自动关闭其它属于这三个宏
        // 里面的界面。
        FORM_TYPE_OPEN_FROM_POP_NEED_CLOSE_BEGIN = 600,      // 从弹出界面调出界面需要关闭前者
                /// <summary>
                /// QUESTPROMPT is 601 because it is derived from NEED_CLOSE_BEGIN, and that marker
                /// shares 600 with POP_BEGIN. Since the two begin markers are equal, a value test
                /// on either gives the same answer, and converting 600 to a name may return either
                /// one.
                /// </summary>
                FORM_TYPE_QUESTPROMPT = FORM_TYPE_OPEN_FROM_POP_NEED_CLOSE_BEGIN + 1,
                FORM_TYPE_REGISTER,       // 用户注册界面
                FORM_TYPE_SDMB_CHAR_ADDTION_VIEW,
                FORM_TYPE_SNGX_EQUIP_SUIT_ADDITION_VIEW,
                FORM_TYPE_SNGX_GRADE_UP_VIEW,
                FORM_TYPE_SDMB_PLAYER_DETAIL,       // 其它玩家详情界面
                FORM_TYPE_SDMB_ITEM_SOURCE,
                FORM_TYPE_SDMB_ITEM_INTRODUCE,
                FORM_TYPE_SDMB_ITEM_BATCH_USE,
                FORM_TYPE_SDMB_EQUIP_DETAIL,
								FORM_TYPE_SDMB_PARTNER_DETAIL,
								FORM_TYPE_SNGX_EQUIP_DETAIL,
                FORM_TYPE_TALISMAN_TIPS,//法宝tips
                FORM_TYPE_TALISMAN_SKILL_TIPS,//法宝技能tips
                FORM_TYPE_HORCRUXE_SKILL_TIPS,//魂器技能tips
                FORM_TYPE_MONSTER_MANUAL_TIPS,//怪物图鉴tips
                FROM_TYPE_SDMB_GANGLEAGUE_RULE_TIPS,    // 帮会联赛规则界面
                FORM_TYPE_SDMB_STORE_BUY,
                FORM_TYPE_SDMB_STORE_SELL,
                FORM_TYPE_BUBBLINGBOX,       // NPC气泡界面
                FORM_TYPE_MEESAGEBOX,        // 消息框界面
                FORM_TYPE_SDMB_PARTNERSKILL_HANDBOOK,    // 伙伴技能图鉴界面
                FORM_TYPE_DOWNLOAD_GIFT_VIEW,//角色下载有礼界面

                FORM_TYPE_ADVENTURE_MAP_VIEW,   //ss完成时间界面-tips

                FORM_TYPE_ACTIVE_SWORD_SKILL_ORDER_VIEW,		// 触发剑技释放顺序界面

                /// <summary>
                /// ACTIVE_SWORD_SKILL_ORDER_VIEW is 625, so the explicit 627 leaves 626 unused.
                /// DISCARD_FORM is 628 and MONEY_EXCHANGE is 629.
                /// </summary>
                FORM_TYPE_SDMB_LOTTERY_RATIO = 627,
                FORM_TYPE_SDMB_DISCARD_FORM,        //废弃界面
                FORM_TYPE_SDMB_MONEY_EXCHANGE,      //银票兑换界面
                /// <summary>
                /// LOADING is 630, inside the need-close range 601 to 670 and not in the loading
                /// band at 800. Its band comes from its position, not its name.
                /// </summary>
                FORM_TYPE_LOADING,  //加载界面
                FORM_TYPE_LONGINPENDINGBOX,
                FORM_TYPE_GLOBALRES,
                FORM_TYPE_WZY_RANK_REWORD,
                FORM_TYPE_SDMB_PANEL_NOTICE, //主面板下颌公告界面
                FORM_TYPE_SDMB_FACE_NOTICE,      //主界面正下方公告界面
                FORM_TYPE_SDMB_SKILL_POP,
                FORM_TYPE_SDMB_SKILL_UPGRADE_SUCCESS,

                FORM_TYPE_SDMB_LIGHTWEIGHT_TIPS_VIEW,

                /// <summary>
                /// The explicit 640 skips 639 after SDMB_LIGHTWEIGHT_TIPS_VIEW at 638.
                /// </summary>
                FORM_TYPE_SDMB_ITEM_SHORTCUT_USE = 640,
                FORM_TYPE_SDMB_PARTNER_INTRODUCE,
                FORM_TYPE_SDMB_TITLE_DETAIL,//称号tips
                FORM_TYPE_SDMB_PROPERTY_TIPS,//属性铃铛的属性界面
                FORM_TYPE_SDMB_DEAD_GUIDE,//死亡提示
                FORM_TYPE_SDMB_DEBUG_VIEW,
                FORM_TYPE_SDMB_NEW_DEBUG_VIEW,//新的debug界面，一键开GM功能
                FORM_TYPE_SDMB_CREATE_EQUIP_PREVIEW,	// 创建角色装备展示界面
                FORM_TYPE_SDMB_GOOD_EQUIP,
                FORM_TYPE_SDMB_INTERACTIVE,
                FORM_TYPE_SDMB_DRINKFORM,
                FORM_TYPE_SDMB_NEW_EQUIP,
                FORM_TYPE_SDMB_FACTION_OTHFAC_INFO,      //其他帮会详情界面
                FORM_TYPE_SDMB_PARTNER_LEARN_SKILL,    // 伙伴可学技能列表界面
                FORM_TYPE_SDMB_ITEM_INTRODUCE_AND_SOURCE,
                FORM_TYPE_SDMB_SWORD_SPIRIT_SELECT_VIEW, //历练场景附魔界面
                FROM_TYPE_SDMB_POINTSACTIVITY_INTRODUCE,         // 积分活动说明界面
                FORM_TYPE_SDMB_PROTOCOLVIEW,    //协议界面
                FORM_TYPE_SNGX_BOSS_HISTORY_FORM, //BOSS历史记录界面
                /// <summary>
                /// The explicit 662 skips 659 to 661. The run ends at USE_ITEMBOX_PREVIEW_FORM,
                /// 670, so NEED_CLOSE_END below is 671.
                /// </summary>
                FORM_TYPE_SDMB_RED_PACKET_VIEW = 662, //红包界面
                FORM_TYPE_SDMB_ADD_FRIEND_VIEW,  //添加好友界面
                FORM_TYPE_SNGX_ANGEL_DETAIL, //天使详细信息界面
                FORM_TYPE_SNGX_SKILL_TIPS, //天使详细信息界面
                FORM_TYPE_SNGX_SPLIT_ITEM, // 道具拆分界面
                FORM_TYPE_SNGX_BAG_EXPAND_FORM, // 背包扩充界面
                FORM_TYPE_SNGX_SKILL_UNLOCK_VIEW, // 技能解锁提示界面
		FORM_TYPE_SNGX_EXP_FORM,
				FORM_TYPE_USE_ITEMBOX_PREVIEW_FORM, // 特殊宝箱预览界面

                // 最后值
                FORM_TYPE_OPEN_FROM_POP_NEED_CLOSE_END,


		/// <summary>
		/// The explicit 751 leaves 672 to 750 free. Members from here to SDMB_LOTTERY_RESULT lie
		/// past NEED_CLOSE_END but before POP_END, so they are inside the popup band and outside
		/// the need-close range.
		/// </summary>
		FORM_TYPE_SNGX_HANG_UP_VIEW = 751,
        FORM_TYPE_SNGX_HANG_UP_CARD_VIEW,
        FORM_TYPE_SNGX_BUY_VIP_SERVICE_TIMES_FORM,  // 购买VIP服务次数界面
        FORM_TYPE_SNGX_MARRY_FORM, // 情缘界面
        FORM_TYPE_AWARD_BOX,
				FORM_TYPE_SDMB_TEAM_CHALLENGE_ACCEPT_FORM, // 帮会小队战挑战接收界面
        FORM_TYPE_SNGX_QUEST_LIMIT_TIME_VIEW, //任务限时提示界面
				FORM_TYPE_RATE_US, // 评分强提示界面
                FORM_TYPE_LITTLE_DEVIL_POP, // 小恶魔推销界面
                FORM_TYPE_LITTLE_DEVIL_RENEW, // 小恶魔续订界面
                /// <summary>
                /// LITTLE_DEVIL_RENEW is 760, so the explicit 770 skips 761 to 769.
                /// CHANGE_HEAD_IMAGE is 771 and SDMB_LOTTERY_RESULT is 772, which puts POP_END at
                /// 773.
                /// </summary>
                FORM_TYPE_CHANGE_NAME = 770,
                FORM_TYPE_CHANGE_HEAD_IMAGE, // 头像图标
                FORM_TYPE_SDMB_LOTTERY_RESULT, // 拍卖结果界面

//////////////////////////////////
// 可能与 UI Manager 的 loading 窗体打开相冲突的界面，这些窗体一定要放到下面这个范围的定义里面
        FORM_TYPE_POP_END,

        /****************************************************************************/

        // 以下为需要阻止加载窗体打开的loading界面
        FORM_TYPE_POP_ONLOADING_BEGIN = 800, // 占位用



                // 逐鹿中原胜利窗体
                FORM_TYPE_SDMB_SEIZESWAR_RESULT_VIEW,


/// <summary>
/// SDMB_SEIZESWAR_RESULT_VIEW takes 801, one past POP_ONLOADING_BEGIN, so these four league members
/// are 802 to 805 inside the loading band.
/// </summary>
FROM_TYPE_SDMB_GANGLEAGUE_VIEW,                 // 帮会联赛界面
FROM_TYPE_SDMB_GANGLEAGUE_BATTLEINFO,           // 帮会联赛战斗信息
FROM_TYPE_SDMB_GANGLEAGUE_HISTORYRECORD,        // 帮会联赛历史信息
FROM_TYPE_SDMB_GANGLEAGUE_RESULT,               // 帮会联赛结果

        /// <summary>
        /// NPCDAILG is 806 and the count runs to SDMB_ALL_FASHION_VIEW at 814, so POP_ONLOADING_END
        /// is 815.
        /// </summary>
        FORM_TYPE_NPCDAILG,             // npcdaig
        FORM_TYPE_NPCCHAT, //NPCCHAT
        FORM_TYPE_SDMB_QUEST_ACCEPT_FORM,               //任务对话界面
				FORM_TYPE_SDMB_NPC_VIEW,					// NPC对话界面
				FORM_TYPR_SDMB_NPC_MAP_TRANSPORTER_VIEW,	// 世界map
        FORM_TYPE_SDMB_INSTANCE_REWARD_VIEW,    // 副本奖励界面
        FORM_TYPE_SDMB_INVESTIGATE_VIEW,        // 游侠侦查界面
        FORM_TYPE_SDMB_SKILL_LEARN_VIEW,        // 学习技能界面
        FORM_TYPE_SDMB_ALL_FASHION_VIEW,			// 查看所有时装界面

        FORM_TYPE_POP_ONLOADING_END,

				/// <summary>
				/// SDMB_GEM_UPGRADE_VIEW is 816, one past POP_ONLOADING_END. It and every member
				/// after it lie outside all begin and end pairs, even though their values are above
				/// 800.
				/// </summary>
				FORM_TYPE_SDMB_GEM_UPGRADE_VIEW,		// 宝石升级界面
				FORM_TYPE_SDMB_FISHING_VIEW, //鱼竿装备界面
		FORM_TYPE_SDMB_YECHABOSS_VIEW,			       // 夜叉BOSS界面
		FORM_TYPE_SDMB_ANGLE_VIEW,  // 天使界面
		FORM_TYPE_SDMB_ANGLE_COPY_VIEW,  // 天使副本界面
/// <summary>
/// SDMB_ANGLE_COPY_VIEW is 820, so the explicit 823 leaves 821 and 822 unused.
/// </summary>
FORM_TYPE_SDMB_ZHAIXINGLOU_VIEW = 823,//摘星楼界面
FORM_TYPE_SDMB_SOLO_TOWER_MAIN_VIEW,//静地独行界面
FORM_TYPE_SDMB_ELF_COPY_VIEW,   // 战灵冒险界面
/// <summary>
/// SDMB_ELF_COPY_VIEW is 825, so the explicit 827 skips 826. From here each member adds one:
/// SDMB_FACTION_DONATE is 828 and SIGNIN is 852.
/// </summary>
FORM_TYPE_SDMB_CMAN_WAY_VIEW = 827, //王道之路

FORM_TYPE_SDMB_FACTION_DONATE,   //仙盟捐献界面
FORM_TYPE_SDMB_FACTION_WAREHOUSE, //仙盟仓库界面

FORM_TYPE_SDMB_SEVENDAYS_GIFT_VIEW,//七天有礼界面
FORM_TYPE_SDMB_DRUG_PERSON_CALAMITY_VIEW,//药老劫界面
FORM_TYPE_SDMB_FACTION_RED_PACKET_VIEW,//仙盟换一换采界面
FORM_TYPE_SDMB_FACTION_SNATCH,         // 仙盟夺宝界面
FORM_TYPE_SDMB_HERO_FEAST_STA_VIEW, //英雄盛宴数据统计界面

FORM_TYPE_SDMB_OPERATE_ACTIVITY,
FORM_TYPE_SDMB_TEAM_CHALLENGE_ACCEPT_CROSS_FORM, // 跨服小队战挑战接收界面

FORM_TYPE_SDMB_FACTION_SKILL,					// 帮会技能
FORM_TYPE_SDMB_OPAC_RECHARGE_RANK_VIEW,         //充值排行
FORM_TYPE_SDMB_OPAC_TURN_DRAW_VIEW,             //抽奖天数奖励

FORM_TYPE_JWC_QUEST_DOUBLE_REWARD_FORM,         // 江王池

FORM_TYPE_ACTIVITY_DETAIL,      // 活动奖励界面
FORM_TYPE_MOUNT_LEVELUP,        // 坐骑升级界面
FORM_TYPE_DAILY_TASK,           // 每日任务
FORM_TYPE_MERCENARY_TASK,        // 雇佣任务
FORM_TYPE_HORCRUXES,            //魂器
FORM_TYPE_EQUIP_STRENGTH,		// 装备强化
FORM_TYPE_EQUIP_GEMINLAY,		// 装备改造——宝石镶嵌
FORM_TYPE_EQUIP_ADDITION,		// 装备改造——附加属性
FORM_TYPE_EQUIP_SUIT,			// 装备改造——套装
FORM_TYPE_EQUIP_WASH,			// 装备改造——洗练
FORM_TYPE_EQUIP_SYNTHESIS,		// 装备改造——装备合成
FORM_TYPE_SIGNIN,               //签到
FORM_TYPE_ROYALROAD_CHAPTER_SELECT,   //乱剑之路
FORM_TYPE_ROYALROAD_CHAPTER_DETAIL,   //王者大道
FORM_TYPE_HUANGUP_SETTING,      // 挂机设置
FORM_TYPE_EXP_FORM,             //双倍经验
FORM_TYPE_MONSTER_MANUAL_EQUIP_FORM,//怪物图鉴装备
FORM_TYPE_XDAY_ACTIVITY_FORM,   // 新七日活动界面
FORM_TYPE_ACTIVITY_REWARD_NOTICE_VIEW,//活动奖励通告界面
FORM_TYPE_SNGX_FAME_FORM,       //声望界面
FORM_TYPE_XDAY_ACTIVITY_RANK,   //新七日活动排行面板
FORM_TYPE_WING_EQUIPVIEW,  // 吴钩
FORM_TYPE_WING_COMPOUND,  // 宝珠
FORM_TYPE_LUCKY_TURN_FORM,      // 幸运转盘界面
FORM_TYPE_VIP_EXPERIENCE_VIEW,  // VIP体验
FORM_TYPE_PEAKEDNESS_KING_FORM,  // vip王者公告
FORM_TYPE_SDMB_NEW_OPERATE_ACTIVITY, // 运营活动
/// <summary>
/// FLASH_SALE_FORM is 868, the highest value. A member added after it needs no marker change but
/// also falls in no band.
/// </summary>
FORM_TYPE_FLASH_SALE_FORM,          // 限时抢购界面
    }
}
