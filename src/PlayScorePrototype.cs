/// <summary>
/// The play score event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class PlayScorePrototype : TierListPrototype<ScoreRewardData>
{
}
