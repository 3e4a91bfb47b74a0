using System;
using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// Chat and contacts: the lines the chat panel shows, the hero's friends, blacklist and recent
/// contacts, the whispers he receives and the contacts with unread ones, sending chat messages and
/// taking players off the hero's lists.
/// </summary>
public class ChatSocialHandler
{
    /// <summary>The chat panel's lines, oldest first: the channel and the text ("[speaker] text").</summary>
    public List<KeyValuePair<uint, string>> m_ChatLines = new List<KeyValuePair<uint, string>>();

    /// <summary>The contacts whose whispers the hero has not read yet.</summary>
    public List<ObjGUID> m_NewMsgGuid = new List<ObjGUID>();

    GameSession m_GameSession;

    public ChatSocialHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_SOCIAL_DEL] += HandleSocialDel;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_FRIEND_LIST] += HandleFriendList;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_IGNORE_LIST] += HandleIgnoreList;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_CHAT_CONTACTS] += HandleChatContacts;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_WHISPER] += HandleWhisper;
    }

    /// <summary>The hero has read a contact's whispers: the contact has nothing new.</summary>
    public void ReadPlayerMsg(ObjGUID guid)
    {
        m_NewMsgGuid.Remove(guid);
    }

    /// <summary>Sends a chat message of a kind to a player (a whisper), with its voice flag and length.</summary>
    public void SendChatMessage(ChatDef.MessageType type, ObjGUID toGuid, string content, bool isVoice, uint voiceTime)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_CHAT_MESSAGE, 0);
        packet.InitMemory();
        packet.Write((uint)type);
        packet.Write(toGuid);
        packet.Write(content);
        packet.Write(isVoice);
        packet.Write(voiceTime);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Asks the server to take a player off a list (0 friends, 1 blacklist).</summary>
    public void SendSocialDel(ObjGUID guid, uint listType)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SOCIAL_DEL, 0);
        packet.InitMemory();
        packet.Write(guid);
        packet.Write(listType);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>A player is off one of the hero's lists: guid, list.</summary>
    public void HandleSocialDel(NetPacket recvPacket)
    {
        ObjGUID guid;
        uint listType;
        recvPacket.Read(out guid);
        recvPacket.Read(out listType);
        m_GameSession.MyHero.m_Social.RemoveSocial(guid, listType);
    }

    /// <summary>
    /// The hero's friends, replacing the list: the spouse's guid (null for none), a count, then each
    /// friend's guid, name, level, class, intimacy and gang.
    /// </summary>
    public void HandleFriendList(NetPacket recvPacket)
    {
        List<SocialItemData> friends = m_GameSession.MyHero.m_Social._FriendList;
        uint count;
        recvPacket.Read(out m_GameSession.MyHero.MarryInfo.MateGuid);
        recvPacket.Read(out count);
        friends.Clear();
        for (uint i = 0; i < count; i++)
        {
            SocialItemData friend = ReadPlayer(recvPacket);
            recvPacket.Read(out friend.m_intimacy);
            recvPacket.Read(out friend.m_gangId);
            friends.Add(friend);
        }
    }

    /// <summary>The hero's blacklist, replacing the list: a count, then each player's guid, name, level and class.</summary>
    public void HandleIgnoreList(NetPacket recvPacket)
    {
        List<UIItemData> ignores = m_GameSession.MyHero.m_Social._IgnoreList;
        uint count;
        recvPacket.Read(out count);
        ignores.Clear();
        for (uint i = 0; i < count; i++)
        {
            ignores.Add(ReadPlayer(recvPacket));
        }
    }

    /// <summary>A player of the hero's lists: guid, name, level and class.</summary>
    private static SocialItemData ReadPlayer(NetPacket recvPacket)
    {
        SocialItemData player = new SocialItemData();
        recvPacket.Read(out player.m_socialGuid);
        recvPacket.Read(out player.m_strName);
        recvPacket.Read(out player.m_level);
        recvPacket.Read(out player.m_class);
        return player;
    }

    /// <summary>
    /// The players the hero has whispered with, replacing the cache: a count, then each one's guid,
    /// name, level, class, last time (server seconds) and messages: a count, then each one's
    /// direction (true: the hero's), text and time.
    /// </summary>
    public void HandleChatContacts(NetPacket recvPacket)
    {
        List<ChatDef.ChatContactData> contacts = ServerDataCache.Instance._chatContact;
        uint count, level, time, messages;
        recvPacket.Read(out count);
        contacts.Clear();
        for (uint i = 0; i < count; i++)
        {
            ChatDef.ChatContactData contact = new ChatDef.ChatContactData();
            recvPacket.Read(out contact.m_socialGuid);
            recvPacket.Read(out contact.m_strName);
            recvPacket.Read(out level);
            recvPacket.Read(out contact.m_cls);
            recvPacket.Read(out time);
            recvPacket.Read(out messages);
            contact.m_level = BitConverter.GetBytes(level);
            contact.m_lastTime = UnityHelper.ConvertIntDatetime(time);
            for (uint j = 0; j < messages; j++)
            {
                ChatDef.ChatContactMessage message = new ChatDef.ChatContactMessage();
                recvPacket.Read(out message.inOrOut);
                recvPacket.Read(out message.content);
                recvPacket.Read(out time);
                message.time = UnityHelper.ConvertIntDatetime(time);
                contact.m_content.Add(message);
            }
            contacts.Add(contact);
        }
    }

    /// <summary>
    /// A whisper to the hero: the sender's guid, name, level and class, the text and its time. It
    /// joins the sender's conversation (a new sender becomes a contact), the sender has a new
    /// message, and ADD_NEW_WHISPER goes out.
    /// </summary>
    public void HandleWhisper(NetPacket recvPacket)
    {
        ObjGUID guid;
        uint level, time;
        recvPacket.Read(out guid);
        ChatDef.ChatContactData contact = ServerDataCache.Instance._chatContact.Find(c => c.m_socialGuid == guid);
        if (contact == null)
        {
            contact = new ChatDef.ChatContactData();
            contact.m_socialGuid = guid;
            ServerDataCache.Instance._chatContact.Add(contact);
        }
        ChatDef.ChatContactMessage message = new ChatDef.ChatContactMessage();
        recvPacket.Read(out contact.m_strName);
        recvPacket.Read(out level);
        recvPacket.Read(out contact.m_cls);
        recvPacket.Read(out message.content);
        recvPacket.Read(out time);
        contact.m_level = BitConverter.GetBytes(level);
        contact.m_lastTime = message.time = UnityHelper.ConvertIntDatetime(time);
        contact.m_content.Add(message);
        if (!m_NewMsgGuid.Contains(guid))
        {
            m_NewMsgGuid.Add(guid);
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.ADD_NEW_WHISPER);
    }

    /// <summary>
    /// Shows a line on a chat channel (a ChatType): the speaker (empty for none), his gang and
    /// guid, his VIP level, the text, the player spoken to and the length of a voice message.
    /// </summary>
    public void ShowChatMessage(uint chatType, string name, string gangName, ObjGUID guid, uint vipLevel, string content, ObjGUID toGuid, uint voiceTime)
    {
        string line = string.IsNullOrEmpty(name) ? content : StringBuilderManager.FormatStr("[", name, "] ", content);
        m_ChatLines.Add(new KeyValuePair<uint, string>(chatType, line));
    }
}
