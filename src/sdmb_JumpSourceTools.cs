using ZalleVik;

/// <summary>
/// Takes the player to where something comes from.
/// </summary>
public static class sdmb_JumpSourceTools
{
    /// <summary>The source of an item: its introduction with the places it comes from.</summary>
    public const uint SOURCE_ITEM = 1;

    /// <summary>
    /// bShowSource false shows the item without the buttons to its sources. bFromBag and bFromTips
    /// say where the jump starts (the bag, a tips form); the introduction is the same for each.
    /// </summary>
    public static void GotoJumpSource(uint sourceType, uint id, bool bShowSource = true, bool bFromBag = false, bool bFromTips = false)
    {
        if (sourceType != SOURCE_ITEM)
        {
            UnityEngine.Debug.LogError("sdmb_JumpSourceTools: no source type " + sourceType);
            return;
        }
        UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(id, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, bShowSource ? sdmb_ItemIntroduceForm.ButtonType.Source : sdmb_ItemIntroduceForm.ButtonType.NoSource));
    }
}
