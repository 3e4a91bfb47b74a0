/// <summary>
/// Declares the shared constant sets and two small value structs used across the game, with no
/// logic of their own. They come in three shapes: bit-flag sets whose members are single bits meant
/// to be OR-ed together, plain sequential codes (some ending in a COUNT or Count member that equals
/// the number of real entries), and error-code sets whose members run consecutively upward from a
/// fixed base. None of the error ranges declared here overlap one another, so a raw error number
/// maps back to a single enum. Enums written without an access modifier are internal to their
/// assembly.
/// </summary>
public enum ACTIVITY_MAIN_TYPE
{
    /// <summary>
    /// NULL is the empty set and every other member is a single bit, so values can be combined:
    /// RANK | ACHIEVE gives 0x2 | 0x8 = 0xA. Enum.ToString shows such a combination as the number
    /// 10, because the enum carries no Flags attribute.
    /// </summary>
    ACTIVITY_MAIN_TYPE_NULL = 0x0,
    ACTIVITY_MAIN_TYPE_NOTICE = 0x1,
    ACTIVITY_MAIN_TYPE_RANK = 0x2,
    ACTIVITY_MAIN_TYPE_EXTRA_PRIZE = 0x4,
    ACTIVITY_MAIN_TYPE_ACHIEVE = 0x8,
    ACTIVITY_MAIN_TYPE_EXCHANGE = 0x10,
    ACTIVITY_MAIN_TYPE_RANK_ACHIEVE = 0x20,
    ACTIVITY_MAIN_TYPE_LIVENESS = 0x40,
}

/// <summary>
/// E_ACT_POP_COUNT is 3, the number of members before it, so it can size an array indexed by this
/// enum; a new member has to go above it to keep that true.
/// </summary>
enum ACTIVITY_POP_TYPE
{
    E_ACT_POP_SEIZE,
    E_ACT_POP_GANGLEAGUE,
    E_ACT_POP_GANGDINE,
    E_ACT_POP_COUNT
}

public enum ACTIVITY_PRIZE_STATE
{
    /// <summary>
    /// Although written in hex, these run 0 to 3 in sequence, so a prize is in exactly one state at
    /// a time rather than holding a combination of bits.
    /// </summary>
    ACTIVITY_PRIZE_STATE_NOT_OBTAIN = 0x0,
    ACTIVITY_PRIZE_STATE_ACCEPT_OBTAIN = 0x1,
    ACTIVITY_PRIZE_STATE_HAVE_OBTAIN = 0x2,
    ACTIVITY_PRIZE_STATE_DEAD_TIME = 0x3,
}

public enum ACTIVITY_SHOW_TYPE
{
    ACTIVITY_TYPE_NONE,
    ACTIVITY_TYPE_WEEK_CARD,
    ACTIVITY_TYPE_DAYRECHARGE,
    ACTIVITY_TYPE_WISH,
    ACTIVITY_TYPE_SUPERVALU_GIFT_BAG,
    ACTIVITY_TYPE_OPTIONAL_PAY
}

