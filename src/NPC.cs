/*
 * Npc builds a world NPC from a creation packet and answers questions about what the NPC offers.
 * ReadFromCreatePacket gets the NpcPrototype either inline from the packet or from the template
 * table by id, then sets the audio prototype, the display name and the model path. Most query
 * methods test bits of the prototype's NpcType mask, and a few also check specialFlag, extValue or
 * the hero's current map. Quest status arrives as one packed uint and is broadcast as a quest
 * attribute change. Those methods read m_ProtoType, so ReadFromCreatePacket must run first.
 */
using UnityEngine;

/// <summary>
/// 环境对象世界物体
/// </summary>
public class Npc : Locatable
{
    public NpcPrototype m_ProtoType;
    QuestStatusAddType m_questStatus;
    //场景物体
    public GameObject m_GameObject;		//本对象如果是用NPCMesh里的对象来表示，则无意义
	public string ModelPath;// 用来存储模型路径,在创建立刻备份下来,避免数据错误
    public AudioPrototype m_AudioProtoType;

    //帮派联赛
    public bool m_bIsBeingChallenged;

    public Npc() : base(ObjectDef.OBJECT_TYPE.TYPE_NPC)
    {
    }

    public override void ReadFromCreatePacket(NetPacket recvPacket)
    {
        // The base class reads its part of the packet first, so the NPC fields read here must
        // follow it in the same order the sender wrote them.
        base.ReadFromCreatePacket(recvPacket);
        uint sNpcId=0;
        recvPacket.Read(out sNpcId);
        // An id of zero means the prototype fields come inline in the packet. Any other id is a
        // key into NpcPrototype.mTemplateList, looked up further down.
        if( sNpcId == 0 )
        {
            m_ProtoType = new NpcPrototype();
            recvPacket.Read(out m_ProtoType.NameId);
            recvPacket.Read(out m_ProtoType.NpcType);
            recvPacket.Read(out m_ProtoType.Level);
            recvPacket.Read(out m_ProtoType.ShopID);
            recvPacket.Read(out m_ProtoType.ModelID);
            recvPacket.Read(out m_ProtoType.scale);
        }

        //state
        recvPacket.Read(out isActive);
        // These two state flags are read in both cases, after the optional inline block.
        recvPacket.Read(out m_bIsBeingChallenged);

        // The lookup runs only when no prototype was read inline. On a miss the error is logged
        // and the method returns early, so the audio prototype, Name and ModelPath are not set.
        if (m_ProtoType == null && !NpcPrototype.mTemplateList.TryGetValue(sNpcId, out m_ProtoType))
        {
            Debug.LogError(" NpcPrototype is Not Exist!!!----"+sNpcId);
            return;
        }

        if (m_AudioProtoType == null)
        {
            // A miss here is ignored and leaves m_AudioProtoType null. When the prototype came
            // inline, sNpcId is zero and still forms part of the key.
            if (!AudioPrototype.mTemplateList.TryGetValue(AudioPrototype.MAKE_UInt64(14, sNpcId), out m_AudioProtoType))
            {
            }
        }

        string sFakeName;
        // If the hero has a fake name stored under this NPC's map key, Name is that string
        // formatted into a localized template. Otherwise Name comes from the prototype's NameId.
        if (Hero.MyHero.SchoolDefenceFakeName.TryGetValue(ObjectDef.GMAP_MAKE(ObjectDef.OBJECT_TYPE.TYPE_NPC, sNpcId), out sFakeName))
        {
            Name = StringBuilderManager.FormatStr(DataManager.GetStringLangById(400001077u), sFakeName);
        }
        else
        {
            Name = DataManager.GetStringLangById(m_ProtoType.NameId);
        }

        ModelPath = DataManager.GetAssetOrBundlePathById(m_ProtoType.ModelID);
    }
    //获得npc身上任务状态

    public void SetGiverQuestStatus(uint questStatus)
    {
        // The low byte is the status and the bits from 16 up are the type. For example, 0x00030002
        // gives status 2 and type 3. Bits 8 to 15 are dropped.
        m_questStatus.questStatus = (QUEST_STATUS)(questStatus & 0xFF);
        m_questStatus.questType = (QUEST_TYPE)(questStatus >> 16);

        BoardCastAttrDataChanged((uint)Ncattr.NCA_QUEST);
    }
    public void TriggerRefreshQuestState()
    {
        // Sends the same quest change notice without changing any stored data, so listeners
        // re-read the current state.
        BoardCastAttrDataChanged((uint)Ncattr.NCA_QUEST);
    }
    public QuestStatusAddType GetGiverQuestStatus()
    {
        return m_questStatus;
    }
    public override bool IsQuestRelation()
    {
        return false;
    }

