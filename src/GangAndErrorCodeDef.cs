/// <summary>
/// Declares the shared numeric codes for gang activity, membership, titles and errors, plus the
/// login-stage opcodes. GErrorCode lays the error space out in blocks, and GachaError and GangError
/// start exactly at their block's Begin value (4000 and 1400), so one integer reads the same
/// against both enums. Most members take implicit values, so each number depends on position:
/// inserting or reordering an entry renumbers every entry after it.
/// </summary>
public enum GGTYPE	//活动任务类型
{
	GG_EVEYDAYMUSTDO = 0,	//每日必做
	GG_LEVELGROWUP,		//等级成长
	GG_CAPACITYGROWUP,	//战力成长
	/// <summary>
	/// GG_COUNT takes the value 3, one past the last real kind, because the three kinds before it
	/// count up from 0.
	/// </summary>
	GG_COUNT
};

public enum GANG_REFRESH_MEMBER	//改帮派后刷新成员类型
{
	E_GRM_ADD = 0, //添加成员
	E_GRM_UPDATE, //更新成员数据
    E_GRM_REMOVE, //删除成员
};

//帮派职位属性
public enum GANG_TITLE_TYPE : uint
{
	/// <summary>
	/// The low 16 bits hold a department and the high 16 bits a rank, so one uint can carry both.
	/// For example, TT_DEPARTMASTER | TT_DEP_WHITETIGER is 0x00050300; masking it with TT_MAIN_MASK
	/// gives 0x00050000, and masking it with TT_DEP_MASK gives 0x00000300. The uint base is
	/// required because TT_MAIN_MASK, 0xffff0000, is larger than int.MaxValue.
	/// </summary>
	TT_NONE				= 0x00000000,
	TT_DEP_DRAGONAZUR	= 0x00000100,	//青龙
	TT_DEP_OISEAUVERMILLON = 0x00000200, //朱雀
	TT_DEP_WHITETIGER		= 0x00000300, //白虎
	TT_DEP_TORTOISE			= 0x00000400, //玄武
	TT_DEP_MASK			= 0x0000ffff,

	TT_STUDENT			= 0x00010000,	//弟子
	TT_MEMBER			= 0x00020000,	//成员
	TT_MAINMEM			= 0x00030000,	//精英
	TT_SUBDEPARTMASTER	= 0x00040000,	//堂副
	TT_DEPARTMASTER		= 0x00050000,	//堂主
	TT_ELDER			= 0x00060000,	//长老
	TT_SUBMASTER		= 0x00070000,	//副帮主
	TT_MASTER			= 0x00080000,	//帮主
	TT_MAIN_MASK		= 0xffff0000,
};

//帮派职位最大数量
public enum GANG_TITLE_MAX_NUM
{
	/// <summary>
	/// Several limits share the value 1, which C# allows, but Enum.GetName or ToString on 1 may
	/// return any of those names, so compare numbers rather than names.
	/// </summary>
	TN_MASTER_MAX_NUM		= 1,		//帮主
	TN_SUBMASTER_MAX_NUM	= 1,		//副帮主
	TN_ELDER_MAX_NUM		= 3,		//长老
	TN_DEPARTMASTER_NUM		= 1,		//堂主
	TN_SUBDEPARTMASTER_NUM	= 1,		//堂副
	TN_MAINMEM_MAX_NUM		= 20,		//精英
	TN_MEMBER_MAX_NUM		= 0x7fffffff/*无上限*/,		//成员
	TN_STUDENT_MAX_NUM		= 0x7fffffff,		//弟子
};

public enum GErrorCode
{
	/// <summary>
	/// Implicit members count up from the last explicit value: CommonError is 1, ComsumeFailed is 3
	/// and NetCommandSuccess is 12. The session-kick run ends with SessionOverMaxNum at 40, still
	/// below OSP_BEGIN at 50, so each run must stay short enough not to reach the next explicit
	/// start.
	/// </summary>
	CommonSuccess = 0,
	CommonError,
	CantFindPlayer,
	ComsumeFailed,

	NetCommandBegin = 10,
	NetCommandUnhandled,
	NetCommandSuccess,

	SessionHandleBegin = 20,
	SessionHandleKill,
	SessionHandleWarning,
	SessionHandleError,
	SessionHandleUnhandle,
	SessionHandleSuccess,
	SessionHandlePending,

	SessionKickNormal = 30,
	SessionKickByGM,
	SessionKickMapServerExit,
	SessionKickAccountRelogin,
	SessionKickInitDataError,
	SessionKickDataError,
	SessionKickTimeOut,
	SessionKickMaintenance,
	SessionKickHacker,
	SessionKickOverBuffer,
	SessionOverMaxNum,