public enum ACTIVITY_SUB_TYPE
{
    /// <summary>
    /// The members are contiguous from 0 to 56 despite the mix of decimal and hex literals (15 is
    /// followed by 0x10, which is 16), so they are plain codes, not bits.
    /// </summary>
    ACTIVITY_SUB_TYPE_NULL = 0x0,
    ACTIVITY_SUB_TYPE_PLAYER_LEVEL = 0x1,
    ACTIVITY_SUB_TYPE_PLAYER_FIGHT = 0x2,
    ACTIVITY_SUB_TYPE_EQUIP_ENHANCE_LEVEL_SINGLE = 0x3,
    ACTIVITY_SUB_TYPE_EQUIP_ENHANCE_LEVEL_ALL = 0x4,
    ACTIVITY_SUB_TYPE_GANG_LEVEL = 0x5,
    ACTIVITY_SUB_TYPE_PASS_DUPLIACTION = 0x6,
    ACTIVITY_SUB_TYPE_GEM_LEVEL = 0x7,
    ACTIVITY_SUB_TYPE_VIP_LEVEL = 0x8,
    ACTIVITY_SUB_TYPE_PLAYER_TITLE = 0x9,
    ACTIVITY_SUB_TYPE_PLAYER_TALENT = 10,
    ACTIVITY_SUB_TYPE_PLAYER_TALIENT_LEVEL = 11,
    ACTIVITY_SUB_TYPE_SKILL_LEVEL = 12,
    ACTIVITY_SUB_TYPE_TALISMAN = 13,
    ACTIVITY_SUB_TYPE_TALISMAN_LEVEL = 14,
    ACTIVITY_SUB_TYPE_KILL_MONSTER_COUNT = 15,
    ACTIVITY_SUB_TYPE_TASK_COUNT = 0x10,
    ACTIVITY_SUB_TYPE_PASS_DUPLICATION_COUNT = 0x11,
    ACTIVITY_SUB_TYPE_HONOR = 0x12,
    ACTIVITY_SUB_TYPE_BATTLE_POINT = 0x13,
    ACTIVITY_SUB_TYPE_GANG_CONTRIBUTION = 20,
    ACTIVITY_SUB_TYPE_BAG_AMOUNT = 0x15,
    ACTIVITY_SUB_TYPE_EQUIP_RESET_COUNT = 0x16,
    ACTIVITY_SUB_TYPE_TALENT_RESET_COUNT = 0x17,
    ACTIVITY_SUB_TYPE_ARENA_COUNT = 0x18,
    ACTIVITY_SUB_TYPE_GANG_BATTLE_COUNT = 0x19,
    ACTIVITY_SUB_TYPE_FRIEND_COUNT = 0x1a,
    ACTIVITY_SUB_TYPE_ONLINE_TIME = 0x1b,
    ACTIVITY_SUB_TYPE_ACCUMULATE_LOAD_COUNT = 0x1c,
    ACTIVITY_SUB_TYPE_CONTINUE_LOAD_COUNT = 0x1d,
    ACTIVITY_SUB_TYPE_BUY_ITEM_FROM_SHOP = 30,
    ACTIVITY_SUB_TYPE_ONCE_PAY_GOLD = 0x1f,
    ACTIVITY_SUB_TYPE_ACCUMTLATE_PAY_GOLD = 0x20,
    ACTIVITY_SUB_TYPE_COST_GOLD = 0x21,
    ACTIVITY_SUB_TYPE_SILVER = 0x22,
    ACTIVITY_SUB_TYPE_ENHANCE_SUCCESS_RATE = 0x23,
    ACTIVITY_SUB_TYPE_COST_ACTIVE = 0x24,
    ACTIVITY_SUB_TYPE_OUT_EXP = 0x25,
    ACTIVITY_SUB_TYPE_DUPLICATION_EXP = 0x26,
    ACTIVITY_SUB_TYPE_OUT_DROP_ITEM_RATE = 0x27,
    ACTIVITY_SUB_TYPE_OUT_DRIP_COIN_RATE = 40,
    ACTIVITY_SUB_TYPE_DUPLICATION_DROP_ITEM_REATE = 0x29,
    ACTIVITY_SUB_TYPE_DUPLICATION_DROP_COIN = 0x2a,
    ACTIVITY_SUB_TYPE_OBTAIN_GANG_CONTRIBUTE = 0x2b,
    ACTIVITY_SUB_TYPE_SHOP_PRICE = 0x2c,
    ACTIVITY_SUB_TYPE_PVP_SHOP_PRICE = 0x2d,
    ACTIVITY_SUB_TYPE_GANG_LEADER = 0x2e,
    ACTIVITY_SUB_TYPE_GANG_MEMBER = 0x2f,
    ACTIVITY_SUB_TYPE_JIANXIU = 0x30,
    ACTIVITY_SUB_TYPE_MOHU = 0x31,
    ACTIVITY_SUB_TYPE_DAOJI = 50,
    ACTIVITY_SUB_TYPE_QUANHOU = 0x33,
    ACTIVITY_SUB_TYPE_TIME_ZONE = 0x34,
    ACTIVITY_SUB_TYPE_GANE_TITLE = 0x35,
    ACTIVITY_SUB_TYPE_PLAYER_JOB = 0x36,
    ACTIVITY_SUB_TYPE_EXCHANGE_ITEM = 0x37,
    ACTIVITY_SUB_TYPE_PLAYER_CHARM = 0x38,
}

/// <summary>
/// Three sequential states, 0 to 2, with no COUNT member.
/// </summary>
public enum ACTIVTIY_STATE
{
    ACTIVTIY_STATE_NOT_START = 0x0,
    ACTIVTIY_STATE_RUNNING = 0x1,
    ACTIVTIY_STATE_END = 0x2,
}

