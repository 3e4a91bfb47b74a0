/// <summary>
/// Spell learner category: player 0, gang 1.
/// </summary>
internal enum SpellLearnCategory
{
	ePlayer,
	eGang
}