    //是否需要飘头顶字
    public bool NeedFaceToHero()
    {
        // The NPC gets no overhead text when any of these category checks matches, including the
        // two raw bits tested here.
        if (IsWzyEnterNpc() || (m_ProtoType.NpcType & 0x00400000) != 0 || IsMapInstanceTransporter()
            || IsSeizesWarFlag() || IsChallengeInstance() || (m_ProtoType.NpcType & 0x00000100) != 0)
        {
            return false;
        }

        return true;
    }
    //是否是倉庫 
    public bool IsStorer()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_STORE) != 0);
    }
    //是否是普通商店
    public bool IsVender()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_SHOP) != 0);
    }
    //是否有任务
    public bool IsQuester()
    {
        // Unlike IsQuesterNpc, this also needs a quest status other than QMGR_QUEST_NOT_AVAILABLE.
        if ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_QUEST) == 0)
            return false;

        if (m_questStatus.questStatus == QUEST_STATUS.QMGR_QUEST_NOT_AVAILABLE)
            return false;

        return true;
    }
    //是否是帮派npc
    public bool IsGangLeague()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_GANGLEAGUE) != 0);
    }

    //npc类型是否为抢旗NPC
    public bool IsSeizesWarFlag()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_SeizesWar) != 0);
    }

    //是否是帮派库存shopitem
    public bool IsGangLeagueGoods()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_GANGLEAGUE_Goods) != 0);
    }

    //制作长安城的gif动画的npc
    public bool IsAtmosphere()
    {
        // Tests specialFlag, not the NpcType mask.
        return ((m_ProtoType.specialFlag & (uint)NPC_SPECIAL_TYPE.NPC_TYPE_AtMosphere) != 0);
    }

    //是否是任务npc
    public bool IsQuesterNpc()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_QUEST) != 0);
    }
    public bool IsCreateTeam()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_CREATETEAM) != 0);
    }
    //是否是功能npc特殊功能
    public bool IsFunctionNpc()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_FUNCTION) != 0);
    }

    public bool IsFunctionNpc(uint subType)
    {
        if (!IsFunctionNpc())
        {
            return false;
        }

        // extValue is compared only after the function bit is confirmed, so a matching subType on
        // a non-function NPC still returns false.
        if (subType == m_ProtoType.extValue)
        {
            return true;
        }

        return false;
    }

    //是否是荣誉兑换
    public bool IsHonorVender()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_HONOR_VENDOR) != 0);
    }

	//if 是否是礼包兑换npc
	public bool IsActiveCodeVerify()
	{
		return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_ACTIVE_CODE_VERIFY) != 0);
	}
	//if 是否是戰役NPC
    public bool IsChallengeInstance()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_CHALLENGE_INSTANCE) != 0);
    }

    //if 是否是有功能的npc
    public bool IsHasFunction()
    {
        // True if any menu bit is set.
        return (m_ProtoType.NpcType != 0);
    }
    //if 是否为镖局
    public bool IsBiaoJuReciver()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_ESCORT_RECEIVER) != 0);
    }

    //if 是否是传送的npc
    public bool IsMapInstanceTransporter()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_MAP_INSTANCE_TRANSPORTER) != 0);
    }


    public bool IsMarry()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_MARRY) != 0);
    }

    public bool HasOtherFunctionWithoutQuester()
    {
        // True when the mask has any bit besides only the quest flag. Quest plus shop gives true,
        // and quest alone gives false.
        return m_ProtoType.NpcType != 0 && (m_ProtoType.NpcType != (uint)NPC_MENU_TYPE.NPC_TYPE_QUEST);
    }

    /// <summary>
    /// 是否是边界冲突主线NPC
    /// </summary>
    /// <returns>是/否</returns>
    public bool IsBPLSTeleportNpcMain()
    {
        // The main and sub checks below differ only in the map id they accept. Both need the
        // transporter bit and both read the hero's current map, not the NPC's.
        if (IsMapInstanceTransporter() == false)
            return false;

        if (Hero.MyHero.MyMapInfo != null && Hero.MyHero.MyMapInfo.maptype == 9) //(byte)GameDefine_Globals.RADIODGETYPE_BORDER_SKIRMISH is (9)
        {
            if (Hero.MyHero.MyMapInfo.id == 39) // (uint)GameDefine_Globals.BORDER_SKIRMISH_MAP_ID_MAIN BORDER_SKIRMISH_MAP_ID_MAIN is (39);
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 是否是边界冲突支线NPC
    /// </summary>
    /// <returns>是/否</returns>
    public bool IsBPLSTeleportNpcSub()
    {
        if (IsMapInstanceTransporter() == false)
            return false;

        if (Hero.MyHero.MyMapInfo != null && Hero.MyHero.MyMapInfo.maptype == 9) //(byte)GameDefine_Globals.RADIODGETYPE_BORDER_SKIRMISH is (9)
        {
            if (Hero.MyHero.MyMapInfo.id == 40) // (uint)GameDefine_Globals.BORDER_SKIRMISH_MAP_ID_SUB is (40);
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 包子园镇孩子是否有arrow图标NPC是否是这个图标
    /// </summary>
    /// <returns></returns>
    public bool IsWzyEnterNpc()
    {
        return ((m_ProtoType.NpcType & (uint)NPC_MENU_TYPE.NPC_TYPE_WZY_ENTER) != 0);
    }
}
