/// <summary>
/// Social result codes numbered in order from SocialSuccess at 1300 to SOCIAL_NO_CHARAC at 1312.
/// </summary>
internal enum SocialError
{
	SocialSuccess = 1300,
	PlayerOffline,
	FriendIsInList,
	IgnoreIsInList,
	NotIsFriend,
	NotIsIgnore,
	NotIsEnemy,
	InviterIsnotExsit,
	CantAddYouself,
	PlayerAlreadyExist,
	SOCIAL_FRIEND_IS_FULL,
	SOCIAL_IGNORE_IS_FULL,
	SOCIAL_NO_CHARAC
}
