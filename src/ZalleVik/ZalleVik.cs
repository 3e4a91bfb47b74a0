/*
 * Declares two int-backed enums: FormLayer, with three members numbered 0 to 2, and FUNC_FORM_ARG,
 * which gives numeric codes to form arguments in groups. Most groups in FUNC_FORM_ARG start with
 * an explicitly numbered BEGIN member, continue with implicitly numbered entries, and close with
 * an END member one past the last entry. A group's entries are therefore exactly the values
 * strictly between its BEGIN and END. Some later groups have only a starting value and no markers.
 */
namespace ZalleVik
{
    /// <summary>
    /// Members take 0, 1 and 2 in declaration order, so inserting a member anywhere but the end
    /// renumbers every member after it.
    /// </summary>
    public enum FormLayer
    {
        UI_MAIN,
        UI_HINT,
        UI_WAITING,
    }

    /// <summary>
    /// A member without an initializer takes the previous value plus one. Inserting or reordering
    /// members shifts every later code up to the next explicit value. C# accepts duplicate enum
    /// values without error, so a group that grows into the next group's start collides silently.
    /// </summary>
    public enum FUNC_FORM_ARG
    {
        /// <summary>
        /// Equals the gap of 20 between the early group starts 2000, 2020, 2040 and so on, but no
        /// member here is computed from it.
        /// </summary>
        FORMARG_INTERVAL = 20,
        /// <summary>
        /// Worked example: EQUIP_STRENGTHEN is 2001 and EQUIP_SYNTHESIS is 2006, so
        /// FORMARG_EQUIPTABLE_END is 2007.
        /// </summary>
        FORMARG_EQUIPTABLE_BEGIN = 2000,
        EQUIP_STRENGTHEN,
        EQUIP_GEMINLAY,
        EQUIP_ADDITIONAL,
        EQUIP_SUIT,
        EQUIP_BAPTIZE,
        EQUIP_SYNTHESIS,
        FORMARG_EQUIPTABLE_END,

        FORMARG_SKILLTABLE_BEGIN = 2020,
        SHOW_NORMAL,
        SHOW_THROUGH,
        SHOW_UPGRADE,
        SHOW_ADDITION,
        SHOW_RUNE,
        FORMARG_SKILLTABLE_END,

        FORMARG_CHARACTERTABLE_BEGIN = 2040,
        CHARACTER_SHOW_NORMAL,
        CHARACTER_SHOW_TITLE,
        CHARACTER_SHOW_MARRY,
        CHARACTER_SHOW_PRACTICE,
        /// <summary>
        /// The explicit 2046 leaves 2045 without a name. CHARACTER_SHOW_PRESIGE then becomes 2047
        /// and the end marker 2048.
        /// </summary>
        CHARACTER_SHOW_HORCRUXES = 2046,
        CHARACTER_SHOW_PRESIGE,
        FORMARG_CHARACTERTABLE_END,

        FORMARG_ANGELVIEW_BEGIN = 2060,
        SHOW_ANGELVIVE,
        SHOW_ANGEL_COPY_MAIN,
        SHOW_ANGEL_RESULT_VIVE,
        SHOW_ANGEL_WEAPONSHOWVIEW,
        /// <summary>
        /// Entries run 2061 to 2064 and then jump to 2070, so FORMARG_ANGELVIEW_END is 2071 and
        /// 2065 to 2069 have no names.
        /// </summary>
        SHOW_ELF_COPY_MAIN = 2070,
        FORMARG_ANGELVIEW_END,

        FORARG_ACTIVITYEXP_BEGIN = 2080,
        SHOW_EXPVIEW,
        SHOW_INSPIREVIEW,
        SHOW_EXPSELECTTVIEW,
        SHOW_EXPSUCCESSTVIEW,
        FORARG_ACTIVITYEXP_END,

        /// <summary>
        /// Thirteen entries take 2101 to 2113 and the end marker takes 2114. Five more entries fit
        /// before END would reach 2120 and duplicate FORARG_VIP_BEGIN.
        /// </summary>
        FORARG_BENIFITTABLE_BEGIN = 2100,
        BENIFIT_LOGIN,
        BENIFIT_FIRSTPAY,
        BENIFIT_LEVEL,
        BENIFIT_ONLINE,
        BENIFIT_ACTIVITY,
        BENIFIT_FESTIVAL,
        BENIFIT_NEWPLAYER,
        BENIFIT_LIULIUDASHUN,
        BENIFIT_SIJIFACAI,
        BENEFIT_ACTCODE,
        BENIFIT_FIGHT,
        BENIFIT_SIGNIN,
        BENIFIT_FACEBOOK,
        FORARG_BENIFITTABLE_END,

