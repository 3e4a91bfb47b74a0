using System.Collections.Generic;

/// <summary>
/// Chat and contacts: the lines the chat panel shows.
/// </summary>
public class ChatSocialHandler
{
    /// <summary>The chat panel's lines, oldest first: the channel and the text ("[speaker] text").</summary>
    public List<KeyValuePair<uint, string>> m_ChatLines = new List<KeyValuePair<uint, string>>();

    /// <summary>The players whose messages are not read yet.</summary>
    public List<ObjGUID> m_NewMsgGuid = new List<ObjGUID>();

    GameSession m_GameSession;

    public ChatSocialHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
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
