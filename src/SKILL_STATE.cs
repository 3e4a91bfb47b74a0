/// <summary>
/// Two-state skill switch, disabled as 0 and enabled as 1.
/// </summary>
internal enum Skill_State
{
	SKILL_DISABLE,
	SKILL_ENABLE
}