        FORARG_VIP_BEGIN = 2120,
        VIP_PRIVILEGE,
        VIP_GIFT,
        FORARG_VIP_END,

        FORARG_TASKVIEW_BEGIN = 2140,
        TASK_MAIN,
        TASK_DAILY,
        TASK_MERCENARY,
        TASK_GANG,
        FORARG_TASKVIEW_END,

        FORARG_TRADEVIEW_BEGIN = 2160,
        SHOW_COINSTORE,
        SHOW_AUCTION,
        SHOW_YBSTORE,
        SHOW_BUY,
        SHOW_SELL,
        FORARG_TRADEVIEW_END,

        FORARG_STORE_BEGIN = 2180,
        SHOW_PURCHASE,
        SHOW_CASHSTORE,
        SHOW_GOLDSTORE,
        SHOP_CARD,
        SHOP_MAEEY,
        SHOP_LIMIT,
        SHOP_ACTIVITY,
        SHOP_LUCKY_TURN,
        /// <summary>
        /// Evaluates to 2189, after SHOP_LUCKY_TURN at 2188.
        /// </summary>
        FORARG_STORE_END,

        // 极限试炼/千秋万劫
        SHOW_DEFENDVIEW = 2200,
        /// <summary>
        /// Follows SHOW_DEFENDVIEW at 2200 as 2201, with SHOW_DEFEATVIEW at 2202. This group has no
        /// BEGIN or END markers.
        /// </summary>
        SHOW_SUCCESSVIEW,
        SHOW_DEFEATVIEW,
        // 千层塔
        FORARG_TOWER_BEGIN = 2220,
        SHOW_SOLO_TOWER_MAIN,
        SHOW_SOLO_TOWER_PASS,
        SHOW_TEAM_TOWER_MAIN,
        SHOW_TEAM_TOWER_PASS,
        SHOW_TEAM_TOWER_RESULT,
        FORARG_TOWER_END,

        FORARG_STOVETABLE_BEGIN = 2240,
        SHOW_SMELTVIEW,
        SHOW_QIVIEW,
        FORARG_STOVETABLE_END,

        BOSS_TREASURE_BEGIN = 2260,
        BOSS_LEADER,
        BOSS_NEST,
        PERSONAL_BOSS,
        WORLD_BOSS,
        DARK_TUIN_1,
        DARK_TUIN_2,
        BOSS_TREASURE_END,

        FORARG_ARENA_BEGIN = 2280,
        SHOW_ARENA,
        SHOW_HONOUR,
        SHOW_SUCCESSVIEW_ARENA,
        SHOW_DEFEATVIEW_ARENA,
        FORARG_ARENA_END,

        FORARG_FORTRESS_BEGIN = 2300,
        SHOW_FORTRESS,
        SHOW_BOSS_FORTRESS,
        SHOW_REINFORCE_FORTRESS,
        FORARG_FORTRESS_END,

        FORARG_LOTTERY_BEGIN = 2320,
        LOTTERY_GETAWAY,
        LOTTERY_DRAGONTEMPLE,
        LOTTERY_TIGERTEMPLE,
        LOTTERY_TORTOISETEMPLE,
        /// <summary>
        /// The explicit 2325 equals what implicit numbering would give after LOTTERY_TORTOISETEMPLE
        /// at 2324.
        /// </summary>
        FORARG_LOTTERY_END = 2325,

        FORARG_ADVENTURE_BEGIN = 2340,
        ADVENTURE_JHCS,
        ADVENTURE_QZZL,
        ADVENTURE_QRYS,
        FORARG_ADVENTURE_END,

        FORARG_EXCHANGE_BEGIN = 2360,
        EXCHANGE_BINDSILVER,
        EXCHANGE_TIGERMONEY,
        EXCHANGE_SIEZESCORE,
        EXCHANGE_MEDICINE,
        EXCHANGE_HONOR,
        EXCHANGE_TOURNMENT,
        FORARG_EXCHANGE_END,

