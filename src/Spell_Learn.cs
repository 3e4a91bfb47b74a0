using System.Collections.Generic;

/// <summary>
/// A row of the spell learning table, by spell id: the level of the spell.
/// </summary>
public class Spell_Learn
{
    public static Dictionary<uint, Spell_Learn> mTemplateList = new Dictionary<uint, Spell_Learn>();

    public uint spellId;
    public uint spellLevel;
}
