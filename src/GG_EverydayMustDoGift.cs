using System.Collections.Generic;

/// <summary>
/// A liveness gift of the day: the points it needs.
/// </summary>
public class GG_EverydayMustDoGift
{
    public static Dictionary<uint, GG_EverydayMustDoGift> mTemplateList = new Dictionary<uint, GG_EverydayMustDoGift>();

    public uint doGiftid;
    public uint needpoint;
}
