using System.IO;

/// <summary>
/// A tier of a score event (boss score, play score, recharge): the score it needs.
/// </summary>
public class ScoreRewardData : StreamHelper.ISerializable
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
