/// <summary>
/// Match phases: prepare 0, running 1, end 2.
/// </summary>
public enum SoloMatchState
{
	SM_PREPARE,
	SM_RUNNING,
	SM_END
}
