using ZalleVik;

/// <summary>
/// The boss window: a tab per boss list (mOpenView, FUNC_FORM_ARG.BOSS_LEADER onwards).
/// </summary>
public class sngx_BossTreasureTableForm : TableForm
{
    public static sngx_BossTreasureTableForm mInstance;

    protected override void Awake()
    {
        base.Awake();
        mInstance = this;
    }
}
