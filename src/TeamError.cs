/// <summary>
/// Team result codes numbered in order from TeamNoError at 1200 to TeamAskChallenge at 1232;
/// besides 1200, success-named codes sit mid-list at 1228 and 1229, so a code other than 1200 is
/// not always a failure, and inserting a member shifts every later value.
/// </summary>
internal enum TeamError
{
	TeamNoError = 1200,
	NotInTeam,
	NotTeamLeader,
	TeamIsFull,
	TeamNotMatch,
	CantInviteNow,
	InviteRefuse,
	PlayerIsInATeam,
	TeamDoingChallege,
	TeamMemberNumError,
	TeamMemberNotFriendErr,
	TeamInitmacyBreakErr,
	NotFindTeam,
	PlayerHasTeam,
	LeaderIsOffline,
	TeamCreaterIsJoinOtherTeam,
	CreateTeamFull,
	TeamMapNotFound,
	TeamMemberNotInDistanceInt1,
	CanNotEnterMapWithTeam,
	InvitePlayerOffline,
	TeamLeaderCantEnterMap,
	ManagedInTeamCantEnterMap,
	TeamMemberOffline,
	InsErrorNoGang,
	InsErrorNotSameGang,
	CanNotBeInTeam,
	HeCanNotBeInTeam,
	TeamInviteSuccess,
	TeamJoinRequestSuccess,
	TeamAssignLeaderNotFind,
	TeamAssignLeaderIsOffline,
	TeamAskChallenge
}
