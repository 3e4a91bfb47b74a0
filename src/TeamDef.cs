/*
 * Defines team constants and the small records exchanged with the server for teams, team lists,
 * join requests and member displays. Records that have Serialize or Deserialize read and write
 * their fields in one fixed order, which has to match the packet. Join requests stamp their
 * arrival time when read and expire after TEAM_REQUEST_EXPIRE_TIME seconds.
 */
using UnityEngine;

using Instance;

public class TeamDef
{
	// 和后端定死的无效组队ID
	static public readonly uint INVALID_TEAM_ID = 0;

	public enum TEAMERSTATE
	{
		TEAMERSTATE_NOTHING,
		TEAMERSTATE_OK,
		TEAMERSTATE_READY,
		TEAMERSTATE_NOTAGREE,
	}

	// 组队信息存储的掩码索引
	public enum UpdateFlag : int
	{
		eTeamLeader				= 1,					// TEAM_ADD 中只能同步这个信息
		eTeamArenaMethod		= 2,
		eTeamLootQuality		= 4,
		eTeamMembers			= 8,					// 同步组队成员信息
		eTeamFlags				= 16,
		eTeamTarget				= 32,
		/// <summary>
		/// eTeamAll sets all six bits: 1 + 2 + 4 + 8 + 16 + 32 = 63.
		/// </summary>
		eTeamAll				= eTeamLeader | eTeamArenaMethod | eTeamLootQuality | eTeamMembers | eTeamFlags | eTeamTarget
	}


	static public readonly float MAX_TEAM_SHARE				= 50.0f;	// 最大经验分享值
	static public readonly uint MAX_TEAM_MEMBER				= 5;        // 队伍最大人数限制
    static public readonly uint INVITE_TIME_SECOND   = 60;

    static public readonly float TEAM_REQUEST_EXPIRE_TIME = 30; // 玩家申请队伍，多少秒后过期
}

public class stTeamerInfo
{
	public uint state;
	public bool bWantBeInTeam;

	public stTeamerInfo()
	{
		// The state is kept as a raw uint, so the enum is cast on the way in and has to be cast
		// again for any comparison.
		state = (uint)TeamDef.TEAMERSTATE.TEAMERSTATE_NOTHING;
		bWantBeInTeam = false;
	}
}

public class stTeamInfo
{
	public uint m_flag;			// 可由队长对队员申请、拒绝、目标
	public uint m_levelMin;		// 可由队长对队员申请、拒绝、目标
	public uint m_levelMax;		// 可由队长对队员申请、拒绝、目标

	/// <summary>
	/// The constructor runs Clear, so a new instance starts with flag 1 and both level bounds at 0.
	/// </summary>
	public stTeamInfo()
	{
		Clear();
	}

	public void Clear()
	{
		m_flag = 1;
		m_levelMin = 0;
		m_levelMax = 0;
	}

	/// <summary>
	/// Reads the flag, the minimum level and the maximum level; Serialize writes them in the same
	/// order.
	/// </summary>
	public void Deserialize(NetPacket pack)
	{
		pack.Read(out m_flag);
		pack.Read(out m_levelMin);
		pack.Read(out m_levelMax);
	}

	public void Serialize(NetPacket pack)
	{
		pack.Write(m_flag);
		pack.Write(m_levelMin);
		pack.Write(m_levelMax);
	}
}


public class stTeamAutoMatchInfo
{
	public bool     leaderAutoMatch;
    public bool     memberAutoMatch;
	public uint     memberAutoMatchFlag;

	public stTeamAutoMatchInfo()
	{
		Reset();
	}

	public void Reset()
	{
		leaderAutoMatch         = false;
        memberAutoMatch         = false;
        memberAutoMatchFlag     = 0;
	}
}

public class stTeamListInfo : ZalleVik.UIItemData
{
	public SIDUID teamId;

	public ObjGUID leaderId;
    public uint memberNum;
    public uint flag;
    public uint minlevel;	// 可由队长对队员申请、拒绝、目标
	public uint maxlevel;	// 可由队长对队员申请、拒绝、目标

	public uint leaderClass;
    public uint leaderLevel;
	public string leaderName;

	public stTeamListInfo()
	{
	}

	/// <summary>
	/// Reads the team id, leader, member count, flag and level range, then the leader's class,
	/// level and name; this order has to match the packet.
	/// </summary>
	public void Deserialize(NetPacket pack)
	{
		pack.Read(out teamId);
		pack.Read(out leaderId);
		pack.Read(out memberNum);
		pack.Read(out flag);
		pack.Read(out minlevel);
		pack.Read(out maxlevel);

		pack.Read(out leaderClass);
		pack.Read(out leaderLevel);
		pack.Read(out leaderName);
	}
}


public class stTeamRequestJoinInfo
{
	public ObjGUID      requesterGuid;
	public string       strRequesterName;

	public uint         cls;
	public uint			level;

	public ulong        fighting;
    public string       channel;

	public float lastTime;

	public stTeamRequestJoinInfo()
	{
	}

	public void Deserialize(NetPacket pack)
	{		
		// The time is stamped before anything is read, so the expiry window starts when the
		// request arrives on the client.
		UpdateNowTime();

		pack.Read(out requesterGuid);
		pack.Read(out strRequesterName);
		pack.Read(out cls);
		pack.Read(out level);
        pack.Read(out fighting);
        pack.Read(out channel);
	}

	/// <summary>
	/// Uses realtimeSinceStartup, which game time scaling does not affect. A request read at 100 s
	/// is out of date from 130 s on.
	/// </summary>
	public bool IsOutOfDate()
	{
		return Time.realtimeSinceStartup - lastTime >= TeamDef.TEAM_REQUEST_EXPIRE_TIME;
	}

	/// <summary>
	/// Calling this again restarts the expiry window.
	/// </summary>
	public void UpdateNowTime()
	{
		lastTime = Time.realtimeSinceStartup;
	}
}


public class sdmb_TeamMemberData : ZalleVik.UIItemData
{
	public string Name;
	public string Icon;
	public ObjGUID guid;				//用于查看信息
	public ulong lastFighting;			//战斗力
	public uint titleId;				//称号ID
	public uint cls;					//职业
	public float hpPercent;				//生命值比例

	public bool IsLeader;
	public bool IsOnline;				//是否在线
	public uint level;					//等级
	public InstanceGUID instanceId;		//副本ID
	public bool isShowTitle;
    public string gangName;
    public uint gangPost;
    public SIDUID gangId;
	public uint mFashionId;
	public uint mWindId;
	public uint mMountId;
	public uint mWeaponId;
	public uint mBodyColor;
	public uint mHair;
	public uint mHairColor;
	public uint mWeaponEffectLevel;
	public uint mFace;
	public uint mFashionSfx;
}

public class TeamCacheAllMemberData : ZalleVik.UIItemData
{
	public Character_Info info;
	public uint teamFrom;
}
