/// <summary>
/// The boss score event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class BossScorePrototype : TierListPrototype<ScoreRewardData>
{
}
