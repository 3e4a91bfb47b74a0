/// <summary>
/// Attribute ids of units (Locatable.GetI64Value): hp and max hp are the third and fourth 64-bit values.
/// </summary>
public static class PropertyDefine
{
    public enum CREATURE_PROP_ID : uint
    {
        CHARPROP_HP = ObjectProperty.OBJECT_VALUE64_START + 2,
        CHARPROP_MHP = ObjectProperty.OBJECT_VALUE64_START + 3,
    }
}
