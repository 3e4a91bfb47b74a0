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

    /// <summary>The players the hero has whispered with and their messages.</summary>
    public List<ChatDef.ChatContactData> _chatContact = new List<ChatDef.ChatContactData>();
    /// <summary>The siege: the gangs in it, whether the city has a master and the master's look.</summary>
    public List<GrabCityData> grabCityDatas = new List<GrabCityData>();
    public bool hasMaster;
    public RoleModelData masterRoleModel = new RoleModelData();
    public CountryBattleInfo _countryBattleInfo = new CountryBattleInfo();
    /// <summary>The siege winner in the hall of fame: his gang's name (null when none) and his look.</summary>
    public string grabCityFameGangName;
    public RoleModelData grabCityFameMasterModel = new RoleModelData();
    /// <summary>The three statues of the siege winners; a slot without a statue is null.</summary>
    public List<StatuePack> _StatuePackList = new List<StatuePack>();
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
