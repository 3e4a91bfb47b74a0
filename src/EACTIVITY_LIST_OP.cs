/// <summary>
/// Activity list operations: fetch everything at 0, or apply an update at 1.
/// </summary>
public enum EACTIVITY_LIST_OP
{
    E_ALO_GETALL = 0,
    E_ALO_UPDATE = 1,
}
