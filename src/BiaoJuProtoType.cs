using System.Collections.Generic;

/// <summary>
/// A kind of escort: its name.
/// </summary>
public class BiaoJuProtoType
{
    public static Dictionary<uint, BiaoJuProtoType> mTemplateList = new Dictionary<uint, BiaoJuProtoType>();

    public uint id;
    public uint _nameId;
}
