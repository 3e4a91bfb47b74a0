using System.Collections.Generic;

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

    /// <summary>Every player the hero has teamed with, by guid, and the team he came from.</summary>
    public Dictionary<ObjGUID, TeamCacheAllMemberData> _TeamMemberAlldataList = new Dictionary<ObjGUID, TeamCacheAllMemberData>();

    /// <summary>The hero's team invitations, by the invited player's guid.</summary>
    public Dictionary<ObjGUID, TeamInvitationInfo> local_teamInvitation = new Dictionary<ObjGUID, TeamInvitationInfo>();

    /// <summary>The dialogue the server opened with an NPC, read by the NPC dialogue form.</summary>
    public NpcDialogQuestList _npcDialogQuestList = new NpcDialogQuestList();

    /// <summary>The detail of the player the hero looked at last.</summary>
    public CharacterDetailInfo _charDetailInfo = new CharacterDetailInfo();

    /// <summary>An invited player has answered (joined, or is gone): the invitation is dropped.</summary>
    public void RemoveInvitationMemberInfo(ObjGUID guid)
    {
        if (local_teamInvitation.Remove(guid))
        {
            MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_INVITATION);
        }
    }
}
