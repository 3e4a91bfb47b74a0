/// <summary>
/// The player's own character.
/// </summary>
public class Hero
{
    public static Hero MyHero;

    /// <summary>The behaviour that moves and drives the hero in the scene.</summary>
    public PlayerController Controller;

    /// <summary>The login account: name, password, id and the token the login server issued.</summary>
    public string username = string.Empty;
    public string password = string.Empty;
    public uint accountId;
    public ulong accountToken;
    /// <summary>Whether the account may see servers under maintenance.</summary>
    public bool isWhitelist;
    /// <summary>The login server's clock (seconds) when it greeted the client.</summary>
    public uint GlobalServerTime;

    public ObjGUID Guid;
    public string Name = string.Empty;
    public int Level;
    /// <summary>The class the hero was created with, and the class bits it has now.</summary>
    public PlayerClass BaseClass;
    public int Class;

    /// <summary>The session with the game server.</summary>
    public GameSession GameServerSession;
}
