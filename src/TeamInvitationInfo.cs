/// <summary>
/// An invitation the hero sent to join the team: pending until the player answers.
/// </summary>
public class TeamInvitationInfo
{
    public bool isInvitation = true;
}
