/// <summary>
/// Functions that Hero.ClickCheckIsLocked checks by name; each value is the function's id in the
/// function lock table, its FUNC_FORM_ARG.
/// </summary>
public enum eLockFeatureType
{
    /// <summary>The cash store, which opens with VIP.</summary>
    VIP = (int)ZalleVik.FUNC_FORM_ARG.SHOW_CASHSTORE,
    /// <summary>Wing refining, in the wing equipment view.</summary>
    Purify = (int)ZalleVik.FUNC_FORM_ARG.FORARG_WING_EQUIPVIEW,
}
