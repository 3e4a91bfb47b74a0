/// <summary>
/// Sizes of the relic tables' fixed lists: the consume tiers, the skills and the attributes of a
/// level.
/// </summary>
public static class HorcruxesDef
{
    public const uint HorcruxesMaxLevelUpItemCount = 3;
    public const uint HorcruxesMaxSpellCount = 4;
    public const uint HorcruxesMaxAttrCount = 4;
}
