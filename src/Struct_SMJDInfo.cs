using System.Collections.Generic;

/// <summary>
/// A floor of the ShiMenJinDi challenge (by floor number): the copy map it is fought on and the
/// combat power advised for it.
/// </summary>
public class Struct_SMJDInfo
{
    public static Dictionary<uint, Struct_SMJDInfo> mTemplateList = new Dictionary<uint, Struct_SMJDInfo>();

    public uint id;
    public uint MapID;
    public uint AdviseFightValue;
}
