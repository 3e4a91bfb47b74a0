/// <summary>
/// Chest status values: none at zero, and present at one.
/// </summary>
public enum ECHESTS_STATUS
{
    E_CS_NONE   = 0,
    E_CS_HAS    = 1,
}