	OSP_BEGIN = 50,
	OSP_SAVE_ERROR,
	SessionKickEnterMapFailed,

	/// <summary>
	/// Most Begin values from here are 100 apart, and subsystem error enums start at their block's
	/// value, as InsRoomError does at 2100.
	/// </summary>
	LoginBegin				= 100,
	LoginBeginExt			= 200,
	CharacterBegin			= 300,
	CharacterBeginExt		= 400,
	ItemBegin				= 500,
	ItemBeginExt			= 600,
	QuestBegin				= 700,
	QuestBeginExt			= 800,
	SpellBegin				= 900,
	SpellBeginExt			= 1000,
	ChatBegin				= 1100,
	TeamBegin				= 1200,
	SocialBegin				= 1300,
	GangBegin				= 1400,
	CombatBegin				= 1500,
	PlayerTradeBegin		= 1600,
	TalentBegin				= 1700,
	AuctionBegin			= 1800,
	ArenaBegin				= 1900,
	SendGiftBegin			= 2000,
	RoomBegin				= 2100,
	InvestBegin				= 2200,
	BattleCountryBegin		= 2300,
	PlayerInfoBegin			= 2400,
	OtherErrorBegin			= 2500,
	TreasureMapBegin		= 2600,
	WzyBegin				= 2700,
	SMSBegin				= 2800,
	SeizesBegin				= 2900,
	GangLeagueBegin			= 3000,
	CampBegin				= 3100,
	ElfBegin				= 3200,
	WingBegin				= 3300,
	ActDefendBegin			= 3400,
	InspireBegin			= 3500,
	TimesDataBegin			= 3600,
	OperationBegin			= 3700,
	DineBegin				= 3800,
	SoloBegin				= 3900,
	GachaBegin				= 4000,
	BiaoJuBegin				= 4100,
	InAppPurchaseBuyBegin	= 4200,
	ActivationCodeBegin		= 4300,
	TalismanBegin			= 4400,
	ActivityBegin			= 4500,
	MarryBegin				= 4600,
	LotteryBegin			= 4700,
	ModuleBegin				= 4900,
	LittleGameBegin			= 5000,
	TreasureHuntBegin		= 5100,
	DivineBegin				= 5200,
	AngelBegin				= 5300,
	FashionBegin			= 5400,
	ArenaRewardBegin		= 5500,
	GangMonsterIntrusionBegin = 5600,
	GangRobTreasureBegin	= 5700,
	PlayerWanderBegin		= 5800,
	CrossBegin				= 5900,
	TournamentBegin			= 6000,
	InscriptionBegin		= 6100,
	InscriptionEnd			= 6200,
};

internal enum GLOBAL_OPCODE
{
	/// <summary>
	/// Opcodes start at 3 and take consecutive values in declaration order, from CL_PING at 3 to
	/// LC_PHONE_BIND_RESP at 31. CL_COUNT is 32, one past the last opcode, and not the number of
	/// opcodes.
	/// </summary>
	CL_PING = 3,
	CL_PONG,
	CL_HELLO_SERVER,
	CL_HELLO_CLIENT,
	CL_ACCOUNT_LOGIN,
	LC_ACCOUNT_LOGIN_RESP,
	CL_ACCOUNT_LOGOUT,
	LC_ACCOUNT_LOGOUT_RESP,
	CL_ACCOUNT_REGISTER,
	LC_ACCOUNT_REGISTER_RESP,
	CL_GET_SERVER_LIST,
	LC_GET_SERVER_LIST_RESP,
	LC_ENTER_MAP,
	CL_KICK,
	CL_RES_SERVER,
	LC_RES_SERVER_RESP,
	CL_ACCOUNT_LOGIN_TOKEN,
	CL_ACCOUNT_LOGIN_TOKEN_RESP,
	LC_SEND_RECOMMAND_LIST,
	LC_SEND_ACCOUNT_CREATE,
	LC_NOTICE_PUSH,
	CL_NOTICE_REQUEST,
	LC_KEEP_ACTIVE,
	CL_GET_CHARACTER_LIST,
	LC_GET_CHARACTER_LIST_RESP,
	CL_YODA_SDK_PRE_LOGIN,
	LC_YODA_SDK_PRE_LOGIN_RESP,
	CL_PHONE_BIND,
	LC_PHONE_BIND_RESP,
	CL_COUNT,
};

