/*
 * Drives the contacts panel: a contact list and a one-to-one chat pane. The shared static type
 * switches it between a friends list and a recent-contacts list. OnReset builds the list and
 * selects a contact. Selection reaches OnClickContact, which replays that contact's cached
 * messages through AppendMessage into rows under m_content that are reused or cloned. Text, face
 * symbols and finished voice uploads all go to m_currentContact, so nothing is sent until a
 * contact is selected. A hold-to-talk press is tracked in three fields and ended by OnReleaseTalk,
 * which Update also calls once the ten-second limit passes.
 */
using ZalleVik;
using System;
using System.Collections.Generic;
using UnityEngine;
using ChatDef;

public class sdmb_ContactsView : TableForm
{
    /// <summary>
    /// One row of the contact grid. Friend rows carry intimacy from the social list. Recent rows
    /// carry mLastTime, the only field CompareContactData orders by.
    /// </summary>
    public class ContactData : UIItemData
    {
        public bool mIsFriend;
        public string mName;
        public UInt32 mLevel;
        public UInt32 mClass;
        public ObjGUID mGuid;
        public UInt32 mIntimacy;
        public SIDUID mGangID;
        public DateTime mLastTime;
        public UInt32 mTeamId;
        public bool mIsTeamLeader;
    };

    /// <summary>
    /// Selects which list OnReset builds; SetupArg reads these values from the first form argument.
    /// </summary>
    public enum TYPE
    {
        LatestContacts = 0,
        Contacts,
    };
    /// <summary>
    /// Shared by every instance and by the tab form. Write it through mType so that a real change
    /// also drops the current selection.
    /// </summary>
    [HideInInspector]
    public static TYPE m_type;

    public UISprite btnLast;
    public UISprite btnCon;
    /// <summary>
    /// Seconds a press-to-talk may last before Update ends it.
    /// </summary>
    const float SPEAK_LIMIT_TIME = 10f;

    // UI components
    public UIInput m_input;
    public UIItemGrid m_grid;
    /// <summary>
    /// Parent of the chat rows. Its first child is the template cloned when more rows are needed,
    /// so it must always have at least one child.
    /// </summary>
    public Transform m_content;
    public UITable m_table;
    public GameObject m_facialPanel;
    public UIItemGrid m_faceGrid;
    public UIFaceExpression m_FaceExpression;
    public UILabel m_labelVoiceText;

    public GameObject m_gSpeakVolumeTable;
    public UISlider m_sliderVolume;

    private bool m_bTalkPress; //按住说话
    private bool m_bDragOut;//说话时是否拖动出按钮
    //发送语音timer
    private float m_fTalkExpireTimer = -1;

    /// <summary>
    /// Set in Awake to the latest instance; the tab form uses it to mark this view dirty.
    /// </summary>
    public static sdmb_ContactsView Instance = null;
    /// <summary>
    /// Contact to reselect after a rebuild; cleared on close and whenever mType changes.
    /// </summary>
    private ContactData mSelectData = null;
    /// <summary>
    /// In Contacts mode, the friend to select, taken from the form argument. In LatestContacts
    /// mode, OnReset reuses it to record whether mSelectData was found in the chat cache.
    /// </summary>
    private ObjGUID mSelectGUID = ObjGUID.ObjGUID_NULL;
    /// <summary>
    /// Contact whose conversation is shown and who receives sends; ObjGUID_NULL means none.
    /// </summary>
    public ObjGUID m_currentContact = ObjGUID.ObjGUID_NULL;
    private UInt32 m_curContactClass = 0;
    /// <summary>
    /// Index of the next row under m_content to fill, which is also the number of rows used by the
    /// current conversation.
    /// </summary>
    private int m_newIndex = 0;
    /// <summary>
    /// Time of the last timestamp row; MinValue forces a timestamp before the first message.
    /// </summary>
    private DateTime m_lastMessageTime = DateTime.MinValue;

