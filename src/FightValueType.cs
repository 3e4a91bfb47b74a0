using UnityEngine;

/// <summary> 战斗数字类型
/// </summary>
public enum FightValueType
{
    FightValue = 0,
    ReduceValue = 1,
    IncreaseValue = 2,
}
