/// <summary>
/// Entry limit: none at zero, single player at one, team at two.
/// </summary>
public enum DUPLICATE_LIMIT
{
    NO_LIMIT = 0,
    SINGLE = 1,
    TEAM = 2,
}
