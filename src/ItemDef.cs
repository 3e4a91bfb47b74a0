/// <summary>
/// Item look-ups shared by the item cells.
/// </summary>
public static class ItemDef
{
    /// <summary>The frame sprite of an item quality.</summary>
    public static string GetSpriteNameByQuality(uint quality)
    {
        return DataManager.GetQualitySpriteName(quality);
    }
}
