public enum BattleTipType
{
    CriticalStrike,
    BeCriticalStrike,
    Attack,
    BeAttack,
    Dodge,
    Recover,
    Exp,
    /// <summary>
    /// These names repeat ATTACK_RESULT members but take sequential values here:
    /// RESULT_CRITICAL_KNOWING is 7, not 0x100, so convert between the two by name, not by cast.
    /// </summary>
    RESULT_CRITICAL_KNOWING,
    RESULT_CRITICAL_THUNDER,
    RESULT_CRITICAL_FATAL,
    RESULT_IGNORE_DEFENCE,
    HeroDodge,
    RESULT_IGNORE_DEFENCE_CRITICAL,
    RESULT_CRITICAL_KNOWING_CRITICAL,
    ElfAttack
}
