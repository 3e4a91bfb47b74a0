using System.Collections.Generic;
using System.IO;

/// <summary>
/// An event's tiers as its packet sends them (the score prototypes share this): a count of tiers,
/// then each tier; no tiers read as an empty list.
/// </summary>
public class TierListPrototype<TRewardData> : StreamHelper.ISerializable where TRewardData : StreamHelper.ISerializable, new()
{
    public List<TRewardData> allRewardDataList = new List<TRewardData>();

    public void LoadFromStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceFromStream(out allRewardDataList, stream);
        if (allRewardDataList == null)
        {
            allRewardDataList = new List<TRewardData>();
        }
    }

    public void SaveToStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceToStream(allRewardDataList, stream);
    }
}