public enum ATTACK_COMBO_TYPE
{
    COMBO_TYPE_1,
    COMBO_TYPE_2,
    COMBO_TYPE_3
}

public enum ATTACK_RESULT
{
    /// <summary>
    /// As a signed int, -1 has every bit set, so a mask test such as r &amp; 0x100 is nonzero for
    /// RESULT_NONE as well.
    /// </summary>
    RESULT_NONE = -1,
    RESULT_HIT = 0,
    RESULT_MISS = 1,
    RESULT_CRITICAL = 2,
    RESULT_BLOCK_PHY = 3,
    RESULT_BLOCK_SPELL = 4,
    RESULT_SPELL_RESIST = 5,
    RESULT_SPELL_CRITICAL = 6,
    RESULT_SPELL_HIT = 7,
    RESULT_SPELL_HEALTH = 8,
    RESULT_SPELL_DOT = 9,
    RESULT_SPELL_HOT = 10,
    RESULT_SPELL_HEALTH_CRITCIAL = 11,
    RESULT_BACKUP_HP = 12,
    RESULT_BACKUP_MP = 13,
    /// <summary>
    /// The values from here down sit above the low byte; 0x102 is 0x100 | RESULT_CRITICAL (2), and
    /// r &amp; 0xFF recovers 2 from it.
    /// </summary>
    RESULT_CRITICAL_KNOWING = 0x100,
    RESULT_CRITICAL_KNOWING_CRITICAL = 0x102,
    RESULT_CRITICAL_THUNDER = 0x200,
    /// <summary>
    /// 0x300 equals 0x100 | 0x200, so testing r &amp; 0x100 is also true for RESULT_CRITICAL_FATAL,
    /// not only for the KNOWING values.
    /// </summary>
    RESULT_CRITICAL_FATAL = 0x300,
    RESULT_IGNORE_DEFENCE = 0x400,
    /// <summary>
    /// 0x402 is 0x400 | RESULT_CRITICAL (2), following the same pattern as 0x102.
    /// </summary>
    RESULT_IGNORE_DEFENCE_CRITICAL = 0x402
}

public enum ATTRIB_TYPE
{
    /// <summary>
    /// Numbering is implicit from 0, making ATT_TYPE_COUNT 20; inserting a member anywhere
    /// renumbers every member after it.
    /// </summary>
    ATT_TYPE_BASE,
    ATT_TYPE_EQUIP,
    ATT_TYPE_SKILL,
    ATT_TYPE_TALENT,
    ATT_TYPE_TALISMAN,
    ATT_TYPE_TITLE,
    ATT_TYPE_MOUNT,
    ATT_TYPE_GEM,
    ATT_TYPE_PURIFY,
    ATT_TYPE_HORCRUXES,
    ATT_TYPE_MONSTERMANUAL,
    ATT_TYPE_PRESTIGE,
    ATT_TYPE_ALCHEMY,
    ATT_TYPE_ELF,
    ATT_TYPE_WING,
    ATT_TYPE_ANGEL,
    ATT_TYPE_FASHION,
    ATT_TYPE_CAREERS_CHANGE,
    ATT_TYPE_ROYALROAD,
    ATT_TYPE_BUFF,
    ATT_TYPE_COUNT
}

public enum AccountType
{
    /// <summary>
    /// Implicit values 0 to 7 in declaration order, so the order of this list is the numeric value.
    /// </summary>
    AT_LOCAL,
    AT_ALGAME,
    AT_SPRING_GAME,
    AT_FU_GAME,
    AT_YT,
    AT_IQIYI_GAME,
    AT_SOLDEVIK_ONESTORE,
    AT_SOLDEVIK_GOOGLE
}

enum ActDefendError
{
    /// <summary>
    /// Ten consecutive codes from 0xd48 to 0xd51; success results such as Error_Reward_Get_Suc and
    /// Error_Wipe_Ok share the range with the failures.
    /// </summary>
    Error_Defend_None = 0xd48,
    Error_Reward_None = 0xd49,
    Error_Reward_Got = 0xd4a,
    Error_Reward_Can_Not_Get = 0xd4b,
    Error_Reward_Get_Suc = 0xd4c,
    Error_Reward_Get_Fail = 0xd4d,
    Error_Wipe_Ok = 0xd4e,
    Error_Wipe_WaveRecordErr = 0xd4f,
    Error_Wipe_NotEnoughtMoney = 0xd50,
    Error_Wipe_NotEnoughTimes = 0xd51
}

