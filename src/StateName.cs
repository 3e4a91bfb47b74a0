/// <summary>
/// Sequential members from 0 covering receive status, open limits, time formats, combat entry and
/// item details; eCount is 35, the number of members before it, so a member added before eCount
/// raises it.
/// </summary>
public enum StateName
{
	eHasReceive,
	eNotReceive,
	eOpenLimit1,
	eOpenLimit2,
	eOpenAll,
	eOpenTime,
	eTimeHMS,
	eTimeMS,
	eTimeS,
	eFLevel,
	eEnterCombat,
	eLevelCombat,
	eNeedHuoYueDu,
	eGetHuoYueDu,
	eReceiveSuccess,
	eReceiveFailed,
	eNeedPassMapInstance,
	eAdornLevel,
	eEquipLevel,
	eEquipFighting,
	eStrengthLevel,
	eItemCat,
	eExtSpell,
	ePrice,
	eDeadline,
	eBuyCod,
	eBaseAttr,
	eRandAttr,
	eJewelSlot,
	eNeedLevel,
	eNeedClass,
	eTalismanRealm,
	eTalismanLevel,
	eBindCat,
	eHasEquip,
	eCount
}
