/// <summary>
/// Spell experience upgrades are paid with currency at 0 or an item at 1.
/// </summary>
public enum ESpellExpUpgradeType
{
    E_SEUT_CURRENCY = 0,
    E_SEUT_ITEM = 1,
}
