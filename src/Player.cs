/// <summary>
/// Another player's character in the scene.
/// </summary>
public class Player : Locatable
{
    /// <summary>Whether his gang holds the city (siege master).</summary>
    public bool m_isCountryGang;

    public Player() : base(ObjectDef.OBJECT_TYPE.TYPE_PLAYER)
    {
    }
}
