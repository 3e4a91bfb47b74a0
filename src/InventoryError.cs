/// <summary>
/// Lists the result codes for inventory, item, equipment, shop, gem, partner, industry, storage and
/// VIP operations as one integer range. Every member from InvErrorOK through ErrVipGiftNotEnough
/// has an explicit value, and the values run without gaps from 500 to 687, one per line.
/// InvErrorEnd has no initializer, so C# gives it the previous value plus one, 688, which makes it
/// a bound one past the last code. A value v is therefore a declared code exactly when 500 &lt;= v
/// and v &lt; (int)InvErrorEnd. Some members, such as InvErrorOK, InvUseTalentOK,
/// InvPartnerLockSucceed and ErrMinusPkOK, are named as successes, so a value in this range does
/// not by itself mean failure.
/// </summary>
public enum InventoryError
    {
        /// <summary>
        /// 500 is the base of the range. Because every value is written out, moving lines changes
        /// no code, but changing a number breaks any caller that compares against the old number.
        /// </summary>
        InvErrorOK = 500,
        InvErrorUpdateFalse = 501,
        InvUseTalentOK = 502,
        ErrItemInfoDirty = 503,
        ErrInvIsFull = 504,
        ErrSlotNotEmpty = 505,
        ErrNotEnough = 506,
        ErrInvalidInv = 507,
        ErrInvalidProto = 508,
        ErrInvalidSpell = 509,
        ErrInvalidSlot = 510,
        ErrInvalidOwner = 511,
        ErrUseNotReady = 512,
        ErrUseCant = 513,
        ErrUseTalentDuplicat = 514,
        ErrUseAlreadyHaveQuest = 515,
        ErrVenderTooFar = 516,
        ErrVenderInvalidItem = 517,
        ErrVenderInvalidVender = 518,
        ErrVenderInvalidSlot = 519,
        ErrNotEnoughMoney = 520,
        ErrNotEnoughItem = 521,
        ErrNotEnoughGem = 522,
        ErrExchangeUnexpectSrcItem = 523,
        ErrEquipCant = 524,
        ErrEquipLocked = 525,
        ErrEquipOwnerDead = 526,
        ErrEquipLevelLimit = 527,
        ErrEquipClassLimit = 528,
        ErrEquipCareersChangeLimit = 529,
        ErrItemNotFound = 530,
        ErrEquipNotMatch = 531,
        ErrEquipWithoutAttr = 532,
        ErrEquipStrenghenMax = 533,
        ErrEquipStrenghenMaxPlayerLevelLimit = 534,
        ErrEquipStrenghenFailed = 535,
        ErrEquipStrenghenNotEnoughItem = 536,
        ErrEquipNotActiveStar = 537,
        ErrEquipFixFail = 538,
        ErrNotEnoughSpecialCurrency = 539,
        ErrItemBinded = 540,
        ErrItemUnique = 541,
        ErrItemLocked = 542,
        ErrItemCreate = 543,
        ErrItemEquipUpgradeNotRule = 544,
        ErrItemEquipUpgradeOther = 545,
        ErrItemEquipUpgradeNoNeedItem = 546,
        ErrItemEquipUpgradeNeedItemNumNot = 547,
        ErrItemEquipUpgradeFailed = 548,
        ErrItemEquipUpgradeLevelLimit = 549,
        ErrItemEquipUpgradeNeedMoneyNotEnough = 550,
        ErrItemEquipUpgradePlayerLevelLimit = 551,
        ErrItemEquipWashNotWash = 552,
        ErrItemEquipWashNoNeedItem = 553,
        ErrItemEquipWashNoNeedItemNum = 554,
        ErrItemEquipWashNoNeedMoneyNotEnough = 555,
        ErrItemShopNoItem = 556,
        ErrItemShopVIPNotEnough = 557,
        ErrItemShopItemLock = 558,
        ErrItemStorageMaxSize = 559,
        ErrItemOptionTooFast = 560,
        ErrItemHaveTooMuch = 561,
        ErrItemItemBoxNoBox = 562,
        ErrItemItemBoxSlotNotEmpty = 563,
        ErrItemItemBoxCreateError = 564,
        ErrItemGemServerError = 565,
        ErrItemGemNoItem = 566,
        ErrItemGemNotEnough = 567,
        ErrItemGemCanNot = 568,
        ErrItemGemNotEnoughMoney = 569,
        ErrItemGemNotEnoughItem = 570,
        ErrItemGemPartNotMatch = 571,
        ErrItemGemMountingSlotErr = 572,
        ErrItemGemMountingSlotNotEmpty = 573,
        ErrItemGemCreateError = 574,
        ErrItemGemInlayError = 575,
        ErrItemGemInlayTypeError = 576,
        ErrItemGemInlaySlotNotEmpty = 577,
        ErrItemGemInlayLevelLimit = 578,
        ErrItemGemInlaySameTypeExist = 579,
        ErrItemGemRemoveError = 580,
        ErrItemGemRemoveSlotEmpty = 581,
        ErrItemUsableGemSlotEmpty = 582,
        ErrItemGemLevelUpError = 583,
        ErrItemGemCanNotLevelUpError = 584,
        ErrItemGemLevelUpMaterialNotEnoughError = 585,
        ErrObtainMountDuplicat = 586,
        ErrItemNotBenefit = 587,
        ErrItemBenefitIsNotExist = 588,
        ErrItemBenfitHasGet = 589,
        ErrItemBenefitIsNotStart = 590,
        ErrItemBenefitIsEnd = 591,
        ErrItemBuyBenefitToMuch = 592,
        ErrItemBenefitMoneyNotEnough = 593,
        ErrItemBenefitCreateItemFailed = 594,
        ErrItemNotEnoughDragonorb = 595,
        ErrItemHasGet = 596,
        ErrItemPlayerBenefitReach = 597,
        ErrItemShopNoVender = 598,
        ErrItemShopNoShopByVender = 599,
        ErrItemShopNoShop = 600,
        ErrItemShopCDIng = 601,
        ErrItemShopMoneyNotEnough = 602,
        ErrItemShopCreateItemErr = 603,
        ErrItemUseMaxTimesLimit = 604,
        ErrItemShopVenderItemNumNotEnough = 605,
        ErrItemNotCanUserInMap = 606,
        ErrItemCanSellQuest = 607,
        ErrUseItemBiaoJu = 608,
        /// <summary>
        /// ErrItemExpSuccess carries the Err prefix but is named as a success, like ErrMinusPkOK at
        /// 670, so callers should compare exact values rather than rely on the prefix.
        /// </summary>
        ErrItemExpSuccess = 609,
        ErrItemMaterialNotEnough = 610,
        ErrItemPowerNotEnough = 611,
        ErrPartnerNotExist = 612,
        ErrPartnerLevelMax = 613,
        ErrPartnerLevelLimitByAdvance = 614,
        ErrPartnerAdvanceLimitByLevel = 615,
        ErrPartnerAsAUpgradeItemNotExist = 616,
        ErrPartnerAsAUpgradeItemStatusIllegal = 617,
        ErrPartnerIslock = 618,
        ErrPartnerUpgradeItemNotExist = 619,
        ErrPartnerUpgradeItemNotEnough = 620,
        ErrPartnerIsHealthEnough = 621,
        /// <summary>
        /// InvPartnerLockSucceed at 622 and InvPartnerUnlockSucceed at 623 sit inside the partner
        /// codes, which run from 612 to 634. A test such as "612 to 634 means a partner failure"
        /// would misread both of them.
        /// </summary>
        InvPartnerLockSucceed = 622,
        InvPartnerUnlockSucceed = 623,
        ErrPartnerFixItemNotExist = 624,
        ErrPartnerFixItemQualityTooLow = 625,
        ErrPartnerUnlockSkillFailed = 626,
        ErrPartnerSkillNotExist = 627,
        ErrPartnerUpgradeSkillIndexInvalid = 628,
        ErrPartnerUpgradeSkillStateInvalid = 629,
        ErrPartnerUpgradeSkillRandomFail = 630,
        ErrPartnerResetSkillsNoNeed = 631,
        ErrPartnerResetSkillsWithNoLearnSkill = 632,
        ErrPartnerResetSkillItemNotEnough = 633,
        ErrPartnerPlayerInCombat = 634,
        /// <summary>
        /// The industry codes are split into two groups: 635 to 638 here, and ErrIndustryBuildState
        /// further down at 660. Codes that share a topic are not always one contiguous block.
        /// </summary>
        ErrIndustryGetRewardTooMuch = 635,
        ErrIndustryUpgradeItemNotEnough = 636,
        ErrIndustryUpgradeTimeNotEnough = 637,
        ErrIndustryCooling = 638,
        ErrQuenchNeedStrenghten = 639,
        ErrQuenchTimesZero = 640,
        ErrMailAttachDeleted = 641,
        ErrStorageUpgradeMaxSize = 642,
        ErrStorageUpgradeArgError = 643,
        ErrStorageUpgradeNoRule = 644,
        ErrStorageUpgradeLevel = 645,
        ErrPointsNotEnough = 646,
        ErrInsufficientConditions = 647,
        ErrPointsActivityHasGet = 648,
        ErrItemPruRemoveSlotEmpty = 649,//过去未精造时，移除没有孔位的装备
        ErrItemPurRemoveError = 650,//过去未精造时，移除物品错误
        ErrItemPurAddError = 651,//过去未精造时，添加物品错误
        ErrItemPurAddTypeError = 652,//过去未精造时,添加物品失败，类型不匹配
        ErrItemPurAddSlotError = 653,//添加宝石失败，过去未精造物品不在身上
        ErrItemPurAddLevelLimit = 654,//过去未精造时，添加等级宝石，不在身上
        ErrItemPurAddSlotHigherQuality = 655,//添加物品失败，过去未精造物品已镶嵌较高品质宝石
        ErrBankIsFull = 656,//钱庄已满
        ErrMedicineCooling = 657,//药品正在冷却...
        ErrActNotExistOrValid = 658,//活动不存在或已过期
        ErrPlayerNoGang = 659,//未加入帮派无法兑换
        ErrIndustryBuildState = 660,//产业正在升级...
        ErrPracticeNotGet = 661,//无修炼奖励可领
        ErrPracticeHadGet = 662,//已领取修炼奖励
        ErrCanNotPutIntoBank = 663,//该物品不能存入钱庄
        ErrNotReachedUseTime = 664,//未达到使用时间
        ErrNotReachedBeginTime = 665,//未达到开始时间
        ErrBuyDiscountItemTooMuch = 666,//限时折扣物品购买次数过多
        ErrGoldMoneyNotEnough = 667,//元宝不足
        ErrLackKeyItem = 668,//缺少钥匙
        ErrLevelTooHigh = 669,//等级过高
        ErrMinusPkOK = 670,//减PK值成功
        ErrNoThingsToRecycle = 671,//没有可以回收的物品
        ErrRecycleFail = 672,//回收失败
        ErrItemSynthesisFail = 673,//道具合成失败
        ErrEquipAdditionalFailed = 674,//附加属性失败
        ErrEquipSuitTypeWrong = 675,//套装类型错误
        ErrEquipSuitQualityOrPhaseLimit = 676,//套装品质或阶段错误
        ErrConfigNotExist = 677,
        ErrChangeCareersFailed = 678,//职业转换失败
        ErrLevelLimit = 679,//等级不够
        ErrTaskNotFinish = 680,//依赖的任务未完成
        ErrTimesDataNotEnough = 681,//可随机次数不足
        ErrBaseDataError = 682,//基础数据错误
        ErrBindGoldNotEnough = 683,//绑定元宝不足
        ErrLittleDevilNeedRenew = 684,//小恶魔能量不足
        ErrVipExperienceNotEnough = 685,//VIP体验卡不足
        ErrVipExperienced = 686,//已经体验过VIP
        /// <summary>
        /// 687 is the last explicit code. A new code belongs below this line with the value 688, so
        /// that InvErrorEnd becomes 689 and stays one past the last code.
        /// </summary>
        ErrVipGiftNotEnough = 687,//礼金不足
        //end
        InvErrorEnd,
    }
