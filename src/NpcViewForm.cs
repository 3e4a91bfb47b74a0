/*
 * Runs the NPC dialogue window as a state machine held in m_curPhase, and OnReset draws whatever
 * the current phase needs. When the phase is E_UNDEF, OnReset reads the NPC and its quest list
 * from ServerDataCache. It builds one menu entry per function flag and per quest, then picks the
 * next phase and calls itself once more to draw it. Picking a grid entry either closes this form
 * and opens another one, or goes through SelectItem, which maps the quest status to an accept,
 * check or finish phase. Quests that have a conversation hand over to NpcChatForm, which calls
 * ChatFinished to move on to the matching *_FINISHED phase. Server events and the button handlers
 * reset the phase, send requests or close the form.
 */
using UnityEngine;
using System.Collections.Generic;
using ZalleVik;
using System;
/// <summary>
/// 对话界面
/// </summary>
public class NpcViewForm : Form
{
    /// <summary>
    /// Phases form separate chains. E_UNDEF resolves into one of E_STARTCHAT, E_DAILOGLIST,
    /// E_GAIN_EXP_MONEY, E_CHECKTASK, E_ACCEPTTASK or the finish chain. The finish chain runs
    /// E_FINISHTASK_DAILOG, then E_FINISHTASK_DAILOG_START, then E_FINISHTASK, then
    /// E_FINISHTASK_TALK, then E_FINISHTASK_FINISHED. Each *_TALK phase only waits for the
    /// NpcChatForm callback.
    /// </summary>
    public enum E_CURPHASE
    {
        E_UNDEF = 0,                            // 未定义
        E_STARTCHAT,                            // 开始对话
        E_DAILOGLIST,                           // 任务对话
        E_ACCEPTTASK,                           // 接取任务
        E_ACCEPTTASK_TALK,                      // 接取任务交谈中
        E_ACCEPTTASK_FINISHED,                  // 接取任务交谈结束
        E_CHECKTASK,                            // 查看任务
        E_FINISHTASK,                           // 完成任务
        E_FINISHTASK_TALK,                      // 完成任务交谈中
        E_FINISHTASK_FINISHED,                  // 完成任务交谈后的任务详情界面
        E_FINISHTASK_DAILOG,                    // 完成任务中， 对话类型
        E_FINISHTASK_DAILOG_START,              // 完成任务中， 对话类型，开始对话了
        E_GAIN_EXP_MONEY,                       // 过找接取奖励
    }

    public UILabel m_curDialogContent;
    /// <summary>
    /// Rendered models keyed by asset path. Going back to an avatar that was already drawn reuses
    /// its GameObject instead of drawing it again. OnClose destroys every cached model and empties
    /// the cache.
    /// </summary>
    private Dictionary<string, GameObject> m_AvatarCache = new Dictionary<string, GameObject>(); // 缓存

    public NpcChatForm npcChatForm;
    public GameObject npcdailogGO;

    public UITexture m_tex_model;
    /// <summary>
    /// Model most recently drawn or fetched from the cache by DrawAvatar. It is also destroyed on
    /// close.
    /// </summary>
    private GameObject go;
    public UILabel m_curNpcName;

    public GameObject m_DailogListPanel;            // 任务列表
    public UIItemGrid m_DailogListGrid;             // 任务列表

    public GameObject m_QuestDetailPanel;
    public GameObject m_FinishedButton;
    public GameObject m_AcceptButton;
    public UILabel m_lblQuestTitle;
    public UILabel m_lblQuestObjective;

    public UILabel m_RewardMoney;                   // 绑定金钱
    public UILabel m_RewardExp;                     // 奖励经验
    public UILabel m_RewardHoner;                   // 奖励称号
    public UILabel m_Reward4;
    /// <summary>
    /// Three label rows used by the escort reward view (E_GAIN_EXP_MONEY). OnOpen writes their
    /// captions and clears their values each time the form opens.
    /// </summary>
    public UILabel[] lblTitle = new UILabel[3];                   // 标题
    public UILabel[] lblTitleValue = new UILabel[3];                   // 值
    public UIButton m_butGet;                  // 领取按钮
    public GameObject m_fastFinishButton;
    public GameObject m_fastFinishNeed;

    public GameObject m_npcDailog;                  // 对话窗口
    public GameObject m_npcDailogNextButton;        // 对话窗口
    public GameObject m_npcDailogFinishedButton;    // 对话窗口

    public UIItemGrid m_RewardGrid;                 // 奖励格子

    // 任务列表
    private UIQuestItemData m_SelectQuestItem;                          // 当前选择的任务ID
    /// <summary>
    /// Index into m_chatMenu, from 0 to 7. Even values are NPC lines and odd values are player
    /// lines. It is reset to 0 whenever a new conversation is loaded.
    /// </summary>
    private int m_curIndexDailog;                                       // 当前对话的索引，目前仅完成对话的时候需要
    /// <summary>
    /// Written by SelectItem, ShowQuestDetail and the QUEST_BECANFINISHED handler. The
    /// E_FINISHTASK_DAILOG phase reads condition_ext from it, so SelectItem must have filled it
    /// first.
    /// </summary>
    private QuestPrototype m_questProto;                                 // 当前对话的任务原型
    private StringQuest m_questStr;
    private ChatMenu m_chatMenuStr;

    /// <summary>
    /// Starts as E_UNDEF. OnOpen, ReOpen and the NPC_DIALOG event set it back to E_UNDEF so the
    /// next OnReset rebuilds the menu from scratch.
    /// </summary>
    public E_CURPHASE m_curPhase = E_CURPHASE.E_UNDEF;                  // 当前的npc对话stage
    /// <summary>
    /// Eight conversation lines in the order npc1, player1, npc2, player2, and so on up to player4.
    /// A null, empty or "0" entry ends the conversation at the line before it.
    /// </summary>
    private string[] m_chatMenu = new string[8];                        //对话内容
    /// <summary>
    /// Four voice entries, one for each NPC line in m_chatMenu.
    /// </summary>
    private string[] m_chatMenuNpcAudio = new string[4];                //对话内容语音

    private List<UIItemData> m_npcDailogList = new List<UIItemData>();  // 任务列表
    private List<UIItemData> m_RewardItemList = new List<UIItemData>();  // 奖励

