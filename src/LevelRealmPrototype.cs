using System.Collections.Generic;

/// <summary>
/// A row of the level realm table: the realm that starts at a level. Its text may hold {0}, the
/// layer within the realm (1 at its first level).
/// </summary>
public class LevelRealmPrototype
{
    public static Dictionary<uint, LevelRealmPrototype> mTemplateList = new Dictionary<uint, LevelRealmPrototype>();

    public uint level;
    public string text;
}
