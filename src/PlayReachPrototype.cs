using System.IO;

/// <summary>
/// The play reach event's tiers, sent in the event's packet: how many plays each tier needs.
/// </summary>
public class PlayReachPrototype : TierListPrototype<PlayReachPrototype.RewardData>
{
    public class RewardData : StreamHelper.ISerializable
    {
        public uint playGoalCnt;

        public void LoadFromStream(MemoryStream stream)
        {
            StreamHelper.FromStream(out playGoalCnt, stream);
        }

        public void SaveToStream(MemoryStream stream)
        {
            StreamHelper.ToStream(playGoalCnt, stream);
        }
    }
}
