/// <summary>
/// A game server on which the account has characters.
/// </summary>
public class GameServerInfo
{
    public string ServerName = string.Empty;
    public string ServerIp = string.Empty;
    public uint Status;
    public ushort Port;
}