enum ActInspireSubType
{
    e_Act_Inspire_SubType_None,
    e_Act_Inspire_SubType_Gold,
    e_Act_Inspire_SubType_Diamond
}

enum ActInspireType
{
    e_Act_Inspire_Type_Exp,
    e_Act_Inspire_Type_EndlessAbyss,
    e_Act_Inspire_Type_MultiTower
}

public enum ActivationCodeError
{
    /// <summary>
    /// Six consecutive codes from 0x10cc to 0x10d1, with the success code first.
    /// </summary>
    ActivationCodeSucess = 0x10cc,
    ActivationCodeFatalError = 0x10cd,
    ActivationCodeNotExist = 0x10ce,
    ActivationCodeBatchIsUsed = 0x10cf,
    ActivationCodeIsUsed = 0x10d0,
    ActivationCodeBagFull = 0x10d1
}

enum ActivityError
{
    /// <summary>
    /// Eight consecutive codes from 0x1194 to 0x119b, success first.
    /// </summary>
    ACTIVITY_ERR_SUCCESS = 0x1194,
    ACTIVITY_ERR_FAILED = 0x1195,
    ACTIVITY_ERR_NOT_EXIST = 0x1196,
    ACTIVITY_ERR_ACTIVITY_NOT_START = 0x1197,
    ACTIVITY_ERR_ACTIVITY_END = 0x1198,
    ACTIVITY_ERR_PRIZE_NOT_EXIST = 0x1199,
    ACTIVITY_ERR_PRIZE_HAVE_OBTAIN = 0x119a,
    ACTIVITY_ERR_PRIZE_CONDITION_NOT_SATISFY = 0x119b
}

enum AngelError
{
    /// <summary>
    /// Seventeen consecutive codes from 0x14b4 to 0x14c4, with the OK code first.
    /// </summary>
    ANGEL_ERROR_OK = 0x14b4,
    ANGEL_ERROR_ANGEL_TYPE_NONE = 0x14b5,
    ANGEL_ERROR_ANGEL_ACTIVATE_ALREADY = 0x14b6,
    ANGEL_ERROR_NOT_ENOUGH_ITEM = 0x14b7,
    ANGEL_ERROR_CONFIG_ERROR = 0x14b8,
    ANGEL_ERROR_NOT_ACTIVATE = 0x14b9,
    ANGEL_ERROR_ANGELATT_NOT_FIND = 0x14ba,
    ANGEL_ERROR_ANGEL_MAX_LEVEL = 0x14bb,
    ANGEL_ERROR_SWORD_ACTIVATE_ALREADY = 0x14bc,
    ANGEL_ERROR_SWORD_NOT_ACTIVATE = 0x14bd,
    ANGEL_ERROR_SWORD_MAX_LEVEL = 0x14be,
    ANGEL_ERROR_MARK_LEVEL_MISSMATCH = 0x14bf,
    ANGEL_ERROR_MARK_MAX_LEVEL = 0x14c0,
    ANGEL_ERROR_MARKSLOT_INVALID = 0x14c1,
    ANGEL_ERROR_PRE_ANGEL_MISSMATCH = 0x14c2,
    ANGEL_ERROR_ANGEL_STAGE_MISMATCH = 0x14c3,
    ANGEL_ERROR_NOT_ENOUGH_GOLD = 0x14c4
}

public enum ArenaError
{
    /// <summary>
    /// Seven consecutive codes from 0x76c to 0x772.
    /// </summary>
    YourTeamNotInQueueAnymore = 0x76c,
    InvalidArenaType = 0x76d,
    InvalidMemberCount = 0x76e,
    AlreadyInArenaQueue = 0x76f,
    AlreadyArenaFighting = 0x770,
    LevelNoEnough = 0x771,
    ArenaNotOpen = 0x772,
}

public enum ArenaMode
{
    Arena_Mode_Ease,
    Arena_Mode_Ladder,
    /// <summary>
    /// Arena_Mode_Count is 2, the number of modes above it.
    /// </summary>
    Arena_Mode_Count,
}

public enum ArenaPlayerState
{
    Arena_Player_None,
    Arena_Player_Enter,
    Arena_Player_Leave,
    Arena_player_Dead,
}

