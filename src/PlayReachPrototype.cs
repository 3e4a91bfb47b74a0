using System.Collections.Generic;
using System.IO;

/// <summary>
/// The play reach event's tiers, sent in the event's packet: how many plays each tier needs.
/// </summary>
public class PlayReachPrototype : StreamHelper.ISerializable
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
