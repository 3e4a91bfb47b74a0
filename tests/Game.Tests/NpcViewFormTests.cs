using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using ZalleVik;
using static Packets;

public class NpcViewFormTests : Scene
{
    /// <summary>The game entered, then the server creates NPCs 6001-6004 (active, not challenged).</summary>
    StandInServer Start()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        StandInServer server = Connect();
        // Row 6002 ties NPC 6002 to chat menu 2 and model 501, which the plain-chat test depends
        // on; 6001's type is what yields the five service entries the first test asserts.
        NpcPrototype.mTemplateList = DataManager.LoadTable<NpcPrototype>("id\tNpcType\tChat_menu\tModelID\n6001\t28696\t1\n6002\t0\t2\t501\n6003\t1\t0\n6004\t65536\t0");
        // Model 501 resolves through this row to directory Model/ and name 501_wolf. The bundle
        // written next under that path is what the avatar check later finds as 501_wolf(Clone)
        // under an object named Model/501_wolf.
        ResourceNodeInfo.mTemplateList = DataManager.LoadTable<ResourceNodeInfo>("id\tdir\tpath\n501\tModel/\t501_wolf");
        TestFiles.WriteBundle("Model/501_wolf", "501_wolf.prefab.json", "{}");
        // Chat menu rows alternate NPC and player lines: menu 2 gives Hello, Hi, Bye for the Next
        // button to step through, and menu 3 is quest 201's accept talk through its accpetChatId.
        ChatMenu.mTemplateList = DataManager.LoadTable<ChatMenu>("id\tstrNpc1\tstrPlayer1\tstrNpc2\n1\tWelcome\n2\tHello\tHi\tBye\n3\tTake this\tOK\n4\tDid you?\tYes");
        // All three quests name 6003 as questFinishedId, and quest 202's type 5 matches the 5 <<
        // 16 used when the tests offer it as a gang quest.
        QuestPrototype.mTemplateList = DataManager.LoadTable<QuestPrototype>(
            "Id\tquestType\tcondition_type\tcondition_ext\tquestFinishedId\n201\t1\t4\t4\t6003\n202\t5\t3\t0\t6003\n203\t1\t3\t0\t6003");
        StringQuest.mTemplateList = DataManager.LoadTable<StringQuest>(
            "Id\tstrName\tstrAccept\tstrUnFinished\tstrFinished\taccpetChatId\n201\tLetter\tBring it\tNot yet\tThanks\t3\n202\tGang\tHelp us\t\t\t0\n203\tWolves\t\tHurry\tWell done\t0");
        // The VIP level 3 in this row is the level named by the quick-finish prompt in the third
        // test.
        VipService.mTemplateList = DataManager.LoadTable<VipService>("id\tservicetype\tviplevel\n9\t29\t3");
        BiaoJuProtoType.mTemplateList = DataManager.LoadTable<BiaoJuProtoType>("id\t_nameId\n1\t400000919");
        for (uint id = 6001; id <= 6004; id++)
        {
            // The guid is built from the template id with the NPC object type, so Talk can rebuild
            // the same guid from the id alone.
            Recv("110 u64:" + Guid(id, ObjectDef.OBJECT_TYPE.TYPE_NPC).Value + " u32:" + id + " bool:1 bool:0");
        }
        return server;
    }

    /// <summary>The server opens the dialogue of an NPC: gossip quest id, then each quest id and state.</summary>
    static NpcViewForm Talk(uint npcId, int gossip, params uint[] quests)
    {
        // The count field is the number of id and state pairs, so quests must hold an even number
        // of values. For Talk(6001, 0, 201, 1 | 1 << 16, 202, 1 | 5 << 16) the count is 2,
        // followed by 201, 65537, 202 and 327681, since << binds tighter than |.
        string text = "708 u64:" + Guid(npcId, ObjectDef.OBJECT_TYPE.TYPE_NPC).Value + " i32:" + gossip + " u32:" + quests.Length / 2;
        foreach (uint value in quests) text += " u32:" + value;
        Recv(text);
        Frames(2);
        // Single throws unless exactly one dialogue form is open after the two frames, so a packet
        // that opened none fails here.
        return (NpcViewForm)FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_NPCDAILG).Single();
    }

    static GameObject Find(NpcViewForm form, string path)
    {
        // transform.Find returns null for a missing path, so a wrong path fails with a null
        // reference rather than an assertion.
        return form.transform.Find(path).gameObject;
    }

    static uint ReadU32(NetPacket p, int skip = 0)
    {
        ulong guid;
        uint value;
        // Any positive skip reads past exactly one u64 guid, not skip values, before the u32.
        // Requests that carry the NPC guid first (700, 701, 703) are read with skip 1.
        if (skip > 0) p.Read(out guid);
        p.Read(out value);
        return value;
    }

    [Fact]
    public void EntriesPerServiceAndQuestPlainChatAndTheChallengeEntry()
    {
        var server = Start();
        // Quest 201 is offered as state 1, type 1 and quest 202 as state 1, type 5. The asserted
        // order puts the five service entries before the two quest entries, with 202 last.
        NpcViewForm form = Talk(6001, 0, 201, 1 | 1 << 16, 202, 1 | 5 << 16);
        List<UIItemSlot> slots = form.m_DailogListGrid.getComponentsInChildren(false);
        Assert.Equal(new[] { "NORMAL_FUNC", "DYE", "CREATE_TEAM", "CHALLENGE_INSTANCE", "BIAOJU_QUESTER", "QUEST", "QUEST" },
            slots.Select(s => s.GetItemData<UINpcDailogItemData>().flags.ToString().Replace("UNIT_NPC_FLAG_", "")));
        Assert.Equal(202u, slots[6].GetItemData<UINpcDailogItemData>().questItemData.questId);
        Assert.Equal("Welcome", form.m_curDialogContent.text);
        Assert.True(form.m_DailogListPanel.activeSelf);

        // The challenge entry (extValue 0) enters alone at this NPC's challenge map.
        Assert.True(UICamera.Click(slots[3].gameObject));
        // Clicking the challenge entry closes the form and sends 1201, whose first u32 is the
        // template id 6001 with no guid before it.
        Assert.True(form.IsClosed());
        Assert.Equal(6001u, ReadU32(Sent(server, 1201)[0]));

        // No service, no quest: the NPC's lines and the player's in turn, then the end.
        form = Talk(6002, 7);
        // The gossip value 7 passed to Talk comes back as the u32 after the guid in the 703
        // request that clicking End sends.
        GameObject next = Find(form, "Dialog/Talk/Next"), end = Find(form, "Dialog/Talk/End");
        Assert.Equal("Hello", form.m_curDialogContent.text);
        Assert.True(next.activeSelf && !end.activeSelf);
        // The NPC's avatar is its model loaded into the model texture; the hero's line shows the hero's.
        GameObject avatar = form.m_tex_model.GetComponentsInChildren<Transform>().Single(t => t.name == "501_wolf(Clone)").parent.gameObject;
        Assert.Equal("Model/501_wolf", avatar.name);
        // Next stays visible until the last line, Bye, and after that only End remains.
        UICamera.Click(next);
        Frames(1);
        Assert.Equal(new[] { "Hi", "Hero" }, new[] { form.m_curDialogContent.text, form.m_curNpcName.text });
        Assert.False(avatar.activeSelf);
        UICamera.Click(next);
        Frames(1);
        Assert.Equal("Bye", form.m_curDialogContent.text);
        Assert.False(next.activeSelf);
        Assert.True(UICamera.Click(end));
        Assert.True(form.IsClosed());
        Assert.Equal(7u, ReadU32(Sent(server, 703)[0], 1));
        server.Stop();
    }

    [Fact]
    public void AcceptViewAndHandInQuestsAndCloseOnTheServersAnswer()
    {
        var server = Start();
        // One quest to accept: its accept talk plays in the chat form first.
        NpcViewForm form = Talk(6003, 0, 201, 1);
        // With one quest in state 1 there is no entry list. Chat menu 3 plays in a separate chat
        // form, and only after its two lines does the dialogue form show the quest's title and
        // accept text.
        NpcChatForm chat = (NpcChatForm)FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_NPCCHAT).Single();
        Assert.Equal("Take this", chat.m_lblContent.text);
        UICamera.Click(chat.transform.Find("Next").gameObject);
        Assert.Equal(new[] { "OK", "Hero" }, new[] { chat.m_lblContent.text, chat.m_lblName.text });
        UICamera.Click(chat.transform.Find("Next").gameObject);
        Assert.True(chat.IsClosed());
        Assert.Equal(new[] { "【Letter】", "Bring it" }, new[] { form.m_lblQuestTitle.text, form.m_curDialogContent.text });
        Assert.False(form.m_FinishedButton.activeSelf);
        Assert.True(UICamera.Click(form.m_AcceptButton));
        Assert.Equal(201u, ReadU32(Sent(server, 700)[0], 1));
        // The reply is a quest record in the layout of the quest list packet, and the form is
        // closed once a frame has run after it.
        Recv("705 u32:201 u32:1 i32:-1 u8:0 bool:0 u32:0 u64:0 u64:0 u32:0");
        Frames(1);
        Assert.True(form.IsClosed());

        // Not finished yet: only the quest's text.
        form = Talk(6003, 0, 203, 2);
        // State 2 shows the unfinished text with neither button; state 3 below shows the finished
        // text and the finish button.
        Assert.Equal("Hurry", form.m_curDialogContent.text);
        Assert.False(form.m_AcceptButton.activeSelf || form.m_FinishedButton.activeSelf);

        // Handed in: the finish view, the request, and the form closes when the server confirms.
        form = Talk(6003, 0, 203, 3);
        Assert.Equal("Well done", form.m_curDialogContent.text);
        Assert.True(UICamera.Click(form.m_FinishedButton));
        Assert.Equal(203u, ReadU32(Sent(server, 701)[0], 1));
        Recv("707 u32:203 bool:0");
        Frames(1);
        Assert.True(form.IsClosed());
        server.Stop();
    }

    [Fact]
    public void TalkToHandInGangQuickFinishEscortRewardAndAQuestOfNoKnownState()
    {
        var server = Start();
        // A talk quest handed in here: its talk, then the finish view.
        NpcViewForm form = Talk(6003, 0, 201, 3);
        // For a talk quest in state 3 the talk lines come first, and End leads to the finish view
        // instead of closing the form.
        Assert.Equal("Did you?", form.m_curDialogContent.text);
        UICamera.Click(Find(form, "Dialog/Talk/Next"));
        Frames(1);
        Assert.True(UICamera.Click(Find(form, "Dialog/Talk/End")));
        Assert.True(form.m_FinishedButton.activeSelf);
        Assert.Equal("Thanks", form.m_curDialogContent.text);

        // A gang quest: quick finish needs VIP 3 and 25 ingots.
        form = Talk(6003, 0, 202, 1 | 5 << 16);
        // Quick finish is gated twice. Below VIP 3 a prompt names the level. At VIP 3 a
        // confirmation box comes first, and its OK checks ingots, prompting and opening a recharge
        // box when short. With 25 ingots OK sends 702 with the quest id and no guid.
        Assert.True(form.m_fastFinishButton.activeSelf);
        UICamera.Click(form.m_fastFinishButton);
        Frames(1);
        Assert.Contains("Quick finishing needs VIP 3", Prompts());
        Hero.MyHero.m_VipManager.m_vipLevel = 3;
        UICamera.Click(form.m_fastFinishButton);
        UICamera.Click(Object.FindObjectOfType<MessageBox>().btnOK);
        Frames(1);
        Assert.Contains("Not enough ingots", Prompts());
        Assert.Equal("Recharge to get more ingots", Object.FindObjectOfType<MessageBox>().lblContent.text);
        UICamera.Click(Object.FindObjectOfType<MessageBox>().btnOK);
        Hero.MyHero.m_Moneys[(uint)CurrencyType.eGold] = 25;
        UICamera.Click(form.m_fastFinishButton);
        UICamera.Click(Object.FindObjectOfType<MessageBox>().btnOK);
        Assert.Equal(202u, ReadU32(Sent(server, 702)[0]));

        // The escort's reward at its NPC: expected and earned, then collected.
        Recv("4102 u32:1 u32:100 u32:200 u32:80 u32:150 u32:2");
        // The escort data arrived before the dialogue opened: 100 and 200 become the first line,
        // 80 and 150 the second, the last 2 the third label. Get then sends 4101 with 1 as its
        // first u32.
        form = Talk(6004, 0);
        Assert.Equal(new[] { "Silver 100, exp 200", "Silver 80, exp 150", "2", "Expected" },
            new[] { form.lblTitleValue[0].text, form.lblTitleValue[1].text, form.lblTitleValue[2].text, form.m_lblQuestTitle.text });
        Assert.True(UICamera.Click(form.m_butGet.gameObject));
        Assert.True(form.IsClosed());
        Assert.Equal(1u, ReadU32(Sent(server, 4101)[0]));
        // Its NPC gone, a new dialogue with it closes the form without drawing the escort view.
        Recv("111 u64:" + Guid(6004, ObjectDef.OBJECT_TYPE.TYPE_NPC).Value);
        // Once NPC 6004 is removed, a new dialogue for it leaves no dialogue form open, and the
        // old form's Get button stays hidden, so the escort view is not drawn for a missing NPC.
        Frames(1);
        Recv("708 u64:" + Guid(6004, ObjectDef.OBJECT_TYPE.TYPE_NPC).Value + " i32:0 u32:0");
        Frames(2);
        Assert.Empty(FormManager.Instance.GetOpenForms(FormType.FORM_TYPE_NPCDAILG));
        Assert.False(form.m_butGet.gameObject.activeSelf);

        // A single quest in no state the form knows is listed.
        form = Talk(6003, 0, 202, 0);
        // Unlike state 1, state 0 does not open a quest view: the quest stays a single entry in
        // the list.
        Assert.True(form.m_DailogListPanel.activeSelf);
        Assert.Single(form.m_DailogListGrid.getComponentsInChildren(false));
        server.Stop();
    }
}
