/// <summary>
/// Icon names by kind: the class (school) icons.
/// </summary>
public class IconSet
{
    public static readonly IconSet Instance = new IconSet();

    /// <summary>The icon of a class (PlayerClass), or an empty name for a value that is no class.</summary>
    public string GetNewMenPaiIconCheckStr(uint cls)
    {
        if (cls == (uint)PlayerClass.CLASS_NONE || !System.Enum.IsDefined(typeof(PlayerClass), (int)cls))
        {
            return string.Empty;
        }
        return StringBuilderManager.FormatStr("menpai_", cls.ToString());
    }
}
