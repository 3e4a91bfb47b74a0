/// <summary>
/// Item display rules: the frame sprite of an item quality.
/// </summary>
public class ItemDef
{
    public static string GetSpriteNameByQuality(uint quality)
    {
        return DataManager.GetQualitySpriteName(quality);
    }
}
