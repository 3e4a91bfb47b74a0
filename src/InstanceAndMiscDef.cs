/*
 * Collects small shared definitions: gang message and storage kinds, head-tip and Guid_Type kinds,
 * horn message kinds, packet header flags, hint kinds, result codes for purchase, room,
 * inscription and inspire, score grades and channel-interrupt kinds. It also declares two download
 * callback delegates and a component-registration interface. The System import supplies Type for
 * the interface, and the UnityEngine import supplies WWW for the download delegate. Each
 * result-code enum starts at its GErrorCode block value and ends below the next block, so its
 * numbers do not overlap other subsystems' codes.
 */
using System;
using UnityEngine;

/// <summary>
/// A default GuestData has a null name and a cls of 0, so code that reads name must handle null.
/// </summary>
public struct GuestData
{
    public string name;
    public uint cls;
};

public enum GangMsgType
{
    ADD_MEMBER_INVITE = 0,//申请加入
    ADD_MEMBER_AUTO,//自动加入，不需要玩家同意
    QUIT_GANG,//退出帮派
    KICK_MEMBER,//踢出帮派
    RISE_TITLE,//提升职位 rise减小
    RISE_SUB_TITLE,//提升副帮主
    MOD_MASTER,//将自己的帮主职位转让
    DISMISS_GANG,//解散帮派
    ASSASSION_REFRESH,//成员左上角显示物资可能刷新，个人可能有新的物资
    GANG_INTRSION,//帮派怪物来袭
    NORMAL_MSG,// normal message
};
public enum GangStorageType
{
	Gang_Auction = 0,
	Gang_Storage,
	Gang_Count,
};
public enum HeadTipType
{
    CriticalStrike = 0,	// 暴击
	BeCriticalStrike,
    Attack,
	BeAttack,
    Dodge,
    Recover,
    Exp,
}

/// <summary>
/// Values run from GT_PARTNER at 0 to GT_ADVENTURE at 19, and GT_END is 20, one past the last
/// entry. The blank lines only group entries and do not affect numbering.
/// </summary>
public enum Guid_Type
{
	GT_PARTNER = 0,	// 伙伴
	GT_SKILL, //技能
	GT_MERIDIAN,//经脉

	GT_LEGENDARYWEAPON,//神兵
	GT_HIDDENWEAPON, //暗器
	GT_FAMOUSPERSON, //名人堂

	GT_CAMP, //阵营
	GT_TASK, //成长任务
	GT_GANG, //帮派

	GT_HOMELAND, //家园
	GT_EXCHANGE, //帮派商店

	GT_SECRETBOOK, //帮派秘籍
	GT_SETTING, //设置

	GT_ANNOUNCEMENT, //公告
	GT_PLAYER, //玩家
	GT_BACKPACK,//背包

	GT_STRENGTHEN, //强化
	GT_SHARE, //分享
	GT_KEFU, //客服
	GT_ADVENTURE, //奇遇
	GT_END,
};

public enum HORN_MESSAGE_TYPE
{
    HMESSAGE_LOTTERY_GET_ITEM = 0,
    HMESSAGE_LOTTERY_GET_PARTNER,
    HMESSAGE_EQUIPSTRENGTHEN_OVER20,
    HMESSAGE_EQUIPSTRENGTHEN_OVER30,
    HMESSAGE_PARTNER_GET_LAST_SKILL,
    HMESSAGE_SCHOOL_SKILL_OVER_3STARS,
    HMESSAGE_LOOP_QUEST_GET_ITEM,
    HMESSAGE_LOOP_QUEST_GET_PARTNER,
    HMESSAGE_LOTTERY_TIGER,
    HMESSAGE_LOTTERY_TORTOISE,
    HMESSAGE_FINISH_GANG_MATERIAL,
    HMESSAGE_EXPERIENCE_RAIN_GET_ITEM,
    HMESSAGE_PICKUP_EXPRAIN_REWARD_BOX,
    HMESSAGE_BUY_DISCOUNT_GET_ITEM,
    HMESSAGE_WORLD_QUESTION_GET_ITEM,
    HMESSAGE_FIRST_PAY,
    HMESSAGE_FISHING,
};

/// <summary>
/// Both delegates return nothing. The first receives the UnityEngine WWW object, so a handler can
/// read what was fetched, and the second takes no arguments.
/// </summary>
public delegate void HandleFinishDownload(WWW www);
public delegate void HandleDownLoadFunc();

public enum HappyPlantRewardType
{
    RewardItem = 0,
    DoubleExp,
    DoubleDungeonLoot,
    BossReset,
};

public enum HeadFlag
{
    /// <summary>
    /// The header flags are separate bits, so they combine with OR: compress plus encrypt is 1 | 4
    /// = 5, and a test uses (value &amp; HEAD_FLAG_ENCRYP) != 0. The enum has no [Flags] attribute,
    /// so ToString on 5 prints the number.
    /// </summary>
    HEAD_FLAG_COMPRESS = 1,
    HEAD_FLAG_MULTI = 2,
    HEAD_FLAG_ENCRYP = 4,
};

public enum HintType
{
    benefits = 0,
    friend,
    mail,
    marriage,
    wedding,
    flashSale,
};

/// <summary>
/// An implementer returns a Type from GetRegisteredComponentBaseClassType; the interface fixes only
/// that signature.
/// </summary>
public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}

