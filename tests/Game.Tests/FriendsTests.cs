/*
 * Tests the friends window and its contacts, chat, voice, blacklist, team-row and mail-attachment
 * pieces by feeding server packets written as text. Start sets up the app and hero and can attach
 * a server that answers from a script. FriendRow, Contact and Whisper build the text of packets
 * 130, 131 and 132, with At turning a minute into server seconds, and Open pushes the window on a
 * tab. Rows and Chat read back what the grids and conversation show, while Sent and the server's
 * Push cover traffic the other way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChatDef;
using UnityEngine;
using Xunit;
using ZalleVik;
using static Packets;

public class TestContactPopup : Form
{
    /// <summary>
    /// Holds the parameter the popup was opened with, so the contact data handed to it can be
    /// inspected.
    /// </summary>
    public FormParamter Param;
    public override void SetupArg(FormParamter p) { Param = p; }
}

public class FriendsTests : Scene
{
    /// <summary>The start; with a script, the stand-in server it enters on.</summary>
    static StandInServer Start(int level = 30, string script = null)
    {
        Make<AppStart>("AppStart");
        // Without a script there is no server; tests that check outgoing packets call Connect
        // themselves.
        StandInServer server = script == null ? null : Connect(script);
        Hero.MyHero.Guid = Guid(1);
        Hero.MyHero.Level = level;
        // Global value 20 matches the level the whisper prompts name and the level the tests raise
        // the hero to before sending.
        GlobalVar.mTemplateList = DataManager.LoadTable<GlobalVar>("id\tvalue\n31\t20");
        return server;
    }

    /// <summary>Server seconds of 10:mm on 1 January 2024.</summary>
    static uint At(int minute) => 1704103200u + (uint)minute * 60;

    /// <summary>A friend as the friend-list packet (130) lists one.</summary>
    static string FriendRow(uint uid, string name) => $" {Player(uid)} str:{name} u32:{uid} u32:2 u32:0 u64:0";

    /// <summary>A recent contact as the contacts packet (131) lists one; texts starting with '>' are the hero's.</summary>
    static string Contact(uint uid, int minute, params string[] texts)
    {
        // The fields are the player, the name P plus the uid, the uid again in the level slot, a
        // 0, the last-contact time and the message count.
        string row = $" {Player(uid)} str:P{uid} u32:{uid} u32:0 u32:{At(minute)} u32:{texts.Length}";
        // Each text becomes a flag (1 when it starts with '>'), the text itself, and a time:
        // minute 0 for the first two texts and the contact's minute for the rest. The '>' stays in
        // the text.
        for (int i = 0; i < texts.Length; i++) row += $" bool:{(texts[i].StartsWith(">") ? 1 : 0)} str:{texts[i]} u32:{At(i < 2 ? 0 : minute)}";
        return row;
    }

    static string Whisper(uint uid, int minute, string text) => $"132 {Player(uid)} str:P{uid} u32:{uid} u32:0 str:{text} u32:{At(minute)}";

    /// <summary>The friends window opened on a tab, with a sub-form parameter for the contacts view.</summary>
    static sdmb_FriendsTableForm Open(FUNC_FORM_ARG tab, FormParamter contacts = null)
    {
        // The contacts view is named as the sub-form only when a parameter for it is given.
        FormParamter p = new FormParamter(tab) { mSubFormName = contacts == null ? null : "sdmb_ContactsView", mSubFormParamter = contacts };
        sdmb_FriendsTableForm form = (sdmb_FriendsTableForm)UIMainLayer.Instance.PushForm("sngx_FriendsTableForm", p);
        Frames(2);
        return form;
    }

    static List<string> Rows(UIItemGrid grid)
    {
        // Returns the names of the active contact rows, in grid order.
        return grid.getComponentsInChildren(false).Select(s => s.GetItemData<sdmb_ContactsView.ContactData>().mName).ToList();
    }

    static List<string> Chat(sdmb_ContactsView view)
    {
        List<string> rows = new List<string>();
        foreach (Transform t in view.m_content)
        {
            sdmb_ContactChatSlot row = t.GetComponent<sdmb_ContactChatSlot>();
            // Time rows read as '@' plus their text; other rows give the hero's text or the other
            // side's text, whichever is shown.
            if (t.gameObject.activeSelf) rows.Add(row.m_time.gameObject.activeSelf ? "@" + row.m_time.text : row.m_mine.activeSelf ? row.m_mineText.text : row.m_otherText.text);
        }
        return rows;
    }

    [Fact]
    public void WindowSwitchesRecentFriendsAndMailPromptsLockedTabsAndCloses()
    {
        Start();
        // Lock 2421 opens at level 1, 2422 at level 40, and 2423 is switched off; all three use
        // the same tip text.
        FunctionLockDef.mTemplateList = DataManager.LoadTable<FunctionLockDef>("id\tbEnable\tlevel\ttipId\n2421\t1\t1\t400100158\n2422\t1\t40\t400100158\n2423\t0\t1\t400100158");
        sdmb_FriendsTableForm form = Open(FUNC_FORM_ARG.SHOW_RECENT);
        Assert.Equal("sdmb_ContactsView", form.CurrentTable);

        UICamera.Click(form.transform.Find("Mail").gameObject);
        Assert.Equal("sdmb_MailView", form.CurrentTable);
        UICamera.Click(form.transform.Find("Contacts").gameObject);
        // Contacts and Recent share sdmb_ContactsView and differ only in its static mType.
        Assert.Equal(("sdmb_ContactsView", sdmb_ContactsView.TYPE.Contacts), (form.CurrentTable, sdmb_ContactsView.mType));
        UICamera.Click(form.transform.Find("Friend").gameObject);
        Frames(1);
        Assert.Equal("sdmb_Friend", form.CurrentTable);
        UICamera.Click(form.transform.Find("Recent").gameObject);
        Assert.Equal(("sdmb_ContactsView", sdmb_ContactsView.TYPE.LatestContacts), (form.CurrentTable, sdmb_ContactsView.mType));

        // Recent is open at level 30; the friends tab (2422) opens at 40; mail is switched off.
        form.OnClickLatestContactsLocked();
        Assert.Empty(Prompts());
        form.OnClickContactsLocked();
        form.OnClickMailLocked();
        Frames(1);
        // The switched-off mail tab's prompt names level 1; sorting removes any dependence on the
        // order in which prompts arrive.
        Assert.Equal(new[] { "Whispers open at level 40", "Whispers open at level 1" }, Prompts().OrderByDescending(t => t));

        UICamera.Click(form.transform.Find("Close").gameObject);
        Assert.True(form.IsClosed());
        Assert.True(PlayerLoop.RunUntil(() => !form.gameObject.activeSelf, 60));
        // The closed window is reused and reopens on the tab it last showed.
        Assert.Same(form, UIMainLayer.Instance.PushForm("sngx_FriendsTableForm"));
        Assert.Equal("sdmb_Friend", form.CurrentTable);
    }

    [Fact]
    public void ContactListPutsTheSpouseFirstAndKeepsThe30NewestRecentContacts()
    {
        // Contact i has uid 10 + i and minute i·7 mod 32; because 7 and 32 share no factor, each
        // minute from 0 to 31 occurs exactly once.
        string recent = string.Concat(Enumerable.Range(0, 32).Select(i => Contact(10 + (uint)i, i * 7 % 32)));
        // On packet 100 the server answers with the friend list, led by uid 4 and followed by
        // three friends, and then with the 32 contacts.
        StandInServer server = Start(30, "on 100 send 130 " + Player(4) + " u32:3" + FriendRow(2, "Ann") + FriendRow(3, "Bo") + FriendRow(4, "Cy") + "\non 100 send 131 u32:32" + recent);
        Assert.True(Until(() => ServerDataCache.Instance._chatContact.Count == 32));
        sdmb_FriendsTableForm form = Open(FUNC_FORM_ARG.SHOW_RECENT, new FormParamter(sdmb_ContactsView.TYPE.Contacts, Guid(3)));
        sdmb_ContactsView view = sdmb_ContactsView.Instance;
        // Cy, uid 4 and the one leading the friend packet, comes first; the other friends follow
        // in packet order.
        Assert.Equal(new[] { "Cy", "Ann", "Bo" }, Rows(view.m_grid));
        Assert.Equal(Guid(3), view.m_currentContact);
        Assert.True(view.btnCon.gameObject.activeSelf && !view.btnLast.gameObject.activeSelf);

        UICamera.Click(form.transform.Find("Recent").gameObject);
        Frames(1);
        List<string> rows = Rows(view.m_grid);
        // Minute 31 belongs to i = 9 (63 mod 32), so P19 leads, then minute 30 at i = 18 (P28) and
        // minute 29 at i = 27 (P37). The two oldest, minute 0 at i = 0 (P10) and minute 1 at i =
        // 23 (161 mod 32), fall outside the 30 kept.
        Assert.Equal(30, rows.Count);
        Assert.Equal(new[] { "P19", "P28", "P37" }, rows.Take(3));
        Assert.DoesNotContain("P10", rows);
        Assert.DoesNotContain("P33", rows);
        // The level label shows 19, the uid that the Contact row also sends in the level slot.
        Assert.Equal("19", view.m_grid.GetUIItemSlot(0).GetComponent<sdmb_ContactSlot>().m_level.text);
        server.Stop();
    }

    [Fact]
    public void ConversationShowsTheLast30MessagesAndWhispersGoToTheContact()
    {
        // Two contacts, each with a whisper waiting: the last of each conversation.
        string[] many = Enumerable.Range(0, 32).Select(i => "m" + i).ToArray();
        // Contact 5 holds m0 to m30 at minute 9 and contact 6 holds two texts at minute 5. The
        // whispers then add m31 for contact 5 and bye for contact 6, leaving each with one unread.
        StandInServer server = Start(10, "on 100 send 131 u32:2" + Contact(5, 9, many[..31]) + Contact(6, 5, "hi", ">hello")
            + "\non 100 send " + Whisper(5, 9, "m31") + "\non 100 send " + Whisper(6, 5, "bye"));
        List<ObjGUID> unread = GameSession.Instance.m_ChatSocialHandler.m_NewMsgGuid;
        Assert.True(Until(() => unread.Count == 2));
        Open(FUNC_FORM_ARG.SHOW_RECENT, new FormParamter(sdmb_ContactsView.TYPE.LatestContacts, null));
        sdmb_ContactsView view = sdmb_ContactsView.Instance;

        // The newest contact opens first: its last 30 messages, the oldest row cut at 30.
        Assert.Equal(Guid(5), view.m_currentContact);
        Assert.Equal(many.Skip(2), Chat(view));
        // Opening contact 5 clears its unread mark, while contact 6 stays unread.
        Assert.Equal(new[] { Guid(6) }, unread);
        UIItemSlot second = view.m_grid.GetUIItemSlot(1);
        Assert.True(((sdmb_ContactSlot)second).m_hasNew.activeSelf);
        UICamera.Click(second.gameObject);
        // A time row opens the conversation at minute 0, before hi and the hero's >hello, and
        // another time row at minute 5 comes before bye.
        Assert.Equal(new[] { "@" + new DateTime(2024, 1, 1, 10, 0, 0).ToShortTimeString(), "hi", ">hello", "@" + new DateTime(2024, 1, 1, 10, 5, 0).ToShortTimeString(), "bye" }, Chat(view));
        Assert.True(view.m_content.GetChild(2).GetComponent<sdmb_ContactChatSlot>().m_mine.activeSelf);
        Assert.False(((sdmb_ContactSlot)second).m_hasNew.activeSelf);
        Assert.Empty(unread);

        // A whisper from the open contact shows in the conversation; one from the other marks him unread.
        server.Push(Whisper(6, 5, "again"));
        server.Push(Whisper(5, 9, "late"));
        // Waits until the whisper reaches the open conversation and contact 5 is the only one
        // unread.
        Assert.True(Until(() => Chat(view).Contains("again") && unread.Count == 1));
        Frames(1);
        Assert.Equal((Guid(6), Guid(5)), (view.m_currentContact, unread[0]));
        Assert.Equal("again", Chat(view).Last());
        // Slot 0 is contact 5, the newest, now marked new.
        Assert.True(((sdmb_ContactSlot)view.m_grid.GetUIItemSlot(0)).m_hasNew.activeSelf);

        // Emoticons go into the input; the whisper needs level 20.
        UICamera.Click(view.transform.Find("Face").gameObject);
        Assert.Equal(2, view.m_faceGrid.getComponentsInChildren(false).Count);
        UICamera.Click(view.m_faceGrid.GetUIItemSlot(1).gameObject);
        // Choosing the second emoticon writes its code into the input and closes the panel.
        Assert.Equal("[es:f02]", view.m_input.value);
        Assert.False(view.m_facialPanel.activeSelf);
        // At level 10 the send is refused with a prompt, and the input is kept for the next try.
        view.OnClickSend();
        Hero.MyHero.Level = 20;
        UICamera.Click(view.transform.Find("Send").gameObject);
        NetPacket sent = Sent(server, 1100)[0];
        sent.Read(out uint type); sent.Read(out ObjGUID to); sent.Read(out string text);
        // Packet 1100 carries the message type, the target and the text.
        Assert.Equal(((uint)MessageType.tWhisper, Guid(6), "[es:f02]"), (type, to, text));
        Assert.Equal("", view.m_input.value);
        Frames(1);
        Assert.Equal(new[] { "Whispers open at level 20" }, Prompts());
        server.Stop();
    }

    [Fact]
    public void TalkPressChecksThenTheUploadedVoiceGoesAsAWhisper()
    {
        StandInServer server = Start(10, "");
        Open(FUNC_FORM_ARG.SHOW_RECENT, new FormParamter(sdmb_ContactsView.TYPE.LatestContacts, null));
        sdmb_ContactsView view = sdmb_ContactsView.Instance;
        // At level 10 the press only prompts about the level.
        view.OnPressTalk();
        Frames(1);
        Assert.Equal(new[] { "Whispers open at level 20" }, Prompts());
        Hero.MyHero.Level = 20;
        // At level 20 with no contact selected, the press prompts the player to choose one.
        view.OnPressTalk();
        Recv("131 u32:1" + Contact(7, 1, "yo"));
        // Dirty(true) rebuilds the list from the just-received contact 7, who becomes the current
        // contact.
        view.Dirty(true);
        Frames(1);
        // With a contact but no VIP voice service, the press is refused and the volume panel stays
        // hidden.
        view.OnPressTalk();
        Assert.False(view.m_gSpeakVolumeTable.activeSelf);
        // Setting this VIP service entry lets the next press start recording.
        Hero.MyHero.m_VipManager.vipMapService[30] = 1;
        GameObject talk = view.transform.Find("Talk").gameObject;
        UICamera.Press(talk, true);
        Assert.True(view.m_gSpeakVolumeTable.activeSelf);
        UICamera.Press(talk, false);
        Assert.False(view.m_gSpeakVolumeTable.activeSelf);
        UICamera.Press(talk, true);
        // Dragging out of the button while it is pressed switches the hint to the cancel text.
        UICamera.Notify(talk, "OnDragOut", talk);
        Assert.Equal("Release to cancel", view.m_labelVoiceText.text);
        // Pressing again while recording is refused with a prompt.
        view.OnPressTalk();
        Frames(1);
        Assert.Equal(new[] { "Choose a contact first", "Voice messages need a VIP service", "A voice message is being recorded" }.OrderBy(t => t), Prompts().OrderBy(t => t));
        // An 11 s frame ends the recording and hides the volume panel.
        PlayerLoop.RunFrame(11f);
        Assert.False(view.m_gSpeakVolumeTable.activeSelf);

        MPEventArgs e = new MPEventArgs(MPETypes.VOICE_UPLOAD_FINISH_FRIEND);
        // The voice id 77, the text and the duration become the whisper text: the voice link, then
        // the duration, two spaces and the text.
        e.Params.AddRange(new object[] { 77UL, "see you", "0:03" });
        MPEventManager.Instance.AddNewEvent(e);
        Frames(1);
        NetPacket sent = Sent(server, 1100)[0];
        sent.Read(out uint type); sent.Read(out ObjGUID to); sent.Read(out string text);
        Assert.Equal((Guid(7), "[url=voice:77][es:__voice][/url]0:03  see you"), (to, text));
        server.Stop();
    }

    [Fact]
    public void VoiceWrappersDownloadPlayAndConvertOnceEach()
    {
        // Creates a directory unique to this run, named from guid 9's value and the process id.
        string dir = Path.Combine(Path.GetTempPath(), "voice-" + Guid(9).Value + Environment.ProcessId);
        Directory.CreateDirectory(dir);
        string record = Path.Combine(dir, "rec.ptt"), local = Path.Combine(dir, "copy.ptt");
        File.WriteAllText(record, "meet at the gate");
        List<string> got = new List<string>();
        new FileDownloadDelegateImpl((code, path, id) => got.Add(code + " " + Path.GetFileName(path))).start(record, local);
        new FileDownloadDelegateImpl((code, path, id) => got.Add("missing " + code)).start(Path.Combine(dir, "none"), local);
        new AudioPlayDelegateImpl((code, path) => got.Add("played " + code)).start(local);
        ConvertTextDelegateImpl convert = new ConvertTextDelegateImpl((code, id, text) => got.Add(text));
        convert.start(local, "en");
        convert.start(local, "en");
        // A copy reports 0 with the target file, a missing source reports 4101, and playing
        // reports 0; the second conversion of the same file adds nothing.
        Assert.Equal(new[] { "0 copy.ptt", "missing 4101", "played 0", "meet at the gate" }, got);

        // Two of each at once: each handler takes its own file's completion.
        got.Clear();
        string other = Path.Combine(dir, "other.ptt"), copy2 = Path.Combine(dir, "copy2.ptt");
        File.WriteAllText(other, "run");
        FileDownloadDelegateImpl d1 = new FileDownloadDelegateImpl((code, path, id) => got.Add("1 " + Path.GetFileName(path)));
        FileDownloadDelegateImpl d2 = new FileDownloadDelegateImpl((code, path, id) => got.Add("2 " + Path.GetFileName(path)));
        AudioPlayDelegateImpl p1 = new AudioPlayDelegateImpl((code, path) => got.Add("1 " + Path.GetFileName(path)));
        AudioPlayDelegateImpl p2 = new AudioPlayDelegateImpl((code, path) => got.Add("2 " + Path.GetFileName(path)));
        ConvertTextDelegateImpl c1 = new ConvertTextDelegateImpl((code, id, text) => got.Add("1 " + text));
        ConvertTextDelegateImpl c2 = new ConvertTextDelegateImpl((code, id, text) => got.Add("2 " + text));
        d1.start(record, local); d2.start(other, copy2);
        p1.start(local); p2.start(copy2);
        c1.start(record, "en"); c2.start(other, "en");
        // The results arrive in the order the calls were started, pair by pair.
        Assert.Equal(new[] { "1 copy.ptt", "2 copy2.ptt", "1 copy.ptt", "2 copy2.ptt", "1 meet at the gate", "2 run" }, got);
        Directory.Delete(dir, true);
    }

    [Fact]
    public void BlacklistSearchesSendsTheRemovalAndRebuildsOnTheAnswer()
    {
        Start();
        var server = Connect();
        // Blacklist packet 137 has two entries, each with a player, a name, a number and class 2.
        Recv("137 u32:2 " + Player(2) + " str:Ann u32:2 u32:2 " + Player(3) + " str:Bo u32:3 u32:2");
        sdmb_IgnoreView view = (sdmb_IgnoreView)UIMainLayer.Instance.PushForm("sdmb_IgnoreView");
        Frames(1);
        Assert.Equal(2, view.mGrid.getComponentsInChildren(false).Count);
        // The class icon name is menpai_ followed by the class.
        Assert.Equal("menpai_2", ((sdmb_IgnoreSlot)view.mGrid.GetUIItemSlot(0)).mClass.spriteName);
        // Searching by the guid's number finds Bo; an unknown name then empties the grid.
        view.mInput.value = Guid(3).Value.ToString();
        UICamera.Click(view.transform.Find("Search/Button").gameObject);
        Assert.Equal("Bo", ((sdmb_IgnoreSlot)view.mGrid.GetUIItemSlot(0)).mName.text);
        Assert.Single(view.mGrid.getComponentsInChildren(false));
        view.mInput.value = "Zed";
        view.OnSearch();
        Assert.Empty(view.mGrid.getComponentsInChildren(false));

        view.mInput.value = "A";
        view.OnSearch();
        // The filter A leaves Ann alone in the grid, and clicking her row sends the removal.
        UICamera.Click(view.mGrid.GetUIItemSlot(0).gameObject);
        NetPacket sent = Sent(server, 1300)[0];
        sent.Read(out ObjGUID guid); sent.Read(out uint list);
        // Packet 1300 carries Ann's guid and list 1.
        Assert.Equal((Guid(2), 1u), (guid, list));
        Recv("1301 " + Player(2) + " u32:1");
        // The 1301 answer removes Ann, and the grid rebuilds to Bo alone even though the filter A
        // is still in the input.
        Frames(2);
        Assert.Equal("Bo", ((sdmb_IgnoreSlot)view.mGrid.GetUIItemSlot(0)).mName.text);
        Assert.Single(view.mGrid.getComponentsInChildren(false));
        Assert.Equal(new[] { "No one on the blacklist matches" }, Prompts());
        server.Stop();
    }

    /// <summary>
    /// Prefab text for two cell grids, read by PrefabReader: add-friend rows, and mail attachment
    /// cells with count, quality, value, star and phase parts.
    /// </summary>
    const string Cells = """
        { "name": "Cells", "children": [
          { "name": "Add", "components": [ { "type": "UIItemGrid", "fields": { "m_template": "#Add/Row", "cellWidth": 100 } } ], "children": [
            { "name": "Row", "components": [ { "type": "sdmb_leftAddFriendSlot", "fields": { "mlevel": "#Add/Row/L", "mClass": "#Add/Row/C", "mName": "#Add/Row/N", "mFrom": "#Add/Row/F" } } ],
              "children": [ { "name": "L", "components": [ { "type": "UILabel" } ] }, { "name": "C", "components": [ { "type": "UISprite" } ] },
                { "name": "N", "components": [ { "type": "UILabel" } ] }, { "name": "F", "components": [ { "type": "UILabel" } ] } ] } ] },
          { "name": "Mail", "components": [ { "type": "UIItemGrid", "fields": { "m_template": "#Mail/Cell", "cellWidth": 100 } } ], "children": [
            { "name": "Cell", "components": [ { "type": "sdmb_MailAttachSlot", "fields": { "_Overlap": "#Mail/Cell/N", "_sprite": "#Mail/Cell", "_qualityIcon": "#Mail/Cell/Q", "_value": "#Mail/Cell/V", "_starGrid": "#Mail/Cell/S", "lblPhase": "#Mail/Cell/P" } },
                { "type": "UISprite" }, { "type": "UIButton", "fields": { "onClick": [ { "mTarget": "#Mail/Cell", "mMethodName": "OnClickItem" } ] } } ],
              "children": [ { "name": "N", "components": [ { "type": "UILabel" } ] }, { "name": "Q", "components": [ { "type": "UISprite" } ] },
                { "name": "V", "components": [ { "type": "UISprite" } ] }, { "name": "P", "components": [ { "type": "UILabel" } ] },
                { "name": "S", "components": [ { "type": "UIItemGrid", "fields": { "m_template": "#Mail/Cell/S/Star", "cellWidth": 10 } } ], "children": [ { "name": "Star", "components": [ { "type": "UIItemSlot" } ] } ] } ] } ] } ] }
        """;

    [Fact]
    public void AddFriendRowHidesFriendsAndOpensThePopup()
    {
        Start();
        TestViews.Write("sg_ContactPopup", """{ "components": [ { "type": "TestContactPopup" } ] }""");
        // Friend Ann and Bo (class 2) in the hero's team: Ann's row hides.
        Recv("130 u64:0 u32:1" + FriendRow(2, "Ann"));
        ServerDataCache.Instance._TeamMemberAlldataList.Clear();
        // Team packet 1204 lists the hero, Ann, and Bo at level 33 and class 2 as members.
        Recv("1204 bool:0 u64:77 " + Player(1) + " u32:1 u32:30 u32:60 f32:1.5 bool:0 bool:0 i32:2 " + Player(1) + " u32:0 bool:0 "
            + Player(2) + " str:Ann u32:2 u32:0 u64:0 bool:1 u32:1 u32:0 " + Player(3) + " str:Bo u32:33 u32:0 u64:0 bool:1 u32:2 u32:0");
        UIItemGrid grid = UnityEngine.Object.Instantiate(PrefabReader.Read(Cells, "Cells")).transform.Find("Add").GetComponent<UIItemGrid>();
        grid.DataProvider = new List<UIItemData>(ServerDataCache.Instance._TeamMemberAlldataList.Values);
        List<UIItemSlot> rows = grid.getComponentsInChildren(true);
        // Ann is already a friend, so her row is hidden, though getComponentsInChildren(true)
        // still returns it.
        Assert.False(rows[0].gameObject.activeSelf);
        sdmb_leftAddFriendSlot row = (sdmb_leftAddFriendSlot)rows[1];
        Assert.Equal(("33", "menpai_2", "Bo"), (row.mlevel.text, row.mClass.spriteName, row.mName.text));
        row.OpenPopup();
        TestContactPopup popup = UnityEngine.Object.FindObjectsOfType<TestContactPopup>().Single();
        sdmb_ContactsView.ContactData c = (sdmb_ContactsView.ContactData)popup.Param.mArg1;
        // The popup receives Bo as contact data, flagged as not a friend.
        Assert.Equal((Guid(3), "Bo", 33u, 2u, false), (c.mGuid, c.mName, c.mLevel, c.mClass, c.mIsFriend));
    }

    [Fact]
    public void MailCellShowsTheAttachmentAndOpensItsIntroOrAsksForTheItem()
    {
        Start();
        var server = Connect();
        // Item 8 has quality 3, base value 5 and 2 stars; item 9 has neither value nor stars.
        ItemPrototype.mTemplateList = DataManager.LoadTable<ItemPrototype>("id\t_nameId\tquality\ticonId\ttype\tbaseValue\tstar\n8\t12092\t3\t0\t1\t5\t2\n9\t20013\t2\t0\t1\t0\t0");
        UIItemGrid grid = UnityEngine.Object.Instantiate(PrefabReader.Read(Cells, "Cells")).transform.Find("Mail").GetComponent<UIItemGrid>();
        // The second attachId, (5 << 32) | 77, packs 5 in the high 32 bits and 77 in the low 32
        // bits.
        grid.DataProvider = new List<UIItemData>
        {
            new sdmb_MailView.MailAttachment { attachType = 1, attachId = 8, attachSlot = 9, attachCount = 4 },
            new sdmb_MailView.MailAttachment { attachType = 0, attachId = (5UL << 32) | 77, attachSlot = 9, attachCount = 1, isValuable = true },
        };
        sdmb_MailAttachSlot cell = (sdmb_MailAttachSlot)grid.GetUIItemSlot(0);
        Assert.Equal("4", cell._Overlap.text);
        Assert.True(cell._value.gameObject.activeSelf);
        // The two stars come from item 8's star column.
        Assert.Equal(2, cell._starGrid.getComponentsInChildren(false).Count);
        UICamera.Click(cell.gameObject);
        sdmb_ItemIntroduceForm intro = (sdmb_ItemIntroduceForm)FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_SDMB_ITEM_INTRODUCE).Single();
        Assert.Equal("Permanent", intro.m_lblName.text);

        UICamera.Click(grid.GetUIItemSlot(1).gameObject);
        NetPacket sent = Sent(server, 500)[0];
        sent.Read(out ObjGUID item);
        // Clicking the type-0 cell asks the server for the item, sending a guid built from 5 and
        // 77, the two halves of its attachId.
        Assert.Equal(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_ITEM, 5, 77), item);
        server.Stop();
    }
}
