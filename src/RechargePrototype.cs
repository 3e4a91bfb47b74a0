/// <summary>
/// The recharge event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class RechargePrototype : TierListPrototype<ScoreRewardData>
{
}
