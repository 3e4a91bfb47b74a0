/// <summary>
/// Three status values: none at zero, in at one, out at two.
/// </summary>
public enum EGMSTATUS
{
    E_GST_NONE = 0,
    E_GST_IN = 1,
    E_GST_OUT = 2
}
