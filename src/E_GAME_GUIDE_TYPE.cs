/// <summary>
/// The lists of the game guide, in the order of GGTYPE: the day's tasks (TW, the only ones with
/// progress), level growth and combat power growth; NUM counts them.
/// </summary>
public enum E_GAME_GUIDE_TYPE
{
    TW = 0,
    LEVELGROWUP,
    CAPACITYGROWUP,
    NUM,
}
