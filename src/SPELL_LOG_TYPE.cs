/// <summary>
/// Spell log entry kinds: non-melee damage is 0, healing is 1.
/// </summary>
enum SPELL_LOG_TYPE
{
    eNoneMeleeDamage =   0,
    eHealth          =   1,
};
