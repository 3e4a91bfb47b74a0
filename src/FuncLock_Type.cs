/// <summary>
/// Function lock types; the only member, the sub-label type, is 1.
/// </summary>
public enum FuncLock_Type
{
    TYPE_SUBLABEL = 1,
}
