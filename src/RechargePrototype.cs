using System.IO;

/// <summary>
/// The recharge event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class RechargePrototype : TierListPrototype<RechargePrototype.RewardData>
{
    public class RewardData : StreamHelper.ISerializable
    {
        public uint reqScore;

        public void LoadFromStream(MemoryStream stream)
        {
            StreamHelper.FromStream(out reqScore, stream);
        }

        public void SaveToStream(MemoryStream stream)
        {
            StreamHelper.ToStream(reqScore, stream);
        }
    }
}
