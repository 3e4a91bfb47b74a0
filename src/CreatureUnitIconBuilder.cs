using UnityEngine;

/// <summary>
/// The head label of a monster: the NPC label in the creature colour.
/// </summary>
public class CreatureUnitIconBuilder : OtherUnitIconBuilder
{
    protected override Color GetNameColor()
    {
        return UnitIcon2DManager2.Instance.CreatureColor;
    }
}