enum ArenaRewardError
{
    /// <summary>
    /// Five consecutive codes from 0x157c to 0x1580, with the OK code first.
    /// </summary>
    ARENA_REWARD_ERROR_OK = 0x157c,
    ARENA_REWARD_ERROR_IS_NOT_TIME = 0x157d,
    ARENA_REWARD_ERROR_NOT_ACHIEVEMENT = 0x157e,
    ARENA_REWARD_ERROR_ALREADY_ACHIEVEMENT = 0x157f,
    ARENA_REWARD_ERROR_NOT_FIND = 0x1580
}
public enum ArenaState
{
    Arena_None,
    Arena_WatingQueue,
    Arena_Enter,
}

public enum ArenaTeamSide
{
    /// <summary>
    /// teamBegin and teamBlue both equal 0, so a loop from teamBegin up to teamCount (2) visits
    /// blue and then red. Enum.ToString on 0 may return either name.
    /// </summary>
    teamInvalid = -1,
    teamBegin = 0,
    teamBlue = 0,
    teamRed = 1,
    teamCount = 2
}

public enum ArenaType
{
    /// <summary>
    /// eArenaTypeBegin is an alias of e1V1 (both 0), and eArenaCount is 5, one past eGangVGang.
    /// </summary>
    eArenaTypeBegin = 0,
    e1V1 = 0,
    e2V2 = 1,
    e3V3 = 2,
    e4V4 = 3,
    eGangVGang = 4,
    eArenaCount = 5
}

/// <summary>
/// As a value type, assigning an AttrPair copies both fields, so changing the copy leaves the
/// original unchanged.
/// </summary>
public struct AttrPair
{
    public uint id;
    public uint value;
}

enum Attributes
{
    /// <summary>
    /// 22 single-bit flags from 0x1 up to 0x200000; for example, PASSIVE | DEBUFF is 0x4 | 0x20 =
    /// 0x24, and each flag is tested with value &amp; flag.
    /// </summary>
    ATTRIBUTES_NULL = 0x0,
    ATTRIBUTE_ON_NEXT_ATTACK = 0x1,
    ATTRIBUTE_NEED_LEARNED = 0x2,
    ATTRIBUTE_PASSIVE = 0x4,
    ATTRIBUTE_BIND_TO_EQUIPMENT = 0x8,
    ATTRIBUTE_DISABLE_IN_COMBAT = 0x10,
    ATTRIBUTE_DEBUFF = 0x20,
    ATTRIBUTE_CAN_BE_SILENCED = 0x40,
    ATTRIBUTE_NO_AUTO_ATTACK = 0x80,
    ATTRIBUTE_TRIGGER_GLOBALCD_ON_FINISHED = 0x100,
    ATTRIBUTE_CANT_AFFECT_HIGHER_LEVEL = 0x200,
    ATTRIBUTE_TALENT_SPELL = 0x400,
    ATTRIBUTE_NEED_HURT = 0x800,
    ATTRIBUTE_NEED_POWER_LACK = 0x1000,
    ATTRIBUTE_KEEP_AFTER_DEAD = 0x2000,
    ATTRIBUTE_TIME_UNLIMIT = 0x4000,
    ATTRIBUTE_CONTROL_UNLIMIT = 0x8000,
    ATTRIBUTE_NEED_SEL_TARGET = 0x10000,
    ATTRIBUTE_ETHEREAL_SPELL = 0x20000,
    ATTRIBUTE_SERVER_TRIGER = 0x40000,
    ATTRIBUTE_CAN_BE_STACKED = 0x80000,
    ATTRIBUTE_COST_PERCENT = 0x100000,
    ATTRIBUTE_TIME_OVERLAP = 0x200000
}

public enum AuctionError
{
    /// <summary>
    /// Twenty-nine consecutive codes from 0x708 to 0x724; success codes (Auction_Success,
    /// Auction_Mark_Success) appear both at the start and partway through the range.
    /// </summary>
    Auction_Success = 0x708,
    Auction_Error = 0x709,
    Auction_CantBySelf = 0x70a,
    Auction_NotEnoughMoney = 0x70b,
    Auction_CantFindItem = 0x70c,
    Auction_NoItem = 0x70d,
    Auction_CancelFiled = 0x70e,
    Auction_NoPlayer = 0x70f,
    Auction_BNFailed = 0x710,
    Auction_HaveBid = 0x711,
    Auction_BidFailed = 0x712,
    Auction_BidMoneyTooFew = 0x713,
    Auction_Item_Bind = 0x714,
    Auction_Item_Locked = 0x715,
    Auction_ItemStorage_NotEnough = 0x716,
    Auction_ItemStorage_Split_Err = 0x717,
    Auction_Money_NotEnough_Num = 0x718,
    Auction_Money_Silver_NotEnough = 0x719,
    Auction_Item_Cooling = 0x71a,
    Auction_Item_Advertizing = 0x71b,
    Auction_Partner_Not_Free = 0x71c,
    Auction_Partner_Is_Lock = 0x71d,
    Auction_Partner_Quality_NotEnough = 0x71e,
    Auction_Max_Auction = 0x71f,
    Auction_Need_Refresh = 0x720,
    Auction_Mark_Failed = 0x721,
    Auction_Mark_Success = 0x722,
    Auction_Max_Mark = 0x723,
    Auction_ItemLock = 0x724
}

