using System.Collections.Generic;

/// <summary>
/// A row of the function lock table: whether a function (a form or tab, by its id) is switched on.
/// </summary>
public class FunctionLockDef
{
    public static Dictionary<uint, FunctionLockDef> mTemplateList = new Dictionary<uint, FunctionLockDef>();

    public uint id;
    /// <summary>0 switches the function off.</summary>
    public uint bEnable;
}
