/// <summary>
/// How a spell shows where it will land while it is aimed (SpellPrototype.hintType).
/// </summary>
public enum SpellCastHintType
{
    NotHint = 0,
}