    public static TYPE mType
    {
        get
        {
            return m_type;
        }
        set
        {
            // Only a real change clears the selection, so setting the same type again keeps it.
            if (m_type != value)
            {
                if (Instance != null)
                {
                    Instance.mSelectData = null;
                }
                m_type = value;
            }
        }
    }
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        // Grid callbacks are wired here, so selections in the two grids reach OnClickContact and
        // OnSelectFace.
        m_grid._OnSelect = OnClickContact;
        m_faceGrid._OnSelect = OnSelectFace;
    }

    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);

        // mArg1 must hold the type that matches the mode: an ObjGUID for Contacts or a ContactData
        // for LatestContacts. A mismatch throws on the cast.
        m_type = (TYPE)p.mArg0;
        if (m_type == TYPE.Contacts)
        {
            mSelectGUID = (ObjGUID)p.mArg1;
        }
        else if (m_type == TYPE.LatestContacts)
        {
            mSelectData = (ContactData)p.mArg1;
        }
    }

    protected override void OnOpen()
    {
        // The face grid is rebuilt from the atlas on every open. Only sprites whose name starts
        // with 'f' become faces, and each name must be non-empty for the first-character check.
        if (m_FaceExpression != null)
        {
            UIAtlas atlas = m_FaceExpression.atlas;
            int nIdx = 0;
            int nTotal = atlas.spriteList.Count;
            List<UIItemData> l = new List<UIItemData>();

            for (nIdx = 0; nIdx < nTotal; nIdx++)
            {
                FaceExpressionItemData d = new FaceExpressionItemData();
                d.uiFaceExpression = m_FaceExpression;
                d.spriteName = atlas.spriteList[nIdx].name;
                if (d.spriteName[0] == 'f')
                {
                    l.Add(d);
                }
            }

            m_faceGrid.DataProvider = l;
        }
        else
        {
            m_faceGrid.DataProvider = null;
        }

        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
        // Both selections are cleared, so the next open starts with no contact chosen unless
        // SetupArg supplies one.
        mSelectGUID = ObjGUID.ObjGUID_NULL;
        mSelectData = null;
    }	
    /// <summary>
    /// Builds a contact from the live scene object when the id belongs to a loaded player, so
    /// class, level and gang come from current data. Returns null for ids that are not loaded or
    /// are not players, and OnReset then falls back to the cached chat fields.
    /// </summary>
    private ContactData GetDataFromGUID(ObjGUID id)
    {
        GameObject obj = AppGame.Instance.GetGameObject(id);
        if (obj != null && ObjectDef.IS_KIND_OF((uint)id.TID, (uint)ObjectDef.OBJECT_TYPE.TYPE_PLAYER))
        {
            PlayerController pc = obj.GetComponent<PlayerController>();
            Player p = pc.GetLocatable<Player>();
            return new ContactData()
            {
                mClass = p.Class,
                mGuid = id,
                mIntimacy = 0,
                mIsFriend = false,
                mLevel = (byte)p.Level,
                mName = p.Name,
                mGangID = p.m_gangId
            };
        }
        return null;
    }

    protected override void OnReset()
    {
        base.OnReset();

        List<UIItemData> l = m_grid.InitDataProvider;
        if (m_type == TYPE.Contacts)
        {
            btnCon.gameObject.SetActive(true);
            btnLast.gameObject.SetActive(false);
            // Friends mode: each friend becomes a row, and the one matching mSelectGUID becomes
            // the selection.
            foreach (SocialItemData it in Hero.MyHero.m_Social._FriendList)
            {
                ContactData d = new ContactData();
                d.mIsFriend = true;
                d.mName = it.m_strName;
                d.mLevel = it.m_level;
                d.mClass = it.m_class;
                d.mGuid = it.m_socialGuid;
                d.mIntimacy = it.m_intimacy;
                d.mGangID = it.m_gangId;
                if (it.m_socialGuid == Hero.MyHero.MarryInfo.MateGuid)
                {
                    l.Insert(0, d);//配偶始终置顶
                }
                else
                {
                    l.Add(d);
                }
                if (d.mGuid == mSelectGUID)
                {
                    mSelectData = d;
                }
            }
        }
        else
        {
            btnCon.gameObject.SetActive(false);
            btnLast.gameObject.SetActive(true);
            // mSelectGUID is cleared here and set again only if mSelectData's contact is in the
            // cache. Afterwards it tells whether mSelectData still has to be appended.
            mSelectGUID = ObjGUID.ObjGUID_NULL;
            foreach (ChatDef.ChatContactData it in ServerDataCache.Instance._chatContact)
            {
                ContactData d = GetDataFromGUID(it.m_socialGuid);
                if (d == null)
                {
                    d = new ContactData();
                    d.mGuid = it.m_socialGuid;
                    d.mName = it.m_strName;
                    // The cached level is a byte array, read as a UInt32 from its first four bytes
                    // in the machine's byte order, so it needs at least four bytes.
                    d.mLevel = BitConverter.ToUInt32(it.m_level, 0);
                    d.mClass = it.m_cls;
                }
                d.mLastTime = it.m_lastTime;
                l.Add(d);
                if (mSelectData != null && d.mGuid == mSelectData.mGuid)
                {
                    mSelectGUID = d.mGuid;
                }
            }
            // A contact handed in through SetupArg that has no chat history is appended so it can
            // still be selected.
            if (mSelectGUID == ObjGUID.ObjGUID_NULL && mSelectData != null)
            {
                l.Add(mSelectData);
            }
        }
        // Clearing the current contact makes the next selection count as a change in
        // OnClickContact, so its messages are reloaded. Every existing chat row is hidden until
        // then.
        m_currentContact = ObjGUID.ObjGUID_NULL;
        m_newIndex = 0;
        m_lastMessageTime = DateTime.MinValue;
        for (int i = 0; i < m_content.childCount; i++)
        {
            m_content.GetChild(i).gameObject.SetActive(false);
        }
        // we don't want too many contacts
        if (m_type == TYPE.LatestContacts)
        {
            // The recent list is ordered newest first and cut to 30 rows; for example, 42 contacts
            // leave the 30 with the latest mLastTime.
            l.Sort(CompareContactData);
            if (l.Count > 30)
            {
                l.RemoveRange(30, l.Count - 30);
            }
        }

        m_grid.DataProvider = l;

        // Without a remembered selection the grid picks its default slot. Otherwise the slot whose
        // contact has the same GUID is selected, through IsContactDataEqual.
        if (mSelectData == null)
        {
            m_grid.SelectAutoItemSlot();
        }
        else
        {
            m_grid.SelectItemSlotWithData(mSelectData, IsContactDataEqual);
        }
        m_facialPanel.SetActive(false);

    }

    /// <summary>
    /// Matches contacts by GUID only, so a rebuilt ContactData for the same player still counts as
    /// equal. Null on either side never matches.
    /// </summary>
    public static bool IsContactDataEqual(UIItemData data1, UIItemData data2)
    {
        if (data1 == null || data2 == null)
        {
            return false;
        }
        ContactData o = data1 as ContactData;
        ContactData d = data2 as ContactData;
        return o.mGuid == d.mGuid;
    }

    /// <summary>
    /// Fallback release: a press still active after its ten-second deadline is ended here, even if
    /// no release event arrived.
    /// </summary>
    protected override void Update()
    {
        //保底
        if (m_bTalkPress && m_fTalkExpireTimer > 0 && m_fTalkExpireTimer < Time.realtimeSinceStartup)
        {
            OnReleaseTalk();
        }
    }

    /// <summary>
    /// Orders by mLastTime, descending. A later time returns -1 and sorts first; equal times return
    /// 0.
    /// </summary>
    public static int CompareContactData(UIItemData data1, UIItemData data2)
    {
        ContactData o = data1 as ContactData;
        ContactData d = data2 as ContactData;
        if(o.mLastTime.Ticks < d.mLastTime.Ticks)
        {
            return 1;
        }
        else if(o.mLastTime.Ticks > d.mLastTime.Ticks)
        {
            return -1;
        }
        return 0;
    }

    public void OnClickContact(UIItemSlot slot)
    {
        if (slot != null)
        {
            // Row heights are reset on every click, even when the same contact is clicked again.
            sdmb_ContactChatSlot.ChatItem.ResetHeight();

            ObjGUID id = slot.GetItemData<ContactData>().mGuid;
            mSelectData = slot.GetItemData<ContactData>();
            // Messages are reloaded only when a different contact is chosen; clicking the current
            // one only updates mSelectData.
            if (m_currentContact != id)
            {
                (slot as sdmb_ContactSlot).m_hasNew.SetActive(false);
                m_currentContact = id;
                m_curContactClass = slot.GetItemData<ContactData>().mClass;
                m_newIndex = 0;
                m_lastMessageTime = DateTime.MinValue;

                bool isFound = false;
                // get chat of this contact
                foreach (ChatContactData ct in ServerDataCache.Instance._chatContact)
                {
                    if (ct.m_socialGuid == id)
                    {
                        // At most the last 30 cached messages are shown. With 45 messages, begin
                        // is 15 and indices 15 to 44 are appended.
                        int begin = ct.m_content.Count > 30 ? ct.m_content.Count - 30 : 0;
                        for (int i = begin; i < ct.m_content.Count; ++i)
                        {
                            // Only the final message passes updatePos true to its slot.
                            bool isNew = (i == ct.m_content.Count - 1) ? true : false;
                            // inOrOut true puts the hero as sender and the contact as receiver;
                            // false swaps them.
                            if (ct.m_content[i].inOrOut)
                            {
                                AppendMessage(Hero.MyHero.Guid, id, ct.m_content[i].content, ct.m_content[i].time, isNew);
                            }
                            else
                            {
                                AppendMessage(id, Hero.MyHero.Guid, ct.m_content[i].content, ct.m_content[i].time, isNew);
                            }
                        }
                        // Rows left over from a longer previous conversation are hidden from
                        // m_newIndex on.
                        for (int i = m_newIndex; i < m_content.childCount; ++i)
                        {
                            m_content.GetChild(i).gameObject.SetActive(false);
                        }
                        isFound = true;
                        break;
                    }
                }
                // No cache entry means no history, so every row is hidden.
                if (!isFound)
                {
                    for (int i = 0; i < m_content.childCount; ++i)
                    {
                        m_content.GetChild(i).gameObject.SetActive(false);
                    }
                }

                // Reports the newly opened contact to the chat handler through ReadPlayerMsg.
                Hero.MyHero.GameServerSession.m_ChatSocialHandler.ReadPlayerMsg(m_currentContact);
            }
        }
    }

    /// <summary>
    /// Accepts messages to or from the current contact, plus timestamp rows, which are marked by
    /// both GUIDs being null. Messages for other contacts are ignored.
    /// </summary>
    public void AppendMessage(ObjGUID guidFrom, ObjGUID guidTo, string content, DateTime time, bool updatePos = true)
    {
        if(guidFrom == m_currentContact || guidTo == m_currentContact || (guidFrom == guidTo && guidFrom == ObjGUID.ObjGUID_NULL))
        {
            // A timestamp row is added when the year, month, day, hour or minute differs from the
            // last stamp; for example, 10:04 followed by 10:05. m_lastMessageTime is updated
            // before the recursive call, so the inner call sees an equal minute and does not stamp
            // again.
            if(time.Minute != m_lastMessageTime.Minute || time.Hour != m_lastMessageTime.Hour || time.Day != m_lastMessageTime.Day || time.Month != m_lastMessageTime.Month || time.Year != m_lastMessageTime.Year)
            {
                m_lastMessageTime = time;
                AppendMessage(ObjGUID.ObjGUID_NULL, ObjGUID.ObjGUID_NULL, time.ToShortTimeString(),time, updatePos);
            }
            GameObject obj = null;
            // Rows are reused by index. Past the last child, the first child is cloned and given
            // its local position, scale and rotation.
            if (m_newIndex >= m_content.childCount)
            {
                Transform firstRow = m_content.transform.GetChild(0);
                obj = GameObject.Instantiate(firstRow.gameObject);
                obj.SetActive(true);
                obj.transform.SetParent(m_content);
                obj.transform.localPosition = firstRow.localPosition;
                obj.transform.localScale = firstRow.localScale;
                obj.transform.localRotation = firstRow.localRotation;
            }
            else
            {
                obj = m_content.transform.GetChild(m_newIndex).gameObject;
            }
            obj.SetActive(true);
            obj.name = "chat_" + m_newIndex;
            sdmb_ContactChatSlot slot = obj.GetComponent<sdmb_ContactChatSlot>();
            slot.Initialize(m_curContactClass, guidFrom, guidTo, content, updatePos);
            m_newIndex++;
            // prevent too many messages
            if (m_newIndex > 30)
            {
                // Once m_newIndex passes 30, each append removes the first row. The row is
                // detached before Destroy because Unity destroys objects only at the end of the
                // frame, and detaching takes it out of m_content at once.
                GameObject oldest = m_content.transform.GetChild(0).gameObject;
                oldest.GetComponent<sdmb_ContactChatSlot>().DecreaseHeight();
                oldest.transform.parent = null;
                GameObject.Destroy(oldest);
            }
        }
    }

    public void OnClickSend()
    {
        // The hero's level must reach the whisper level limit from the global table; the prompt is
        // formatted with that limit.
        int limitLevel = GlobalVar.GetGlobalValue(GlobalVar.GLOABL_VALUE.WHISPER_CHAT_LEVEL_LIMIT);
        if (Hero.MyHero.Level < limitLevel)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(400100158u), limitLevel), true);
            return;
        }

        if (m_currentContact == ObjGUID.ObjGUID_NULL)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100070u), true);
            return;
        }
        // Sends the input text as a whisper to the current contact, then clears the box.
        GameSession.Instance.m_ChatSocialHandler.SendChatMessage(ChatDef.MessageType.tWhisper, m_currentContact, m_input.value, false, 0);
        m_input.value = string.Empty;
    }

    /// <summary>
    /// Events that arrive while this view is inactive are dropped. A removed friend or a new
    /// whisper rebuilds the list and reopens the selected conversation.
    /// </summary>
    protected override void OnMPEventHandler(MPEventArgs args)
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (args.Type == MPETypes.SOCIAL_REMOVE_FRIEND || args.Type == MPETypes.ADD_NEW_WHISPER)
        {
            Dirty(true);
        }
        else if (args.Type == MPETypes.VOICE_UPLOAD_FINISH_FRIEND)
        {
            //获取语音结果
            ulong recordId = (ulong)args.Params[0];
            string result = (string)args.Params[1];
            string record = (string)args.Params[2];

            // Builds voice link markup carrying the record id, followed by the record and result
            // strings, and keeps only its first 320 characters.
            string urlStr = StringBuilderManager.Format("[url=voice:{0}][es:__voice][/url]{1}  {2}", recordId, record, result);
            Debug.Log("ChatForm VOICE_UPLOAD_FINISH: " + urlStr);
            if (urlStr.Length > 320)
            {
                urlStr = urlStr.Substring(0, 320);
            }
            // Sent only if a contact is selected; the input is cleared either way.
            if (m_currentContact != ObjGUID.ObjGUID_NULL)
            {
                GameSession.Instance.m_ChatSocialHandler.SendChatMessage(ChatDef.MessageType.tWhisper, m_currentContact, urlStr, false, 0);
            }
            //清空input
            m_input.value = string.Empty;
        }
    }

    public void OnClickFace()
    {
        m_facialPanel.SetActive(true);
    }

    public void OnClickCloseFace()
    {
        m_facialPanel.SetActive(false);
        m_input.isSelected = true;
    }

    /// <summary>
    /// Appends the face symbol for the chosen sprite to the input text, then closes the panel and
    /// refocuses the input through OnClickCloseFace.
    /// </summary>
    public void OnSelectFace(UIItemSlot slot)
    {
        if (slot == null) return;

        FaceExpressionItemData data = slot.GetItemData<FaceExpressionItemData>();
        if(m_input != null)
        {
            m_input.value += (data.uiFaceExpression.GetFaceExpressionSymbolStringFromSpriteName(data.spriteName));
        }

        OnClickCloseFace();
    }

    /// <summary>
    /// Checks four conditions in order before starting a press: the level limit, no press already
    /// active, a selected contact, and a non-zero VIP voice service count. Any failure shows a
    /// prompt and returns.
    /// </summary>
    public void OnPressTalk()
    {
        int limitLevel = GlobalVar.GetGlobalValue(GlobalVar.GLOABL_VALUE.WHISPER_CHAT_LEVEL_LIMIT);
        if (Hero.MyHero.Level < limitLevel)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(400100158u), limitLevel), true);
            return;
        }
        if (m_bTalkPress)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400004485u), true);
            return;
        }
        if (m_currentContact == ObjGUID.ObjGUID_NULL)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400100070u), true);
            return;
        }
        if (Hero.MyHero.m_VipManager.GetVipServiceCount(VipService.VIPSERVICETYPE.VIPSERVICETYPE_OPENVOICE) == 0)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400200211u), true);
            return;
        }
        //setup
        this.m_bTalkPress = true;
        this.m_bDragOut = false;
        // The deadline is real time plus ten seconds, so Update can end a press whose release
        // never arrives. realtimeSinceStartup ignores the time scale.
        this.m_fTalkExpireTimer = Time.realtimeSinceStartup + SPEAK_LIMIT_TIME;

        // The volume panel is shown and placed at the screen centre, converted into world space
        // through the UI camera.
        NGUITools.SetActive(this.m_gSpeakVolumeTable.gameObject, true);
        //UI的中间
        this.m_gSpeakVolumeTable.transform.position = ZalleVik.FormManager.Instance.GetUiCamera().ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
        this.m_labelVoiceText.text = DataManager.GetStringLangById(400004401u);
    }

    public void OnReleaseTalk()
    {
        // Returns at once when no press is active, so both Update and the button can call it.
        // Otherwise it resets the timer to -1, meaning no deadline, and hides the volume panel.
        if (!this.m_bTalkPress) return;
        //setup
        this.m_fTalkExpireTimer = -1;
        this.m_bTalkPress = false;
        this.m_bDragOut = false;
        NGUITools.SetActive(this.m_gSpeakVolumeTable.gameObject, false);
    }

    public void OnOverTalk()
    {
        //按下没有
        if (!this.m_bTalkPress) return;
        //检查如果没有拖出去，返回
        if (!this.m_bDragOut) return;

        // Moving back over the button after dragging out clears the drag flag and restores the
        // first label text.
        this.m_bDragOut = false;

        this.m_labelVoiceText.text = DataManager.GetStringLangById(400004401u);
    }

    public void OnOutTalk()
    {
        //按下没有
        if (!this.m_bTalkPress) return;
        //设置拖出去
        this.m_bDragOut = true;

        // Dragging off the button during a press sets the drag flag and switches the label to the
        // other text.
        this.m_labelVoiceText.text = DataManager.GetStringLangById(400004402u);
    }
}
