using System.Collections.Generic;

/// <summary>
/// A row of the spell table: the spell's name, icon, description and cooldown (milliseconds).
/// </summary>
public class SpellPrototype
{
    public static Dictionary<uint, SpellPrototype> mTemplateList = new Dictionary<uint, SpellPrototype>();

    public uint id;
    public string spellName = string.Empty;
    public uint iconId;
    public string spellDes = string.Empty;
    public uint recoveryTime;
    /// <summary>How the spell is aimed (SpellCastHintType); NotHint casts on a tap.</summary>
    public uint hintType;
}
