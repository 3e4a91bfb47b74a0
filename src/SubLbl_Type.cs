/// <summary>
/// Sub-label ids grouped by base value, each group counting up from its base: friend entries 40 to
/// 44, backpack 100 to 105, talisman 120 to 125, mount 150 to 152.
/// </summary>
public enum SubLbl_Type
{
	SL_FRIEND_RECENT_CONTACTS = 40,
	SL_FRIEND_GOODFRIEND,
	SL_FRIEND_MAIL,
	SL_FRIEND_ADDFRIEND,
	SL_FRIEND_BLACKLIST,
	SL_BACKPACK_ALL = 100,
	SL_BACKPACK_EQUIPMENT,
	SL_BACKPACK_MATERIAL,
	SL_BACKPACK_PARTNER,
	SL_BACKPACK_OTHER,
	SL_BACKPACK_FRAGMENT,
	SL_TALISMAN_MAIN = 120,
	SL_TALISMAN_UPGRADE,
	SL_TALISMAN_SPIRIT,
	SL_TALISMAN_WASH,
	SL_TALISMAN_CREATE,
	SL_TALISMAN_SKILL,
	SL_MOUNT_LEVEL_UP = 150,
	SL_MOUNT_FASHION,
	SL_MOUNT_SKILL
}