        FORARG_SWORD_BEGIN = 2380,
        SWORD_EQUIP,
        SWORD_UPGRADE,
        SWORD_SPIRIT,
        SWORD_WASH,
        SWORD_CREATE,
        SWORD_SKILL,
        SWORD_ACTIVE,
        SOUL_LEVELUP,
        FORARG_SWORD_END,

        FORARG_PARTNER_BEGIN = 2400,
        PARTNER_SHOW_INFO,
        PARTNER_SHOW_GUARD,
        PARTNER_SHOW_UPGRADE,
        PARTNER_SHOW_ADVANCE,
        PARTNER_SHOW_TALENT,
        FORARG_PARTNER_END,

        FORARG_FRIEND_BEGIN = 2420,
        SHOW_RECENT,
        SHOW_FRIENDS,
        SHOW_MAIL,
        SHOW_SEARCH,
        SHOW_REC,
        SHOW_CONFIRM,
        FORARG_FRIEND_END,

        FORARG_MONSTER_BEGIN = 2440,
        POKEDEX_COLLECT,
        POKEDEX_EQUIP,
        FORARG_MONSTER_END,

        FORARG_MOUNT_BEGIN = 2460,
        MOUNT_LEVELUP,
        MOUNT_FASHION,
        MOUNT_SKILL,
        FORARG_MOUNT_END,

        SHOW_DRUG_PERSON_CALAMITY_MAIN = 2480,
        SHOW_DRUG_PERSON_CALAMITY_FINISH,

        SHOW_KILLDRAGON = 2500,
        SHOW_KILLDRAGONSUCCESS,
        SHOW_KILLDRAGONDEFEAT,
        SHOW_KILLDRAGONRANK,

        FORARG_SETTING_BEGIN = 2520,
        SETTING_BASE,
        SETTING_PERSON,
        SETTING_DISPLAY,
        SETTING_HANG_UP,
        FORARG_SETTING_END,

        SHOW_FACTION_SNATCH_MAIN = 2540,
        SHOW_FACTION_SNATCH_WIN,

        SHOW_GRABCITY_GANG = 2560,
        SHOW_GRABCITY_AWARD,
        SHOW_GRABCITY_SUMMON,
        SHOW_GRABCITY_SUCCESS,
        SHOW_GRABCITY_DEFEAT,

        HERO_FEAST_NORMAL = 2580,
        HERO_FEAST_DEATH,
        HERO_FEAST_CROSS_DEATH,

        ROYALROAD_CHAPTERLIST = 2600,
        ROYALROAD_CHAPTERDETAILS,

        SHOW_COMPOUND_WING = 2620,
        SHOW_EQUIP_WING,

        FORARG_FASHION_BEGIN = 2640,
        /// <summary>
        /// Shares 2640 with FORARG_FASHION_BEGIN, so a switch cannot list both as separate cases.
        /// Turning 2640 back into a name may yield either one. The following entries run 2641 to
        /// 2643, with the end marker at 2644.
        /// </summary>
        SHOW_FASHION = 2640,
        SHOW_WEAPON,
        SHOW_SFX,
        SHOW_MOUNT,
        FORARG_FASHION_END,

        /// <summary>
        /// Twelve entries run 2701 to 2712, so FORARG_MARRY_END is 2713.
        /// </summary>
        FORARG_MARRY_BEGIN = 2700,
        SHOW_MARRY_NPC,
        SHOW_MARRY_ENGAGE,
        SHOW_MARRY_MAKEWEDDING,
        SHOW_MARRY_INV_HINT,
        SHOW_MARRY_INV_GUEST,
        SHOW_MARRY_LOOK,
        SHOW_MARRIAGE_LOOK,
        SHOW_MARRIAGE_START,
        SHOW_SUPERVISE_GUEST,
        SHOW_MARRY_VIEW,

        SHOW_MARRY_RING,
        SHOW_WEDDING_RESULT,
        FORARG_MARRY_END,

        // 用于特殊处理查看其他角色信息
        FORARG_CHARACTERDETAIL_BEGIN = 2720,
        SHOW_CHARACTERDETAIL_INFO,
        SHOW_CHARACTERDETAIL_WING,
        SHOW_CHARACTERDETAIL_ANGEL,
        SHOW_CHARACTERDETAIL_MOUNT,
        SHOW_CHARACTERDETAIL_EIDOLON,
        SHOW_CHARACTERDETAIL_MONSTERMANUAL,
        /// <summary>
        /// Evaluates to 2727, after six entries from 2721.
        /// </summary>
        FORARG_CHARACTERDETAIL_CHARACTERDETAIL_END,

