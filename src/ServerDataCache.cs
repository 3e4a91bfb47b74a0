/// <summary>
/// What the client keeps of the servers' answers between forms.
/// </summary>
public class ServerDataCache
{
    public static readonly ServerDataCache Instance = new ServerDataCache();

    /// <summary>The game servers of the login server, by page, and the recommended ones.</summary>
    public ServerListConfig _serverListConfig = new ServerListConfig();

    /// <summary>The account's characters on each game server.</summary>
    public CharacterList CharacterList = new CharacterList();
}
