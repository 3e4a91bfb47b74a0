using System.Collections.Generic;

/// <summary>
/// The account's characters, with the game servers they live on.
/// </summary>
public class CharacterList
{
    public Dictionary<uint, GameServerInfo> m_Servers = new Dictionary<uint, GameServerInfo>();
    public List<CharacterBriefInfo> m_Characters = new List<CharacterBriefInfo>();

    public void AddServerInfo(uint serverId, GameServerInfo info)
    {
        m_Servers[serverId] = info;
    }

    /// <summary>Adds the character, replacing an earlier entry of the same character.</summary>
    public void AddInfo(CharacterBriefInfo info)
    {
        m_Characters.RemoveAll(c => c.serverId == info.serverId && c.guid == info.guid);
        m_Characters.Add(info);
    }
}
