using System.Collections.Generic;

/// <summary>
/// The game's global values (by id): settings the server and client share.
/// </summary>
public class GlobalVar
{
    public static Dictionary<uint, GlobalVar> mTemplateList = new Dictionary<uint, GlobalVar>();

    public enum GLOABL_VALUE : uint
    {
        VIP_EXPERIENCE_VIP_LEVEL = 30,      // VIP体验的等级
        WHISPER_CHAT_LEVEL_LIMIT = 31,      // 私聊等级限制
        GANG_LEAGUE_HIDE_ID = 32,           // 隐藏的帮派联赛活动
    }

    public uint id;
    public int value;

    /// <summary>The activity of the gang league while it is hidden; 0 when none is.</summary>
    public static uint GangLeagueHideId
    {
        get { return (uint)GetGlobalValue(GLOABL_VALUE.GANG_LEAGUE_HIDE_ID); }
    }

    /// <summary>A global value; 0 when the table has no row for it.</summary>
    public static int GetGlobalValue(GLOABL_VALUE key)
    {
        GlobalVar var;
        return mTemplateList.TryGetValue((uint)key, out var) ? var.value : 0;
    }
}
