/// <summary>
/// Message data holding a gang invitation: inviter name and id, gang id and name.
/// </summary>
public class GangInviteItem: MessageData
{
    public string inviteName;
    public SIDUID gangId;
    public string gangName;
    public ObjGUID inviteId;
}
