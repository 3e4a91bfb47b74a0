using System.Collections.Generic;

/// <summary>
/// A row of the function show table: an entry of a function (such as a relic of the relic view)
/// that shows before it is obtained, from a hero level on.
/// </summary>
public class FunctionShowDef
{
    public static Dictionary<uint, FunctionShowDef> mTemplateList = new Dictionary<uint, FunctionShowDef>();

    public uint id;
    public uint funcId;
    public uint subId;
    public int level;
}
