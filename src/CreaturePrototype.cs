using System.Collections.Generic;

/// <summary>A creature (monster, boss) by id: its name and level.</summary>
public class CreaturePrototype
{
    public static Dictionary<uint, CreaturePrototype> mTemplateList = new Dictionary<uint, CreaturePrototype>();

    public uint id;
    public uint NameId;
    public uint Level;
}
