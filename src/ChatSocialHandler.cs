using System.Collections.Generic;

/// <summary>
/// Chat and contacts: the lines the chat panel shows, the contacts with unread whispers, sending
/// chat messages and taking players off the hero's lists.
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
    /// Shows a line on a chat channel (a ChatType): the speaker (empty for none), his gang and
    /// guid, his VIP level, the text, the player spoken to and the length of a voice message.
    /// </summary>
    public void ShowChatMessage(uint chatType, string name, string gangName, ObjGUID guid, uint vipLevel, string content, ObjGUID toGuid, uint voiceTime)
    {
        string line = string.IsNullOrEmpty(name) ? content : StringBuilderManager.FormatStr("[", name, "] ", content);
        m_ChatLines.Add(new KeyValuePair<uint, string>(chatType, line));
    }
}