        //每周限购
        FORARG_OPERATE_ACTIVITY_WEEKCAR = 2800,
        FORARG_OPERATE_ACTIVITY_DAYRECHARGE = 2801,
        FORARG_OPERATE_ACTIVITY_WISH = 2802,


        /// <summary>
        /// Entries run 3001 to 3012 with no end marker. FORARG_FACTION_WAREHOUSE at 3005 and
        /// FORAGE_FACTION_STORAGE at 3010 are distinct codes.
        /// </summary>
        FORARG_FACTION_BEGIN = 3000,
        FORARG_FACTION_SELFFAC_INFO,
        FORARG_FACTION_WELFARE,	// 帮派福利
        FORARG_FACTION_ACTIVITY,	// 帮派活动
        FORARG_FACTION_LEAGUE,	// 帮派联盟
        FORARG_FACTION_WAREHOUSE,	// 帮派仓库
        FORAGE_FACTION_SKILL,	// 帮派技能
        FORAGE_FACTION_RED_PACKET, // 帮派红包
        FORAGE_FACTION_DONATE, // 帮派捐献
        FORAGE_FACTION_UPGRADE, // 帮派升级
        FORAGE_FACTION_STORAGE, // 帮派仓库
        FORAGE_FACTION_LIST, // 帮派列表
        FORAGE_FACTION_STORE, // 帮派商店


        /// <summary>
        /// Takes 3020, and FORARG_COMPOSITE_EQUIP follows as 3021.
        /// </summary>
        FORARG_COMPOSITE_GOODS = 3020,	// 道具合成
        FORARG_COMPOSITE_EQUIP,    // 装备合成


        /// <summary>
        /// Takes 3025, so the two entries after it are 3026 and 3027.
        /// </summary>
        FORARG_ACTIVITY_VIEW = 3025,
        FORARG_ACTIVITY_FINDRES,   // 寻宝活动
        FORARG_ACTIVITY_TREASURE,  // 寻宝活动


        /// <summary>
        /// Takes 3040, and the three team entries follow as 3041 to 3043.
        /// </summary>
        FORARG_TEAM_VIEW = 3040, 	// 组队系统
        FORARG_TEAM_MAIN,			// 队伍主界面
        FORARG_TEAM_SEARCH, 		// 组队搜索
        FORARG_TEAM_REQUEST,		// 组队申请

        FORARG_WING_COMPOUNDVIEW = 3050, // 合成界面
        FORARG_WING_EQUIPVIEW, // 装备界面
        FORARG_WING_ILLUSIONVIEW, // 翅膀缘界面


        //荣誉界面查看详情
        FORARG_FAME_BEGIN = 3060,
        FAME_ARENA, // 竞技场
        FAME_HERO_FEAST, // 血战
        FAME_FACTION_LEAGUE, // 帮派联盟
        FAME_GRAB_CITY, // 抢城
        FAME_TERRITORY, // 领土战
        FORARG_FAME_END,


        //查看他人角色详情
        FORARG_CHARACTER_DETAIL_BEGIN = 3080,
        CHAR_DETAIL_NORMAL, // 普通
        CHAR_DETAIL_WING, // 羽翼
        CHAR_DETAIL_ANGEL, // 天使
        CHAR_DETAIL_MOUNT, // 坐骑
        CHAR_DETAIL_MANUAL, // 图鉴
        CHAR_DETAIL_ELF, // 小精灵


        // 精灵
        FORARG_ELF_BEGIN = 3100,
        FORARG_ELF_TRAIN, // 小精灵培养
        FORARG_ELF_FETTER,


        /// <summary>
        /// Entries run 3111 to 3113, so FORMARG_DESTINY_END is 3114.
        /// </summary>
        FORMARG_DESTINY_BEGIN = 3110,
        DESTINY_INLAY, // 镶嵌界面
        DESTINY_DECOMPOSE, // 分解界面
        DESTINY_EXCHANGE, // 兑换界面
        FORMARG_DESTINY_END,

        /// <summary>
        /// LOTTERY_OTHER is 3121, LOTTERY_DESTINY is 3122, and the closing member is 3123.
        /// </summary>
        FORMARG_LOTTERY_NEW_BEGIN = 3120,
        LOTTERY_OTHER,   // 抽奖
        LOTTERY_DESTINY, // 契印
        FROMARG_LOTTERY_NEW_END,

    };
}
