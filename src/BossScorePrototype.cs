using System.Collections.Generic;
using System.IO;

/// <summary>
/// The boss score event's tiers, sent in the event's packet: the score each tier needs.
/// </summary>
public class BossScorePrototype : StreamHelper.ISerializable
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

    public List<RewardData> allRewardDataList = new List<RewardData>();

    /// <summary>A count of tiers, then each tier; no tiers read as an empty list.</summary>
    public void LoadFromStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceFromStream(out allRewardDataList, stream);
        if (allRewardDataList == null)
        {
            allRewardDataList = new List<RewardData>();
        }
    }

    public void SaveToStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceToStream(allRewardDataList, stream);
    }
}
