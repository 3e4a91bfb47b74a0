/// <summary>
/// Opcodes of the relic and monster manual packets (no first-commit file names them; they start at
/// the module error range, GErrorCode.ModuleBegin).
/// </summary>
public enum ModuleOpcode
{
    /// <summary>Client: ask for the relics' levels (base id, 0 for all).</summary>
    CS_HORCRUXES_GET_INFO = 4900,
    /// <summary>Server: a count, then base id, level and exp of each relic.</summary>
    SC_HORCRUXES_GET_INFO,
    /// <summary>Client: level a relic with items: base id, consume tier, item count.</summary>
    CS_HORCRUXES_UPGRADE,
    /// <summary>Server: the result code, then on success base id, level and exp.</summary>
    SC_HORCRUXES_UPGRADE,
    /// <summary>Server: a count of (monster id, level), then a count of (card item id, cards owned).</summary>
    SC_MONSTERMANUAL_GET_INFO,
    /// <summary>Server: the result code, then on success the monster id and its level.</summary>
    SC_MONSTERMANUAL_LEVELUP,
    /// <summary>Client: equip (1) or remove (0), monster id, the slot's value.</summary>
    CS_MONSTERMANUAL_EQUIP,
}
