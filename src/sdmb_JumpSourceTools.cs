using ZalleVik;

/// <summary>
/// Takes the player to where something comes from.
/// </summary>
public static class sdmb_JumpSourceTools
{
    /// <summary>The source of an item: its introduction with the places it comes from.</summary>
    public const uint SOURCE_ITEM = 1;

    public static void GotoJumpSource(uint sourceType, uint id)
    {
        if (sourceType != SOURCE_ITEM)
        {
            UnityEngine.Debug.LogError("sdmb_JumpSourceTools: no source type " + sourceType);
            return;
        }
        UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(id, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, sdmb_ItemIntroduceForm.ButtonType.Source));
    }
}
