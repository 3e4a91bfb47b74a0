/// <summary>
/// Where the object attribute ids begin: the 64-bit values (hp, max hp...) follow the 32-bit ones.
/// </summary>
public static class ObjectProperty
{
    public const uint OBJECT_VALUE64_START = 128;
}
