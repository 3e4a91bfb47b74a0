using UnityEngine;

/// <summary>
/// Implicit values 0 and 1.
/// </summary>
public enum EFFECT_TYPE
{
    eImmediately,	//直接生效的效果
    eAddAura,		//作用在Aura上的效果
}
