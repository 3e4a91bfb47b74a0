using UnityEngine;

/// <summary>
/// The types of spell cooldowns.
/// </summary>
public enum CooldownTypes
{
    /// <summary>
    /// A cooldown on a specific spell.
    /// </summary>
    COOLDOWN_TYPE_SPELL = 0,

    /// <summary>
    /// A cooldown on a category of spells.
    /// </summary>
    COOLDOWN_TYPE_CATEGORY = 1,

    /// <summary>
    /// A global cooldown timer. Prevents the casting of multiple spells.
    /// </summary>
    COOLDOWN_TYPE_GLOBAL = 2,

    /// <summary>
    /// The number of cooldown types.
    /// </summary>
    COOLDOWN_TYPE_NUM = 3,
}
