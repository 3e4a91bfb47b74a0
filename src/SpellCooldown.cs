/*
 * Record of one cooldown: expire time, item id, spell id and recovery time, all unsigned 32-bit.
 */
using System.Runtime.CompilerServices;

public struct SpellCooldown
{
	private uint ExpireTime;

	private uint ItemId;

	private uint SpellId;

	private uint RecoveryTime;
}
