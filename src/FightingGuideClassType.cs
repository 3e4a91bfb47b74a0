using UnityEngine;
/// <summary>
///  变强指引左侧菜单导航类型.
/// 分攻略，装备，经验，货币，资源找回
/// </summary>
public enum FightingGuideClassType

{
    STRONGER = 1,
    EQUIPMENT = 2,
    EXPERIENCE = 3,
    CURRENCY = 4,
    RESOURCE = 5
}
