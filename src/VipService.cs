using System.Collections.Generic;

/// <summary>
/// A VIP service at a VIP level: from viplevel on, servicetype allows data0 uses a day and data1
/// purchases of more.
/// </summary>
public class VipService
{
    public static Dictionary<uint, VipService> mTemplateList = new Dictionary<uint, VipService>();

    public enum VIPSERVICETYPE : uint
    {
        VIPSERVICETYPE_DELAYEDMOPPING = 6,          // 延时扫荡
        VIPSERVICETYPE_QUICKSWEEP = 7,              // 快速扫荡
        VIPSERVICETYPE_OPENVOICE = 30,              // 语音聊天
        VIPSERVICETYPE_MOUTH_CARD_AWARD = 31,       // 月卡奖励
        VIPSERVICETYPE_YEAR_CARD_AWARD = 32,        // 年卡奖励
    }

    public uint id;
    public uint servicetype;
    public uint viplevel;
    public uint data0;
    public uint data1;
}
