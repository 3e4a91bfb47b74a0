using ZalleVik;

/// <summary>
/// A boss of the boss lists: the creature, its icon, the hero levels it is fought at and its kind
/// (3: a boss per server instance).
/// </summary>
public class BossTreasure : UIItemData
{
    /// <summary>The boss lists, in the order of their tabs (FUNC_FORM_ARG.BOSS_LEADER onwards).</summary>
    public enum MainType
    {
        BOSS_LEADER,
        BOSS_NEST,
        PERSONAL_BOSS,
        WORLD_BOSS,
        DARK_TUIN_1,
        DARK_TUIN_2,
    }

    public uint id;
    public uint creatureID;
    public uint iconID;
    public uint requireLevelMin;
    public uint requireLevelMax;
    public uint bossType;

    /// <summary>The boss's creature; null when the creature table lacks it.</summary>
    public CreaturePrototype mCreature
    {
        get
        {
            CreaturePrototype creature;
            return CreaturePrototype.mTemplateList.TryGetValue(creatureID, out creature) ? creature : null;
        }
    }
}
