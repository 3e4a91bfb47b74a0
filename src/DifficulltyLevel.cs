using UnityEngine;

/// <summary>
/// 难度等级.
/// </summary>
public enum DifficulltyLevel
{
	NORMAL = 1,
	HARD = 2,
	NIGHTMARE = 3,
	HELL = 4
}
