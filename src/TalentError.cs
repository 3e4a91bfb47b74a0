/// <summary>
/// Result codes numbered in order from 1700 to 1716, mixing mount, talent, item and fashion cases;
/// there are two OK values, MOUNT_OK at 1700 and FASHION_OK at 1716.
/// </summary>
internal enum TalentError
{
	MOUNT_OK = 1700,
	MOUNT_OBTAIN_DUPLICAT,
	MOUNT_NOT_EXSIT,
	MOUNT_NOT_ENOUGH_ITEM,
	MOUNT_NOT_AGING,
	MOUNT_IS_TIMEOUT,
	MOUNT_IN_YUNBIAO,
	MOUNT_LEVELUP_FULL,
	MOUNT_ITEM_NOT_RIGHT,
	MOUNT_ITEM_NOT_UNLOCK,
	TALENT_NOT_ENOUGH_POINT,
	ITEM_NOT_ENOUGH_POINT,
	TALENT_SPELL_NOT_ENOUGH,
	MOUNT_NOT_ENOUGH_GOLD,
	FASHION_NOT_ITEM,
	FASHION_NOT_EXSIT,
	FASHION_OK
}
