/// <summary>
/// Pairs two 16-bit ids, a grade-time id and a war id.
/// </summary>
internal struct SeizeWarId
{
	public ushort _gradeTimeId;

	public ushort _warId;
}
