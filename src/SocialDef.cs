

/// <summary>
/// Holds the friend cap of 30 and the two lookup methods, by GUID or by name.
/// </summary>
class SocialDef
{
    public const uint MAX_FRIEND = 30;              // 好友上限 30个
    
    public enum BY_METHOD
    {
        eByGUID = 1,
        eByName,
    }
}
