/// <summary>
/// Another player in the scene: class, level and gang, as a player row shows them.
/// </summary>
public class Player : Locatable
{
    public uint Class;
    public uint Level;
    public SIDUID m_gangId;
    /// <summary>Whether his gang holds the city (siege master).</summary>
    public bool m_isCountryGang;
    public string m_gangName = string.Empty;
    /// <summary>The title he wears (0: none).</summary>
    public uint m_titleId;

    public Player()
        : base(ObjectDef.OBJECT_TYPE.TYPE_PLAYER)
    {
    }
}
