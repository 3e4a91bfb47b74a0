/// <summary>
/// Bulk social operations numbered 0 to 2, with -1 for none and 3 as count.
/// </summary>
internal enum SocialOpType
{
	eOpType_None = -1,
	eOpType_OneKeyDel,
	eOpType_OneKeyAdd,
	eOpType_OneKeyConsent,
	eOpType_Count
}
