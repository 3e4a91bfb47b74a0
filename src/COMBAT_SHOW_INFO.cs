/// <summary>
/// Pairs a byte array value with an integer style code.
/// </summary>
public struct COMBAT_SHOW_INFO
{
    public byte[] value;
    public int style;
}
