/// <summary>
/// Opcodes of the outfit packets (no first-commit file names them; they start at the outfit error
/// range, GErrorCode.FashionBegin).
/// </summary>
public enum FashionOpcode
{
    /// <summary>
    /// Server: the hero's outfits: count, then each outfit's id, the colour worn (numbered from 1; 0
    /// when not worn) and its unlocked colours (count, then colour and end time each; end time 0 is
    /// for ever).
    /// </summary>
    SC_FASHION_LIST = 5400,
    /// <summary>Client: wear an outfit in a colour (numbered from 0).</summary>
    CS_FASHION_EQUIP,
    /// <summary>Client: take off the outfit worn, by the colour worn (numbered from 1).</summary>
    CS_FASHION_DEQUIP,
}