public enum AudioPickSubItemMode
{
    Disabled,
    Random,
    RandomNotSameTwice,
    Sequence,
    SequenceWithRandomStart,
    AllSimultaneously,
    TwoSimultaneously
}

public enum AudioSubItemType
{
    Clip,
    Item
}
/// <summary>
/// A struct, so assigning it copies all five fields, and changing a field on the copy does not
/// alter the original.
/// </summary>
public struct AutoActionCombat
{
    public QuestLog m_questLog;
    public float m_LastTouchAvoidAutoCombatTime;
    public int m_AutoCombatTargetCreatureTemplateId;
    public bool m_CanCastSpellInAutoCombat;
    public float m_ReFindTargetTime;
}

public enum AwardType
{
    baseAward,
    randomAward
}

public enum BUILD_TYPE
{
    BUILD_MAIN,
    BUILD_CASH,
    BUILD_FLAG,
    BUILD_GARDEN,
    BUILD_SECRET,
    BUILD_STORE,
    BUILD_STOREAGE,
    BUILD_QUEST,
    BUILD_ATTACK,
    BUILD_DEFEND,
    BUILD_CRYSTAL,
    BUILD_ARROW,
    BUILD_ARMOURY,
    /// <summary>
    /// Implicit numbering makes BUILD_COUNT 13, the number of building kinds above it.
    /// </summary>
    BUILD_COUNT
}

enum BattleCountryError
{
    /// <summary>
    /// Seventeen consecutive codes from 0x8fc to 0x90c; both BATTLE_OK and BATTLE_CREATURE_OK lie
    /// inside the range.
    /// </summary>
    BATTLE_OK = 0x8fc,
    BATTLE_MONEY_NOT_ENOUGH = 0x8fd,
    BATTLE_APPLY_FULL = 0x8fe,
    BATTLE_HAS_BEGIN = 0x8ff,
    BATTLE_NOT_MASTER = 0x900,
    BATTLE_HAS_MASTER = 0x901,
    BATTLE_HAS_WORSHIP = 0x902,
    BATTLE_HAS_SUBTITLE = 0x903,
    BATTLE_NO_PERMISSION = 0x904,
    BATTLE_GANG_ERROR = 0x905,
    BATTLE_CREATURE_NUM_LIMIT = 0x906,
    BATTLE_CREATURE_CURRENT_LIMIT = 0x907,
    BATTLE_CREATURE_OK = 0x908,
    BATTLE_CREATURE_ERROR = 0x909,
    BATTLE_PLAYER_COUNT_LIMIT = 0x90a,
    BATTLE_NO_ENTER_AUTHORITY = 0x90b,
    BATTLE_WAR_NOT_START = 0x90c
}

public enum BattleGroudState
{
    /// <summary>
    /// Implicit values 0 to 5, in declaration order.
    /// </summary>
    eUnInit,
    eStarting,
    ePreparing,
    eFighting,
    eFinished,
    eClosed
}

enum BiaoJuColorType
{
    /// <summary>
    /// E_BIAOJU_COLOR_BEGIN takes the implicit value 0 and E_BIAOJU_COLOR_GREEN is set to 0
    /// explicitly, so the two are aliases; COUNT is 4.
    /// </summary>
    E_BIAOJU_COLOR_BEGIN,
    E_BIAOJU_COLOR_GREEN = 0,
    E_BIAOJU_COLOR_BLUE = 1,
    E_BIAOJU_COLOR_PURLE = 2,
    E_BIAOJU_COLOR_GOLD = 3,
    E_BIAOJU_COLOR_COUNT = 4
}
