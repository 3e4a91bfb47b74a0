// Stand-in for the phone platform bridge: the keys of the values the game hands to its tracking
// calls (UnityPlugin.DoTrackVipLevelUp).
public static class UnityPluginParamKey
{
    public const string GS_ID = "gs_id";
    public const string GS_NAME = "gs_name";
    public const string ROLE_ID = "role_id";
    public const string ROLE_NAME = "role_name";
    public const string ROLE_LEVEL = "role_level";
    public const string VIP_LEVEL = "vip_level";
    public const string POWER = "power";
}
