/// <summary>
/// The hero's 32-bit attributes (Hero.GetI32Value): the ingot points.
/// </summary>
public enum HUMAN_FIELD
{
    HUMAN_FIELD_THEN01_POINTS = 1,
}