    /// <summary>
    /// Lowest VIP level among the VIP services with servicetype 29, computed in Start. If no such
    /// service exists it stays uint.MaxValue, and OnClickFastFinished then refuses any lower VIP
    /// level.
    /// </summary>
    uint minQuickFinishedGangVipLevel = uint.MaxValue;
    // ---------------------------------------------------------------------------------
    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_NPCDAILG;
    }
    protected override void Awake()
    {
        base.Awake();
        // Asks the base form for hero attribute change notifications, which arrive in
        // myOnAttrDataChanged.
        this.m_bReceiveHeroAttrChange = true;
    }
    protected override void Start()
    {
        base.Start();
        // Selecting a grid slot drives OnSelectItemChange. OnDestroy removes the same handler, so
        // the grid holds no reference to a destroyed form.
        this.m_DailogListGrid._OnSelectChange += this.OnSelectItemChange;

        // Example: services of type 29 at VIP levels 5 and 3 give a minimum of 3, so a hero at VIP
        // 2 gets the refusal prompt and a hero at VIP 3 gets the confirmation box.
        foreach (KeyValuePair<uint, VipService> kv in VipService.mTemplateList)
        {
            if (kv.Value.servicetype == 29u)
            {
                minQuickFinishedGangVipLevel = Math.Min(minQuickFinishedGangVipLevel, kv.Value.viplevel);
            }
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.m_DailogListGrid._OnSelectChange -= this.OnSelectItemChange;
    }
    /// <summary>
    /// Hides every panel and button, clears the grid selection and sets the phase to E_UNDEF before
    /// base.ReOpen. The redraw that follows therefore starts by rebuilding the menu.
    /// </summary>
    public override void ReOpen()
    {
        NGUITools.SetActive(this.m_DailogListPanel, false);
        NGUITools.SetActive(this.m_QuestDetailPanel, false);
        NGUITools.SetActive(this.m_AcceptButton, false);
        NGUITools.SetActive(this.m_FinishedButton, false);
        NGUITools.SetActive(this.m_npcDailog, false);
        NGUITools.SetActive(this.npcdailogGO, true);
        NGUITools.SetActive(this.npcChatForm.gameObject, false);
        m_fastFinishButton.SetActive(false);
        m_fastFinishNeed.SetActive(false);
        this.m_DailogListGrid.SelectItemSlot(null);
        this.m_curPhase = E_CURPHASE.E_UNDEF;
        base.ReOpen();
    }
    /// <summary>
    /// Does the same reset as ReOpen. It also writes the reward row captions and hides the
    /// get-reward button, which only the E_GAIN_EXP_MONEY phase shows again.
    /// </summary>
    protected override void OnOpen()
    {
        NGUITools.SetActive(this.m_DailogListPanel, false);
        NGUITools.SetActive(this.m_QuestDetailPanel, false);
        NGUITools.SetActive(this.m_AcceptButton, false);
        NGUITools.SetActive(this.m_FinishedButton, false);
        NGUITools.SetActive(this.m_npcDailog, false);
        NGUITools.SetActive(this.npcdailogGO, true);
        NGUITools.SetActive(this.npcChatForm.gameObject, false);
        m_fastFinishButton.SetActive(false);
        m_fastFinishNeed.SetActive(false);
        this.m_DailogListGrid.SelectItemSlot(null);
        this.m_curPhase = E_CURPHASE.E_UNDEF;
        lblTitle[0].text = DataManager.GetStringLangById(400000917);
        lblTitle[1].text = DataManager.GetStringLangById(400000918);
        lblTitle[2].text = string.Empty;
        for (int i = 0; i < lblTitleValue.Length; i++)
        {
            lblTitleValue[i].text = string.Empty;
        }
        m_butGet.gameObject.SetActive(false);
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();

        // Destroys the last drawn model and then every cached model. The cache is cleared so the
        // next open draws models again instead of reusing destroyed objects.
        if (null != go)
        {
            GameObject.Destroy(go);
        }

        foreach (KeyValuePair<string, GameObject> cachedAvatar in m_AvatarCache)
        {
            if (cachedAvatar.Value)
            {
                GameObject.Destroy(cachedAvatar.Value);
            }
        }
        m_AvatarCache.Clear();
    }

    protected override void OnReset()
    {
        // Most branches only show panels. Branches that change m_curPhase either call OnReset
        // again at once to draw the new phase, or wait for a callback or a button.
        switch (m_curPhase)
        {
            case E_CURPHASE.E_UNDEF:
                // 任务DAILOG显示
                NpcDialogQuestList npcDialogList = ServerDataCache.Instance._npcDialogQuestList;
                // The window needs a clicked NPC that carries an NpcController. If either is
                // absent, the form closes without drawing anything.
                if (npcDialogList.gameObject == null)
                {
                    this.SafeClose();
                    return;
                }

                NpcController npcController = npcDialogList.gameObject.GetComponent<NpcController>();
                if (npcController == null)
                {
                    this.SafeClose();
                    return;
                }

                Npc npc = npcController.GetLocatable<Npc>();

                // The NPC's chat menu may be absent. In that case m_chatMenuStr is null, and the
                // list view and free-chat paths below check for that.
                ChatMenu.mTemplateList.TryGetValue(npc.m_ProtoType.Chat_menu, out m_chatMenuStr);

                // 获取NPC对话菜单
                m_npcDailogList.Clear();
                // Set when the NPC offers at least one function entry, so even an NPC with a
                // single quest shows the list instead of jumping straight to that quest. A
                // create-team entry does not set it on its own.
                bool bNpcClick = false;
                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_NORMAL_FUNC) != 0)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_NORMAL_FUNC;
                    npcDailogItemData.npcPro = npc.m_ProtoType;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_DYE) != 0)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_DYE;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_REWARD) != 0)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_REWARD;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                // The gang function entries (secret war, vendor, training, sacrifice) appear only
                // while the hero is inside a gang map instance.
                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_SECRETWAR) != 0 && Hero.MyHero.IsInGangMapInstance())
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_SECRETWAR;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_VENDOR) != 0 && Hero.MyHero.IsInGangMapInstance())
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_VENDOR;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if (npc.IsHonorVender())
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_ARENA_VENDOR;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_TRAINING) != 0 && Hero.MyHero.IsInGangMapInstance())
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_TRAINING;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_SACRIFICE) != 0 && Hero.MyHero.IsInGangMapInstance())
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_SACRIFICE;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }
                // A challenge NPC adds an optional create-team entry before the challenge entry.
                // Only the challenge entry keeps the NPC prototype and id, which
                // OnSelectItemChange needs to send the challenge request.
                if (npc.IsChallengeInstance())
                {
                    if (npc.IsCreateTeam())
                    {
                        UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                        npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_CREATE_TEAM;
                        m_npcDailogList.Add(npcDailogItemData);
                    }
                    UINpcDailogItemData challengeItemData = new UINpcDailogItemData();
                    challengeItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_CHALLENGE_INSTANCE;
                    challengeItemData.npcPro = npc.m_ProtoType;
                    challengeItemData.npcId = npc.m_ProtoType.id;
                    m_npcDailogList.Add(challengeItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_BIAOJU_QUESTER) != 0)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_BIAOJU_QUESTER;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_COUNTRY_SHOP) != 0)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_COUNTRY_SHOP;
                    m_npcDailogList.Add(npcDailogItemData);
                    bNpcClick = true;
                }

                // Quest entries come after all function entries, in the order of the cached quest
                // list.
                for (uint i = 0; i < npcDialogList.questCount; i++)
                {
                    UINpcDailogItemData npcDailogItemData = new UINpcDailogItemData();
                    npcDailogItemData.flags = NpcPrototype.NPCFlags.UNIT_NPC_FLAG_QUEST;
                    npcDailogItemData.questItemData = npcDialogList.questList[i];

                    m_npcDailogList.Add(npcDailogItemData);
                }
                // 镖局
                if ((npc.m_ProtoType.NpcType & (uint)NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GAIN_EXP_MONEY) != 0)
                {
                    // The escort flag overrides everything else. Otherwise: any function entry or
                    // more than one quest opens the list, exactly one quest opens that quest
                    // directly, and nothing at all starts the free chat. After the choice, OnReset
                    // runs once more for the new phase.
                    m_curPhase = E_CURPHASE.E_GAIN_EXP_MONEY;
                }
                else if (bNpcClick || npcDialogList.questCount > 1)
                {
                    m_curPhase = E_CURPHASE.E_DAILOGLIST;
                }
                else if (npcDialogList.questCount == 1)
                {
                    // SelectItem sets a phase only for finished, not-finished and available
                    // statuses. The check after it keeps the phase from staying E_UNDEF, which
                    // would loop OnReset.
                    SelectItem(npcDialogList.questList[0]);
                    if (m_curPhase == E_CURPHASE.E_UNDEF) m_curPhase = E_CURPHASE.E_DAILOGLIST;
                }
                else
                {
                    // 进入对话状态吧
                    m_curIndexDailog = 0;
                    m_curPhase = E_CURPHASE.E_STARTCHAT;

                    if (null != m_chatMenuStr)
                    {
                        m_chatMenu[0] = m_chatMenuStr.strNpc1;
                        m_chatMenu[1] = m_chatMenuStr.strPlayer1;
                        m_chatMenu[2] = m_chatMenuStr.strNpc2;
                        m_chatMenu[3] = m_chatMenuStr.strPlayer2;
                        m_chatMenu[4] = m_chatMenuStr.strNpc3;
                        m_chatMenu[5] = m_chatMenuStr.strPlayer3;
                        m_chatMenu[6] = m_chatMenuStr.strNpc4;
                        m_chatMenu[7] = m_chatMenuStr.strPlayer4;

                        m_chatMenuNpcAudio[0] = m_chatMenuStr.strAudioNpc1;
                        m_chatMenuNpcAudio[1] = m_chatMenuStr.strAudioNpc2;
                        m_chatMenuNpcAudio[2] = m_chatMenuStr.strAudioNpc3;
                        m_chatMenuNpcAudio[3] = m_chatMenuStr.strAudioNpc4;
                    }
                    else
                    {
                        for (int i = 0; i < 8; ++i)
                        {
                            m_chatMenu[i] = null;
                        }
                    }
                }
                // 当改变状态时，同步渲染
                OnReset();
                break;
            case E_CURPHASE.E_STARTCHAT:
                // 说对话
                NGUITools.SetActive(this.m_DailogListPanel, false);
                NGUITools.SetActive(this.m_QuestDetailPanel, false);
                NGUITools.SetActive(this.m_npcDailog, true);
                // ShowBaseInfo runs first so that ShowDailog can swap in the hero's name and
                // avatar on player lines.
                ShowBaseInfo();
                ShowDailog();
                break;
            case E_CURPHASE.E_GAIN_EXP_MONEY:
                {
                    // The rows are expected money and experience, real money and experience, and
                    // the revive count, all read from the session's escort handler. The title is
                    // set only when the escort prototype is found.
                    m_QuestDetailPanel.SetActive(true);
                    lblTitle[0].text = DataManager.GetStringLangById(400000919);
                    lblTitleValue[0].text = StringBuilderManager.Format(DataManager.GetStringLangById(400000920), GameSession.Instance.m_BiaoJuHandler.moneyExpect, GameSession.Instance.m_BiaoJuHandler.expExpect);


                    lblTitle[1].text = DataManager.GetStringLangById(400000921);


                    lblTitleValue[1].text = StringBuilderManager.Format(DataManager.GetStringLangById(400000920), GameSession.Instance.m_BiaoJuHandler.moneyReal, GameSession.Instance.m_BiaoJuHandler.expReal);

                    lblTitle[2].text = DataManager.GetStringLangById(400000922);
                    lblTitleValue[2].text = GameSession.Instance.m_BiaoJuHandler.revives.ToString();

                    BiaoJuProtoType proto;
                    if (BiaoJuProtoType.mTemplateList.TryGetValue(GameSession.Instance.m_BiaoJuHandler.biaoJuId, out proto))
                    {
                        m_lblQuestTitle.text = DataManager.GetStringLangById(proto._nameId);
                    }
                    m_butGet.gameObject.SetActive(true);
                    ShowBaseInfo();
                }
                break;
            case E_CURPHASE.E_DAILOGLIST:
                // The list view shows the NPC's first chat line as a greeting, or blank text when
                // the NPC has no chat menu.
                if (null != m_chatMenuStr)
                {
                    m_curDialogContent.text = m_chatMenuStr.strNpc1;
                }
                else
                {
                    m_curDialogContent.text = null;
                }

                // 显示成任务列表
                NGUITools.SetActive(this.m_DailogListPanel, true);
                NGUITools.SetActive(this.m_QuestDetailPanel, false);
                NGUITools.SetActive(this.m_npcDailog, false);
                ShowBaseInfo();
                ShowQuestList();
                break;

            case E_CURPHASE.E_CHECKTASK:
                // 显示成任务详情
                NGUITools.SetActive(this.m_DailogListPanel, false);
                NGUITools.SetActive(this.m_QuestDetailPanel, true);
                NGUITools.SetActive(this.m_AcceptButton, false);
                NGUITools.SetActive(this.m_FinishedButton, false);
                NGUITools.SetActive(this.m_npcDailog, false);
                m_fastFinishButton.SetActive(false);
                m_fastFinishNeed.SetActive(false);
                ShowBaseInfo();
                // Shows the quest without accept, finish or fast-finish buttons, because the quest
                // is taken but not yet complete.
                ShowQuestDetail();
                break;

            case E_CURPHASE.E_FINISHTASK:
                // 完成任务 判定是否有任务交谈
                StringQuest.mTemplateList.TryGetValue(m_SelectQuestItem.questId, out m_questStr);
                // A nonzero finishedChatId opens the full-screen NpcChatForm and waits in
                // E_FINISHTASK_TALK until ChatFinished. A zero id goes straight to the finish
                // details.
                if (m_questStr.finishedChatId != 0)
                {
                    // 隐藏所有的Avatar
                    HideAllCachedAvatar();
                    // 显示NPC avatar
                    NpcDialogQuestList finishDialogList =
                        ServerDataCache.Instance._npcDialogQuestList;
                    // Reads the NPC from the cached dialogue list again, so the chat form gets the
                    // same NPC whose window is open.
                    Npc finishNpc = finishDialogList.gameObject.GetComponent<NpcController>().GetLocatable<Npc>();

                    this.ShowChatForm(finishNpc.m_ProtoType.id, m_questStr.finishedChatId);
                    m_curPhase = E_CURPHASE.E_FINISHTASK_TALK;
                }
                else
                {
                    m_curPhase = E_CURPHASE.E_FINISHTASK_FINISHED;
                    OnReset();
                }
                break;

            case E_CURPHASE.E_FINISHTASK_TALK:
                // Nothing to draw while NpcChatForm is running. ChatFinished moves the phase
                // forward.
                break;

            case E_CURPHASE.E_FINISHTASK_FINISHED:
                // Closes the chat form, brings back this window's own dialogue layout, and shows
                // the details with the finish button.
                this.npcChatForm.SafeClose();
                NGUITools.SetActive(this.npcdailogGO, true);
                NGUITools.SetActive(this.m_DailogListPanel, false);
                NGUITools.SetActive(this.m_QuestDetailPanel, true);
                NGUITools.SetActive(this.m_AcceptButton, false);
                NGUITools.SetActive(this.m_FinishedButton, true);
                NGUITools.SetActive(this.m_npcDailog, false);
                m_fastFinishButton.SetActive(false);
                m_fastFinishNeed.SetActive(false);
                ShowBaseInfo();
                ShowQuestDetail();
                break;
            case E_CURPHASE.E_ACCEPTTASK:
                // 接取任务 判定是否有任务交谈
                StringQuest.mTemplateList.TryGetValue(m_SelectQuestItem.questId, out m_questStr);
                // Works like E_FINISHTASK but uses accpetChatId, leading to E_ACCEPTTASK_TALK or
                // directly to E_ACCEPTTASK_FINISHED.
                if (m_questStr.accpetChatId != 0)
                {
                    // 隐藏所有的Avatar
                    HideAllCachedAvatar();
                    // 显示NPC avatar
                    NpcDialogQuestList acceptDialogList =
                        ServerDataCache.Instance._npcDialogQuestList;
                    Npc acceptNpc = acceptDialogList.gameObject.GetComponent<NpcController>().GetLocatable<Npc>();

                    this.ShowChatForm(acceptNpc.m_ProtoType.id, m_questStr.accpetChatId);
                    m_curPhase = E_CURPHASE.E_ACCEPTTASK_TALK;
                }
                else
                {
                    m_curPhase = E_CURPHASE.E_ACCEPTTASK_FINISHED;
                    OnReset();
                }
                break;

            case E_CURPHASE.E_ACCEPTTASK_TALK:
                break;

            case E_CURPHASE.E_ACCEPTTASK_FINISHED:
                this.npcChatForm.SafeClose();
                NGUITools.SetActive(this.npcdailogGO, true);
                NGUITools.SetActive(this.m_DailogListPanel, false);
                NGUITools.SetActive(this.m_QuestDetailPanel, true);
                NGUITools.SetActive(this.m_AcceptButton, true);
                NGUITools.SetActive(this.m_FinishedButton, false);
                NGUITools.SetActive(this.m_npcDailog, false);
                QuestPrototype pro;
                // Fast finish is offered only for gang quests, and only on the accept screen.
                if (QuestPrototype.mTemplateList.TryGetValue(m_SelectQuestItem.questId, out pro))
                {
                    if (pro.questType == (uint)QUEST_TYPE.QMGR_QUEST_GANG)
                    {
                        m_fastFinishButton.SetActive(true);
                        m_fastFinishNeed.SetActive(true);
                    }
                }
                ShowBaseInfo();
                ShowQuestDetail();
                break;

            case E_CURPHASE.E_FINISHTASK_DAILOG:
                // 设置对话的内容
                ChatMenu chatMenu;
                // Conversation-type quests keep the chat menu id in condition_ext. m_questProto
                // here is the one SelectItem looked up.
                ChatMenu.mTemplateList.TryGetValue(m_questProto.condition_ext, out chatMenu);
                if (null != chatMenu)
                {
                    m_chatMenu[0] = chatMenu.strNpc1;
                    m_chatMenu[1] = chatMenu.strPlayer1;
                    m_chatMenu[2] = chatMenu.strNpc2;
                    m_chatMenu[3] = chatMenu.strPlayer2;
                    m_chatMenu[4] = chatMenu.strNpc3;
                    m_chatMenu[5] = chatMenu.strPlayer3;
                    m_chatMenu[6] = chatMenu.strNpc4;
                    m_chatMenu[7] = chatMenu.strPlayer4;

                    m_chatMenuNpcAudio[0] = chatMenu.strAudioNpc1;
                    m_chatMenuNpcAudio[1] = chatMenu.strAudioNpc2;
                    m_chatMenuNpcAudio[2] = chatMenu.strAudioNpc3;
                    m_chatMenuNpcAudio[3] = chatMenu.strAudioNpc4;
                }
                else
                {
                    for (int i = 0; i < 8; ++i)
                    {
                        m_chatMenu[i] = null;
                    }
                }

                m_curIndexDailog = 0;
                m_curPhase = E_CURPHASE.E_FINISHTASK_DAILOG_START;
                OnReset();
                break;

            case E_CURPHASE.E_FINISHTASK_DAILOG_START:
                // 说对话
                NGUITools.SetActive(this.m_DailogListPanel, false);
                NGUITools.SetActive(this.m_QuestDetailPanel, false);
                NGUITools.SetActive(this.m_npcDailog, true);
                ShowBaseInfo();
                ShowDailog();
                break;
        }

    }

    /// <summary>
    /// Callback subscribed to NpcChatForm._Finished in ShowChatForm. It advances only from a *_TALK
    /// phase, so a callback that arrives in any other phase just redraws the NPC info.
    /// </summary>
    public void ChatFinished(ObjGUID npcGuid, uint questId)
    {
        ShowBaseInfo();
        if (m_curPhase == E_CURPHASE.E_FINISHTASK_TALK)
        {
            m_curPhase = E_CURPHASE.E_FINISHTASK_FINISHED;
            Dirty(true);
        }
        else if (m_curPhase == E_CURPHASE.E_ACCEPTTASK_TALK)
        {
            m_curPhase = E_CURPHASE.E_ACCEPTTASK_FINISHED;
            Dirty(true);
        }
    }

    // 显示基本信息
    public void ShowBaseInfo()
    {
        # region Npc avatar
        {
            NpcDialogQuestList npcDialogList =
                ServerDataCache.Instance._npcDialogQuestList;
            // The NPC is looked up from the server cache on every call, not stored, so the name
            // and model follow the NPC whose dialogue list is currently cached.
            Npc npc = npcDialogList.gameObject.GetComponent<NpcController>().GetLocatable<Npc>();
            this.m_curNpcName.text = npc.Name;
            string path = DataManager.GetAssetOrBundlePathById(npc.m_ProtoType.ModelID);
            DrawAvatar(path, npc);
        }
        #endregion
    }

    // 显示对话
    public void ShowDailog()
    {
        // 进入对话流程
        m_curDialogContent.text = m_chatMenu[m_curIndexDailog];

        // 显示Player avatar
        if (m_curIndexDailog % 2 == 1)
        {
            // Odd indexes are player lines. They replace the NPC name and model set by
            // ShowBaseInfo with the hero's name and the model for the hero's class.
            m_curNpcName.text = Hero.MyHero.Name;
            string path = DataManager.GetPlayerAvatarPath(Hero.MyHero.BaseClass);
            DrawAvatar(path, Hero.MyHero);
        }

        // 判讲是否有下一步
        if (m_curIndexDailog >= 7 || String.IsNullOrEmpty(m_chatMenu[m_curIndexDailog + 1])
            || m_chatMenu[m_curIndexDailog + 1] == "0")
        {
            // The conversation ends after index 7 or when the next line is missing or "0".
            // Example: at index 2, a null m_chatMenu[3] shows the finish button instead of next.
            NGUITools.SetActive(this.m_npcDailogNextButton, false);
            NGUITools.SetActive(this.m_npcDailogFinishedButton, true);
        }
        else
        {
            NGUITools.SetActive(this.m_npcDailogFinishedButton, false);
            NGUITools.SetActive(this.m_npcDailogNextButton, true);
        }
    }

    // 显示任务列表信息
    public void ShowQuestList()
    {
        // The grid draws from m_npcDailogList, which only the E_UNDEF branch of OnReset rebuilds.
        m_DailogListGrid.DataProvider = m_npcDailogList;
    }

    //显示任务细节
    public void ShowQuestDetail()
    {
        // Returns without touching the labels when no quest is selected or when its prototype or
        // text is missing, so the previous quest's details stay on screen.
        if (m_SelectQuestItem == null)
            return;

        // Writes m_questProto as a side effect, and later phases and the reward code below rely on
        // it.
        if (!QuestPrototype.mTemplateList.TryGetValue(m_SelectQuestItem.questId, out m_questProto))
        {            
            return;
        }

        StringQuest str = null;
        if (!StringQuest.mTemplateList.TryGetValue(m_SelectQuestItem.questId, out str))
        {            
            return;
        }        

        m_lblQuestTitle.text = StringBuilderManager.FormatStr("【", str.strName, "】");        

        // The phase picks the NPC line: finish text after completion, accept text on the accept
        // screen, and the unfinished text otherwise. E_CHECKTASK uses the unfinished text.
        if (m_curPhase == E_CURPHASE.E_FINISHTASK_FINISHED)
        {
            m_curDialogContent.text = str.strFinished;
            m_lblQuestObjective.text = DataManager.GetQuestTargetDescByProto(m_questProto);
        }
        else if (m_curPhase == E_CURPHASE.E_ACCEPTTASK_FINISHED)
        {
            m_curDialogContent.text = str.strAccept;
            m_lblQuestObjective.text = DataManager.GetQuestTargetDescByProto(m_questProto);
        }
        else
        {
            m_curDialogContent.text = str.strUnFinished;
            m_lblQuestObjective.text = DataManager.GetQuestTargetDescByProto(m_questProto);
        }



        // Non-gang quests use three rows: experience, a silver row filled from
        // reward_gang_Contribute, and a title from reward_ext. The fourth row is hidden. Each row
        // shows only when its value is positive or its title text is non-empty.
        if (m_questProto.questType != (uint)QUEST_TYPE.QMGR_QUEST_GANG)
        {
            NGUITools.SetActive(m_RewardExp.gameObject, m_questProto.reward_exp <= 0 ? false : true);
            m_RewardExp.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eExp), ": ", m_questProto.reward_exp.ToString());
            NGUITools.SetActive(m_RewardMoney.gameObject, m_questProto.reward_gang_Contribute <= 0 ? false : true);
            m_RewardMoney.text = StringBuilderManager.FormatStr(DataManager.GetCurrencyTypeName(CurrencyType.eBindSilver), ": ", m_questProto.reward_gang_Contribute.ToString());
            NGUITools.SetActive(m_RewardHoner.gameObject, string.IsNullOrEmpty(DataManager.GetTitleById(m_questProto.reward_ext)) ? false : true);
            m_RewardHoner.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eTitle), ": ", DataManager.GetTitleById(m_questProto.reward_ext));
            NGUITools.SetActive(m_Reward4.gameObject, false);
        }
        else
        {

            // Gang quests use all four rows, showing gang contribution, gang money, gang
            // experience and plain experience. Example: reward_money 0 hides the second row.
            NGUITools.SetActive(m_RewardExp.gameObject, m_questProto.reward_gang_Contribute <= 0 ? false : true);
            m_RewardExp.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eGangContribute), ": ", m_questProto.reward_gang_Contribute.ToString());
            NGUITools.SetActive(m_RewardMoney.gameObject, m_questProto.reward_money <= 0 ? false : true);
            m_RewardMoney.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eGangMoney), ": ", m_questProto.reward_money.ToString());
            NGUITools.SetActive(m_RewardHoner.gameObject, m_questProto.reward_ext <= 0 ? false : true);
            m_RewardHoner.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eGangExp), ": ", m_questProto.reward_ext.ToString());
            NGUITools.SetActive(m_Reward4.gameObject, m_questProto.reward_exp <= 0 ? false : true);
            m_Reward4.text = StringBuilderManager.FormatStr(DataManager.GetCommonName(CommonName.eExp), ": ", m_questProto.reward_exp.ToString());
        }



        // 显示任务物品奖励
        m_RewardItemList.Clear();
        // Copies the reward items into the field list before binding it, so the grid gets the
        // form's own list.
        List<UIGameItemData> rewardList = DataManager.GetQuestRewardItem(m_questProto.Id);
        for (int i = 0; i < rewardList.Count; ++i)
        {
            m_RewardItemList.Add(rewardList[i]);
        }
        m_RewardGrid.DataProvider = m_RewardItemList;
    }

    // message
    protected override void OnMPEventHandler(MPEventArgs args)
    {
        // Events are ignored while the window's GameObject is inactive.
        if (!this.gameObject.activeSelf)
            return;

        if (args.Type == MPETypes.NPC_DIALOG)
        {
            // A new NPC dialogue payload means the cached quest list changed, so the form rebuilds
            // from E_UNDEF.
            m_curPhase = E_CURPHASE.E_UNDEF;
            Dirty(false);
        }

        // 如果接取任务成功，则关闭此NPC对话框

        if (args.Type == MPETypes.QUEST_ACCEPT)
        {


            // Closes this window by form type after a successful accept. OnClickAccept itself does
            // not close it.
            Form.SafeClose(FormType.FORM_TYPE_NPCDAILG, true);
        }

        if (args.Type == MPETypes.QUEST_COMPLETE)
        {
            // Closes after completion when the finish details are showing, or when the first event
            // parameter's text reads true. bool.Parse throws FormatException on other text.
            if (m_curPhase == E_CURPHASE.E_FINISHTASK_FINISHED || (args.Params.Count > 0 && bool.Parse(args.Params[0].ToString())))
            {
                Form.SafeClose(FormType.FORM_TYPE_NPCDAILG, true);
            }
        }

        if (args.Type == MPETypes.QUEST_BECANFINISHED)
        {
            // The event UID is the quest entry. The cache is rewritten only when that quest is
            // finished at the NPC this window is showing.
            QuestLog myQuestLogForm = Hero.MyHero.GetQuestLogByEntry((uint)args.UID);
            if (myQuestLogForm.m_questProto.questFinishedId == ServerDataCache.Instance._npcDialogQuestList.objGUID.UID)
            {
                // Reduces the cached list to the one finishable quest. The E_UNDEF path then takes
                // the single-quest branch, and SelectItem sends it into the finish flow, unless
                // the NPC has function entries or the escort flag.
                ServerDataCache.Instance._npcDialogQuestList.questCount = 1;
                UIQuestItemData data = new UIQuestItemData();
                data.questId = (uint)args.UID;
                QuestPrototype.mTemplateList.TryGetValue(data.questId, out m_questProto);
                data.questStatusAndType.questStatus = QUEST_STATUS.QMGR_QUEST_FINISHED;
                data.questStatusAndType.questType = (QUEST_TYPE)m_questProto.questType;
                ServerDataCache.Instance._npcDialogQuestList.questList[0] = data;
                m_curPhase = E_CURPHASE.E_UNDEF;
                Dirty(false);
            }
        }


    }

    protected override void myOnAttrDataChanged(uint type)
    {


    }


    // 选择某个项
    private void SelectItem(UIQuestItemData selectItemData)
    {
        // The status picks the phase. Statuses other than finished, not finished and available
        // leave m_curPhase as it was.
        m_SelectQuestItem = selectItemData;
        if (selectItemData.questStatusAndType.questStatus == QUEST_STATUS.QMGR_QUEST_FINISHED)
        {
            QuestPrototype.mTemplateList.TryGetValue(selectItemData.questId, out m_questProto);
            // The conversation finish path needs all of these: a chat-type condition, a nonzero
            // chat menu id, and a condition NPC that is either the finishing NPC or 0. Example:
            // condition_id 0 with condition_ext nonzero goes to E_FINISHTASK_DAILOG.
            if (m_questProto.condition_type == (uint)QUEST_REQUIRE.QUEST_REQUIRE_TYPE_CHAT
                && m_questProto.condition_ext != 0
                && (m_questProto.questFinishedId == m_questProto.condition_id || m_questProto.condition_id == 0))
            {
                m_curPhase = E_CURPHASE.E_FINISHTASK_DAILOG;
            }
            else
            {
                m_curPhase = E_CURPHASE.E_FINISHTASK;
            }
        }
        else if (selectItemData.questStatusAndType.questStatus == QUEST_STATUS.QMGR_QUEST_NOT_FINISHED)
        {
            // Quests in progress open read-only details. Available quests go through the accept
            // flow.
            m_curPhase = E_CURPHASE.E_CHECKTASK;
        }
        else if (selectItemData.questStatusAndType.questStatus == QUEST_STATUS.QMGR_QUEST_AVAILABLE)
        {
            m_curPhase = E_CURPHASE.E_ACCEPTTASK;
        }
        // 当改变状态时，同步渲染
        Dirty(false);
    }

    // 当改变任务选择时
    public void OnSelectItemChange(UIItemSlot curItem, UIItemSlot oldItem)
    {
        // A null slot (for example after SelectItemSlot(null) in OnOpen) or an entry that is not a
        // UINpcDailogItemData is ignored.
        if (curItem == null)
        {
            return;
        }

        UINpcDailogItemData NpcDailogItem = curItem.GetItemData<UINpcDailogItemData>();
        if (NpcDailogItem == null)
            return;

        // Most entries close this window before opening the target form or sending a request.
        // Flags without a case, such as secret war, training or create team, fall to default and
        // leave the window open.
        switch (NpcDailogItem.flags)
        {
            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_NORMAL_FUNC:
                {
                    // For a normal function NPC, extValue picks a sub-view. Any other value only
                    // closes the window.
                    this.SafeClose();
                    if (NpcDailogItem.npcPro != null)
                    {
                        // 听声音辨认ui
                        if (NpcDailogItem.npcPro.extValue == (uint)eNpcExtValue.eNEV_VoiceRecognition)
                        {
                            UIMainLayer.Instance.PushForm("sdmb_AuditionListForm", null);
                        }
                        else if (NpcDailogItem.npcPro.extValue == (uint)eNpcExtValue.eNEV_Guess)
                        {
                            UIMainLayer.Instance.PushForm("sg_LittleGameForm", new FormParamter(0u, LITTLE_GAME_TYPE.GUESS, 0));
                        }
                    }

                }
                break;
            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_DYE:
                {
                    // 城市雕像
                    this.SafeClose();
                    UIMainLayer.Instance.PushForm("StainForm", null);
                }
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_BIAOJU_QUESTER:
                {
                    // 镖局
                    this.SafeClose();
                    Hero.MyHero.GameServerSession.m_BiaoJuHandler.SendGetBiaoJu();
                }
                break;
            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_QUEST:
                SelectItem(NpcDailogItem.questItemData);
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_CREATE:
                this.SafeClose();
                UIMainLayer.Instance.PushForm("CreateGangForm", null);
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_REWARD:
                this.SafeClose();
                UIMainLayer.Instance.PushForm("CodeVerifyView", null);
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_VENDOR:
                // Checked again here, not only when the list was built, because the hero may have
                // left the gang map while the window stayed open.
                if (Hero.MyHero.IsInGangMapInstance())
                {
                    this.SafeClose();
                    UIMainLayer.Instance.PushForm("GangShop", null);
                }
                else
                {
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000187), true);
                }
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_ARENA_VENDOR:
                this.SafeClose();
                UIMainLayer.Instance.PushForm("HonorShop", null);
                break;

            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_GANG_SACRIFICE:
                // Allowed only when the hero's gang id UID equals the current instance UID.
                // Otherwise the same prompt as the vendor case pops up and the window stays open.
                if (Hero.MyHero.m_gang != null && Hero.MyHero.m_gang.mGangInfo.mId.UID == Hero.MyHero.InstanceID.UID)
                {
                    this.SafeClose();
                    UIMainLayer.Instance.PushForm("GangDineView", null);
                }
                else
                {
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000187), true);
                }
                break;
            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_CHALLENGE_INSTANCE:
                {
                    this.SafeClose();
                    // extValue 0 always sends the single-player request and values above 1 always
                    // send the team request. For value 1, a team request is sent only if the hero
                    // leads a team with at least one online member, and a single-player request
                    // otherwise.
                    if (NpcDailogItem.npcPro.extValue == 0)
                    {
                        Hero.MyHero.GameServerSession.m_TeamHandler.SendOneChallengeMapByNpcId(NpcDailogItem.npcId);
                    }
                    else if (NpcDailogItem.npcPro.extValue == 1)
                    {
                        bool hasTeam = Hero.MyHero.m_Team != null && Hero.MyHero.m_Team.IsTeamLeader() && Hero.MyHero.m_Team.GetTeamOnlineMemCount() > 0;
                        if (hasTeam)
                        {
                            Hero.MyHero.GameServerSession.m_TeamHandler.SendTeamChallengeMapByNpcId(NpcDailogItem.npcId);
                        }
                        else
                        {
                            Hero.MyHero.GameServerSession.m_TeamHandler.SendOneChallengeMapByNpcId(NpcDailogItem.npcId);
                        }
                    }
                    else if (NpcDailogItem.npcPro.extValue > 1)
                    {
                        Hero.MyHero.GameServerSession.m_TeamHandler.SendTeamChallengeMapByNpcId(NpcDailogItem.npcId);
                    }
                }
                break;
            case NpcPrototype.NPCFlags.UNIT_NPC_FLAG_COUNTRY_SHOP:
                this.SafeClose();
                UIMainLayer.Instance.PushForm("CountryShopView", null);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 绘制 avatar
    /// </summary>
    /// <param name="path"></param>
    private void DrawAvatar(string path, Locatable locatable)
    {
        // On a cache miss the model is drawn into m_tex_model and cached under its path only if
        // drawing returned an object.
        if (!m_AvatarCache.TryGetValue(path, out go))
        {

            go = AppGame.Instance.DrawNpcModel(m_tex_model, path, null, null);
            if (null != go)
            {
                m_AvatarCache.Add(path, go);
            }
        }

        // Every cached model is hidden before the current one is shown, so only one avatar is
        // visible at a time.
        foreach (KeyValuePair<string, GameObject> cachedAvatar in m_AvatarCache)
        {
            cachedAvatar.Value.SetActive(false);
        }

        go.SetActive(true);
    }

    private void HideAllCachedAvatar()
    {

        // Used before opening NpcChatForm so no model from this window stays visible behind the
        // chat.
        foreach (KeyValuePair<string, GameObject> cachedAvatar in m_AvatarCache)
        {
            cachedAvatar.Value.SetActive(false);
        }
    }

    // 接取任务
    public void OnClickAccept()
    {
        // 接取任务
        ObjGUID npcGuid = ServerDataCache.Instance._npcDialogQuestList.objGUID;
        // Needs m_SelectQuestItem, set by SelectItem. The window closes when the QUEST_ACCEPT
        // event arrives, not here.
        Hero.MyHero.GameServerSession.m_QuestHandler.SendAcceptQuest(npcGuid, m_SelectQuestItem.questId);
    }
    // 完成任务
    public void OnClickFinished()
    {

        // 完成任务
        ObjGUID npcGuid = ServerDataCache.Instance._npcDialogQuestList.objGUID;
        // Uses the same NPC GUID and selected quest as accept. Closing happens in the
        // QUEST_COMPLETE handler.
        Hero.MyHero.GameServerSession.m_QuestHandler.SendFinishQuest(npcGuid, m_SelectQuestItem.questId, 0);
    }

    // 快速快成任务
    public void OnClickFastFinished()
    {
        // VIP gate first: below the minimum level from Start, a prompt shows the required level
        // and no confirmation box appears.
        if (minQuickFinishedGangVipLevel > Hero.MyHero.m_VipManager.m_vipLevel)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(400000713), minQuickFinishedGangVipLevel), true);
            return;
        }

        // The gold check and the request only happen in FastFinishedNext after OK is pressed.
        // Cancel has no callback.
        MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(400000814), DataManager.GetCommandName(CommandName.eOK), new Response(FastFinishedNext), DataManager.GetCommandName(CommandName.eCancel), null, null, null, true);
    }

    public void FastFinishedNext(MessageBox messageBox)
    {
        // Checked only after confirmation. Below 25 ingots, a prompt and the charge message
        // are shown and nothing is sent.
        if (Hero.MyHero.GetMoney((uint)CurrencyType.eGold) < 25)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(40000075), true);
            UnityHelper.ShowChargeMsg();
            return;
        }
        // Sends only the quest id, unlike the normal finish request, which also carries the NPC
        // GUID.
        Hero.MyHero.GameServerSession.m_QuestHandler.SendQuickFinishQuest(m_SelectQuestItem.questId);
    }

    //完成对话
    public void OnClickDailogFinished()
    {
        // Inside a quest conversation, the finish button moves on to E_FINISHTASK, which may open
        // a finish chat or the finish details.
        if (m_curPhase == E_CURPHASE.E_FINISHTASK_DAILOG_START)
        {
            m_curPhase = E_CURPHASE.E_FINISHTASK;
            Dirty(true);
        }
        else
        {
            // A free NPC chat ends by reporting gossip end, but only for a quest id that is
            // neither -1 nor 0, and then closes the window.
            ObjGUID npcGuid = ServerDataCache.Instance._npcDialogQuestList.objGUID;
            int questId = ServerDataCache.Instance._npcDialogQuestList.questId;
            if (questId != -1 && questId != 0)
            {
                Hero.MyHero.GameServerSession.SendGossipEnd(npcGuid, (uint)questId);
            }
            this.SafeClose();
        }
    }
    // 进行下一步对话
    public void OnClickDailogNext()
    {
        // Only advances the index. ShowDailog reads it on the next draw, and its finish check
        // keeps the index from passing 7.
        m_curIndexDailog++;
        Dirty(false);
    }

    public void OnClickClose()
    {
        this.SafeClose();
    }


    public void OnClickGetReward()
    {
        // Sends the escort reward claim and closes at once, without waiting for a reply.
        GameSession.Instance.m_BiaoJuHandler.SendGainPrize();
        this.SafeClose();
    }
    /// <summary>
    /// 显示npc对话，主界面中央
    /// </summary>
    /// <param name="npcId"></param>
    /// <param name="chatId"></param>
    private void ShowChatForm(uint npcId, uint chatId)
    {
        // The pushed form is cast with as, so anything that is not an NpcChatForm becomes null
        // here. Subscribing ChatFinished is what moves a *_TALK phase forward when the chat ends.
        NpcChatForm frm =
            UIMainLayer.Instance.PushForm("NpcChatForm", null) as NpcChatForm;
        frm.m_chatId = chatId;
        frm.m_npcId = npcId;
        frm._Finished += this.ChatFinished;
        frm.Dirty(true);
    }

    void OnStartIntimacyChallenge(MessageBox messagebox)
    {
        // Checks run in order and stop at the first failure, each with its own prompt: team
        // exists, team has exactly one member entry, a friend is in the team, hero is the leader.
        if (Hero.MyHero.m_Team == null)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000183), true);
            return;
        }
        if (Hero.MyHero.m_Team.m_members.Count != 1)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000184), true);
            return;
        }
        // Scans the friend list until one friend's GUID is a key in the team's member table.
        bool friendInTeam = false;
        foreach (SocialItemData socialItemData in Hero.MyHero.m_Social._FriendList)
        {
            if (Hero.MyHero.m_Team.m_members.ContainsKey(socialItemData.m_socialGuid))
            {
                friendInTeam = true;
                break;
            }
        }
        if (!friendInTeam)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000185), true);
            return;
        }
        if (Hero.MyHero.m_Team.m_leaderGuid != Hero.MyHero.Guid)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000100), true);
            return;
        }
        // Closes before the map check. On map type 2 only a message box shows, and otherwise the
        // team request is sent.
        this.SafeClose();
        if (Hero.MyHero.MyMapInfo != null && Hero.MyHero.MyMapInfo.maptype == 2)
        {
            MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(400000101), DataManager.GetCommandName(CommandName.eOK), null, null);
        }
        else
        {
            //向服务器发送进入亲密任务消息
            Hero.MyHero.GameServerSession.m_TeamHandler.SendTeamEnterInitmacyCopy();
        }
    }
}