public enum InAppPurchaseBuyError
{
    INAPPPURCHASE_BUY_OK        = 4200,
    INAPPPURCHASE_BUY_CANCEL    = 4201,
    INAPPPURCHASE_BUY_FAIL      = 4202,
}

public enum INDUSTRY_BUILD_STATE
{
    INDUSTRY_NOT_BUILDING = 0,
    INDUSTRY_BUILDING,
};

public enum INDUSTRY_HELP_STATE
{
    INDUSTRY_NOT_HELPING = 0,
    INDUSTRY_HELPING,
};

public enum InsRoomError
{
    /// <summary>
    /// Room and instance results share one numbering, from 2100 up to InsErrorEnterFail at 2165.
    /// There are three success values: EnterRoomError_Ok at 2100, LeaveRoomError_Ok at 2109 and
    /// InsErrorOK at 2113, so comparing with the first value alone cannot detect success.
    /// </summary>
    EnterRoomError_Ok = 2100,
    EnterRoomError_Exist,
    EnterRoomError_NotExist,
    EnterRoomError_MaxPlayer,
    EnterRoomError_WaitConfirm,
    EnterRoomError_WaitMaxPlayer,
    EnterRoomError_Deny,
    EnterRoomError_Other,
    InsErrorMaxPlayer,
    LeaveRoomError_Ok,
    LeaveRoomError_Other,
    CreateRoomError_Exist,
    CreateRoomError_Other,
    InsErrorOK,
    InsErrorLevel,
    InsErrorInCombat,
    InsErrorOffLine,
    InsErrorDead,
    InsErrorInInstance,
    InsErrorInArena,
    InsErrorFact,
    InsErrorEnterTimes,
    InsErrorResetTime,
    InsErrorItem,
    InsErrorTLItem,
    InsErrorClass,
    InsErrorBindSilver,
    InsErrorBindGold,
    InsErrorGoldMoney,
    InsErrorInPower,
    InsErrorNoMap,
    InsErrorTeamMemberNotEnough,
    InsErrorType,
    InsErrorPlayerLevelMinLimit,
    InsErrorPlayerLevelMaxLimit,
    InsErrorMaxPlayerLimit,
    InsErrorNoQuest,
    InsErrorOutPower,
    InsErrorNotActiveMap,
    InsErrorOutVigor,
    InsErrorBabelFloorNotFinish,
    InsErrorNeedBuyEnterTimes,
    InsErrorBiaoJuRunning,
    InsErrorNoWZYTimes,
    InsErrorWZYFreeze,
    InsErrorShiMenJinDiLevelLimit,
    InsErrorShiMenJinDiLevelErr,
    InsErrorShiMenJinDiGetWipeOutRewardErr,
    InsErrorShiMenJinDiIsFinsh,
    InsErrorShiMenJinDiIsCooling,
    InsErrorShiMenJinDiMapInfoErr,
    InsErrorShiMenJinDiWipeAlready,
    InsErrorShiMenJinDiWipeIsNotFinsh,
    InsErrorWzyInForbidTime,
    InsErrorIronTicketDifficultErr,
    InsErrorSeizes,
    InsErrorInTeleport,
    InsErrorGangLeague,
    InsErrorMapIsBeingChallenged,
    InsErrorNoRewardCount,
    InsErrorRes,
    InsErrorVipLevelNotEnough,
    InsErrorBossTreasureTimeNotEnough,
    InsErrorIsInTeam,
    InsErrorWaitingCheck,
    InsErrorEnterFail,
};

internal enum InscriptionError
{
    INSCRIPTION_OK = 6100,
    INSCRIPTION_UN_ENABLE,
    INSCRIPTION_INVALID_SLOT,
    INSCRIPTION_ALREADY_INLAY,
    INSCRIPTION_NOT_FIND,
    INSCRIPTION_TYPE_ERROR,
    INSCRIPTION_SAME_TYPE,
    INSCRIPTION_LOTTERY_ERROR_BAG_FULL,
    INSCRIPTION_LOTTERY_ERROR_NOT_ENOUGH_MONEY,
};

public enum InscriptionLotteryType
{
    /// <summary>
    /// InscriptionLotteryMax is 3, one past the three lottery kinds.
    /// </summary>
    InscriptionLotteryFree = 0,
    InscriptionLotterySingle,
    InscriptionLotteryBatch,
    InscriptionLotteryMax,
};

public enum InscriptionSyncType
{
    InscriptionSyncPlainValue = 0,
    InscriptionSyncLotteryValue,
    InscriptionSyncAllInstInfo,
    InscriptionSyncSlotStatus,
};

internal enum InspireError
{
    Inspire_Ok = 3500,
    Inspire_Not_Enought_Times,
    Inspire_Not_Enough_GoldMoney,
    Inspire_Not_Enough_DiamondMoney,
};

public enum InstanceScoreLevel
{
    /// <summary>
    /// Grades rise with the numeric value, from C at 0 through SSS at 5, so grades can be compared
    /// as integers; eScoreLevel_Count is 6.
    /// </summary>
    eScoreLevel_C = 0,
    eScoreLevel_B,
    eScoreLevel_A,
    eScoreLevel_S,
    eScoreLevel_SS,
    eScoreLevel_SSS,
    eScoreLevel_Count,
};

internal enum InterruptChannelType
{
    CHANNEL_INTERRUPT_NULL = 0,
    CHANNEL_INTERRUPT_DELAY_ON_DAMAGE,
    CHANNEL_INTERRUPT_ON_MOVE,
};
