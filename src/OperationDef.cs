/*
 * Defines reward, lottery and exchange entries that are written to and read back from a
 * MemoryStream through StreamHelper. Each class reads its fields in the same order it writes them,
 * so adding or moving a field means changing both methods together.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class OperationRewardItem : StreamHelper.ISerializable
{
    public uint itemID;
    public uint itemNum;

    /// <summary>
    /// Reads the id and then the count, the same order SaveToStream writes them.
    /// </summary>
    public virtual void LoadFromStream(System.IO.MemoryStream stream)
    {
        StreamHelper.FromStream(out this.itemID, stream);
        StreamHelper.FromStream(out this.itemNum, stream);
    }

    public virtual void SaveToStream(System.IO.MemoryStream stream)
    {
        StreamHelper.ToStream(this.itemID, stream);
        StreamHelper.ToStream(this.itemNum, stream);
    }
}

public class OperationLotteryItem : StreamHelper.ISerializable
{
    public uint itemID;
    public uint itemNum;
    public uint itemWeight;

    /// <summary>
    /// The weight comes third on the stream, after id and count.
    /// </summary>
    public virtual void LoadFromStream(System.IO.MemoryStream stream)
    {
        StreamHelper.FromStream(out this.itemID, stream);
        StreamHelper.FromStream(out this.itemNum, stream);
        StreamHelper.FromStream(out this.itemWeight, stream);
    }

    public virtual void SaveToStream(System.IO.MemoryStream stream)
    {
        StreamHelper.ToStream(this.itemID, stream);
        StreamHelper.ToStream(this.itemNum, stream);
        StreamHelper.ToStream(this.itemWeight, stream);
    }
}

public class OperationExchangeItem : StreamHelper.ISerializable
{
    public List<OperationRewardItem> lossItems;
    public List<OperationRewardItem> getItems;

    /// <summary>
    /// Lost items come before gained items on the stream; both lists are assigned from what is
    /// read.
    /// </summary>
    public virtual void LoadFromStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceFromStream<OperationRewardItem>(out lossItems, stream);
        StreamHelper.BlockSequenceFromStream<OperationRewardItem>(out getItems, stream);
    }

    public virtual void SaveToStream(MemoryStream stream)
    {
        StreamHelper.BlockSequenceToStream<OperationRewardItem>(lossItems, stream);
        StreamHelper.BlockSequenceToStream<OperationRewardItem>(getItems, stream);
    }
}
