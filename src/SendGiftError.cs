/// <summary>
/// Gift sending results: 2000 OK, 2001 not enough, 2002 unknown.
/// </summary>
public enum SendGiftError
{
	ErrSendGiftOK = 2000,
	ErrSendGiftNotEnough,
	ErrSendGiftUnknow
}
