using System.IO;

/// <summary>
/// The boss score event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class BossScorePrototype : TierListPrototype<BossScorePrototype.RewardData>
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
