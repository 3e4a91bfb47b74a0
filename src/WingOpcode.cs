/// <summary>
/// Opcodes of the wing packets (no first-commit file names them; they start at the wing error
/// range, GErrorCode.WingBegin).
/// </summary>
public enum WingOpcode
{
    /// <summary>Server: refine count, refine limit, then the materials taken (count, item id and uses each).</summary>
    SC_WING_ALLDATA = 3300,
    /// <summary>Client: refine the equipped wing once.</summary>
    CS_WING_REFINE,
    /// <summary>Server: the result code, then on success the new refine count.</summary>
    SC_WING_REFINE,
    /// <summary>Client: wear the wing in a pack slot.</summary>
    CS_WING_EQUIP,
    /// <summary>Client: let the wings take a material, by item id.</summary>
    CS_WING_USEITEM,
    /// <summary>Server: the result code, then on success the material's item id and its uses.</summary>
    SC_WING_USEITEM,
}
