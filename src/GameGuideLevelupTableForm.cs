using ZalleVik;

/// <summary>
/// The level growth tab of the game guide: what the next levels bring.
/// </summary>
public class GameGuideLevelupTableForm : TableForm
{
    /// <summary>The tab while its object lives; null otherwise.</summary>
    public static GameGuideLevelupTableForm Instance;

    public UIItemGrid m_grid_levelup_item;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
