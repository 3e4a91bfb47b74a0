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
    /// <summary>The hero level it opens at.</summary>
    public int level;
    /// <summary>Language id of the prompt while it is locked; {0} is the level.</summary>
    public uint tipId;
}