internal enum GachaError
{
	/// <summary>
	/// GACHA_ERROR_NONE shares 4000 with GErrorCode.GachaBegin, and the run ends at
	/// GACHA_ERROR_LUCKY_TURN_CLOSE, which is 4013.
	/// </summary>
	GACHA_ERROR_NONE = 4000,
	GACHA_ERROR_MONEY_NOT_ENOUGH,
	GACHA_ERROR_JADE_NOT_ENOUGH,
	GACHA_ERROR_ITEM_NOT_ENOUGH,
	GACHA_ERROR_NO_SPACE,
	GACHA_ERROR_CONFIG_ERROR,
	GACHA_ERROR_SERVER_LIMIT,
	GACHA_ERROR_PERSON_LIMIT,
	GACHA_ERROR_DISABLE,
	GACHA_ERROR_POINT_RECEDE_ALREADY,
	GACHA_ERROR_NOT_ENOUGH_POINT,
	GACHA_ERROR_LOTTER_BAG_NO_SPACE,
	GACHA_ERROR_LUCKY_TURN_BAG_NO_SPACE,
	GACHA_ERROR_LUCKY_TURN_CLOSE,
};

public enum GangActivityType
{
	GANG_ACTIVITY_TRAIN = 0,
	GANG_ACTIVITY_BOSS,
	GANG_ACTIVITY_DINE,
};

internal enum GangError
{
	/// <summary>
	/// GANG_SUCCESS shares 1400 with GErrorCode.GangBegin, and the sixty entries run to
	/// GANG_SAME_FLAG at 1459, inside the block that ends before CombatBegin at 1500.
	/// </summary>
	GANG_SUCCESS = 1400,
	GANG_NOT_EXIST,
	GANG_PLAYER_IN_SAME,
	GANG_PLAYER_HAS_GANG,
	GANG_MEMBER_FULL,
	GANG_NOT_AUTHORITY,
	GANG_TITLE_FULL,
	GANG_LEVELUP_FULL,
	GANG_MONEY_NO_ENOUGH,
	GANG_LEVELUP_WAIT_FINISHED,
	GANG_LEVELUP_SUBBUILD_NO_ENOUGH,
	GANG_LEVELUP_MAINBUILD_NO_ENOUGH,
	GANG_QUIT_HAS_QUEST,
	GANG_ACITITY_FINISHED,
	GANG_NOT_INGANGMAP,
	GANG_LEVEL_NO_ENOUGH,
	GANG_QUIT_NO_TIME,
	GANG_LIMIT_LEVEL,
	GANG_SAME_NAME,
	GANG_COMBAT_OVERFLOW_MAX,
	GANG_AUTO_OTHER_HAS_GANG,
	GANG_COMBAT_NOT_PLAYER,
	GANG_ARENA_NOT_OPEN,
	GANG_NAME_INVAILD,
	GANG_MEMBER_IN_GANG_ARENA,
	GANG_INSTANCE_NOT_OPEN,
	GANG_STORE_ITEM_LACK,
	GANG_STORE_CURRENCY_LACK,
	GANG_STORE_GANGSTORE_LIMIT,
	GANG_DEMISE_PROTECTED,
	GANG_STORE_ORDER_PROCESSING,
	GANG_STORE_MAX_COUNT,
	GANG_APPLY_MAX_COUNT_LIMIT,
	GANG_APPLY_NO_TIME,
	GANG_APPLY_MEMBER_OFFLINE,
	GANG_CALL_HELP_REPEAT,
	GANG_DECLARATION_INVAILD,
	GANG_NOTICE_INVAILD,
	GANG_STORE_WEAKNESS,
	GANG_CREATE_CURRENCY_LACK,
	GANG_HELP_MATERIAL_LIMIT,
	GANG_MATERIAL_ITEM_LACK,
	GANG_HELP_PURE_OVER_LIMIT,
	GANG_HELP_POWER_LACK,
	GANG_CASH_LACK,
	GANG_AUCTION_MONEY_LACK,
	GANG_AUCTION_BUY_MORE_THAN_ONCE,
	GANG_ITEM_HAS_IN_AUCTION,
	GANG_BUY_AUCTION_JOINTIME_LIMIT,
	GANG_IN_WILD_BOSS,
	GANG_STORAGE_ITEM_NOT_EXIST,
	GANG_STORAGE_ITEM_IN_USE,
	GANG_STORAGE_ITEM_NOT_ENOUGH,
	GANG_KICK_LIMIT,
	GANG_CHANGE_TITLE_LIMIT,
	GANG_AUCTION_COUNT_LIMIT,
	GANG_KICK_LIMIT_GANGBATTLE,
	GANG_QUICK_LIMIT_GANGBATTLE,
	GANG_DISMISS_LIMIT_GANGBATTLE,
	GANG_SAME_FLAG,
};

public enum GangInstanceState
{
	NotOpen = 0,
	Open,
	Finished,
};
