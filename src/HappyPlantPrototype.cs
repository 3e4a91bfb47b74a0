using System.IO;

/// <summary>
/// The happy plant event's tiers, sent in the event's packet: the kind of each tier (0 claimed by
/// hand) and the server-wide progress it needs.
/// </summary>
public class HappyPlantPrototype : TierListPrototype<HappyPlantPrototype.RewardData>
{
    public class RewardData : StreamHelper.ISerializable
    {
        public uint rewardType;
        public uint reqScore;

        public void LoadFromStream(MemoryStream stream)
        {
            StreamHelper.FromStream(out rewardType, stream);
            StreamHelper.FromStream(out reqScore, stream);
        }

        public void SaveToStream(MemoryStream stream)
        {
            StreamHelper.ToStream(rewardType, stream);
            StreamHelper.ToStream(reqScore, stream);
        }
    }
}
