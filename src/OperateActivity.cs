/*
 * Holds one operational event decoded from a network packet, together with its prize list and time
 * window. PacketTo must run first, because GetState and GetRewardState compare its start, end and
 * show-end times against the hero's server time. IsRealActivity then tests bits of the decoded
 * type.
 */
using System.Collections.Generic;
using ZalleVik;

public class OperateActivity : UIItemData
{
    public enum State
    {
        NOTOPEN,
        OPEN,
        CLOSE
    };

    public uint mId = 0;
    public string mName = string.Empty;
    public string mDes = string.Empty;
    public string mDesExtra = string.Empty;
    public string mDesTarget = string.Empty;
    public uint mActivityType = 0;
    public uint mShowType;
    public uint mType = 0;
    public uint mLevelLimit = 0;
    public uint mNpcId = 0;
    public ulong mTimeStart = 0;
    public ulong mTimeEnd = 0;
    public ulong mTimeShowEnd = 0;
    public uint limitTime = 0;
    public uint mRequireItemId = 0;
    public bool mIsPersonal = false;
    public uint mCurVal = 0;
    public uint mRemainTime = 0;
    public Treasure treasure;
    public bool isRed = false;

    public List<UIItemData> mPrizes = new List<UIItemData>();

    /// <summary>
    /// Reads fields in the exact wire order. The two personal fields are present only when
    /// mIsPersonal is true, so any misordered read shifts every value after it.
    /// </summary>
    public void PacketTo(NetPacket pack)
    {
        if (pack == null)
        {
            return;
        }
        pack.Read(out mId);
        pack.Read(out mActivityType);
        pack.Read(out mShowType);
        pack.Read(out mType);
        pack.Read(out mName);
        pack.Read(out mDes);
        pack.Read(out mDesExtra);
        pack.Read(out mDesTarget);

        pack.Read(out mLevelLimit);
        pack.Read(out mNpcId);
        pack.Read(out mTimeStart);
        pack.Read(out mTimeEnd);
        pack.Read(out mTimeShowEnd);
        pack.Read(out limitTime);
        pack.Read(out mRequireItemId);
        pack.Read(out mIsPersonal);
        if (mIsPersonal)
        {
            pack.Read(out mCurVal);
            pack.Read(out mRemainTime);
        }
        uint prizeCount = 0;
        pack.Read(out prizeCount);
        // isRed and the prize list are reset before the loop; isRed then becomes true as soon as
        // any prize has state 1.
        isRed = false;
        mPrizes.Clear();
        for (int i = 0; i < prizeCount; ++i)
        {
            ActPrize prize = new ActPrize();

            pack.Read(out prize.mId);
            pack.Read(out prize.mDes);
            pack.Read(out mCurVal);
            pack.Read(out prize.mConditionValue);
            pack.Read(out prize.mState);

            pack.Read(out prize.mItemBoxId);
            // A prize carries item-box data in the packet only when its box id is not 0.
            if (prize.mItemBoxId != 0)
            {
                prize.mItemBox.PacketTo(pack);
            }
            // Each prize records the id of the activity it belongs to.
            prize.mActId = mId;
            if (!isRed)
            {
                if (prize.mState == 1)
                {
                    isRed = true;
                }
            }
            mPrizes.Add(prize);
        }
    }

    public State GetState()
    {
        // Start and end are cast to uint before conversion. A positive gap to the start means not
        // yet open; otherwise the event is open while the end is still ahead. For example, with
        // start 100 and end 200, time 50 is NOTOPEN, 150 is OPEN and 200 is CLOSE.
        System.DateTime StartTime = UnityHelper.ConvertIntDatetime((uint)mTimeStart);
        System.DateTime EndTime = UnityHelper.ConvertIntDatetime((uint)mTimeEnd);

        System.Double secondsToStart = (StartTime - UnityHelper.ConvertIntDatetime(Hero.MyHero.GameServerTime)).TotalSeconds;
        System.Double secondsToEnd = (EndTime - UnityHelper.ConvertIntDatetime(Hero.MyHero.GameServerTime)).TotalSeconds;
        if (secondsToStart > 0)
        {
            return State.NOTOPEN;
        }
        else if (secondsToEnd > 0)
        {
            return State.OPEN;
        }
        else
        {
            return State.CLOSE;
        }
    }

    public State GetRewardState()
    {
        // Same rule as GetState, but the window closes at mTimeShowEnd instead of mTimeEnd.
        System.DateTime StartTime = UnityHelper.ConvertIntDatetime((uint)mTimeStart);
        System.DateTime EndTime = UnityHelper.ConvertIntDatetime((uint)mTimeShowEnd);

        System.Double secondsToStart = (StartTime - UnityHelper.ConvertIntDatetime(Hero.MyHero.GameServerTime)).TotalSeconds;
        System.Double secondsToEnd = (EndTime - UnityHelper.ConvertIntDatetime(Hero.MyHero.GameServerTime)).TotalSeconds;
        if (secondsToStart > 0)
        {
            return State.NOTOPEN;
        }
        else if (secondsToEnd > 0)
        {
            return State.OPEN;
        }
        else
        {
            return State.CLOSE;
        }
    }

    public bool IsRealActivity()
    {
        // Real only when bits 1 and 4 of mType are both clear; for example, 2 gives true and 5
        // gives false.
        return (mType & 1) == 0 && (mType & 4) == 0;
    }
}
