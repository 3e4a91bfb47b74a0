/// <summary>
/// Social list kinds: friend 0, ignore 1, enemy 2, with -1 for none and 3 as count.
/// </summary>
public enum SocialType
{
	eSocial_None = -1,
	eSocialType_Friend,
	eSocialType_Ignore,
	eSocialType_Enemy,
	eSocialType_Count
}
