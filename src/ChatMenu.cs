using System.Collections.Generic;

/// <summary>
/// A talk with an NPC: up to four NPC lines, each answered by a player line, and the NPC lines' voices.
/// </summary>
public class ChatMenu
{
    public static Dictionary<uint, ChatMenu> mTemplateList = new Dictionary<uint, ChatMenu>();

    public uint id;
    public string strNpc1;
    public string strPlayer1;
    public string strNpc2;
    public string strPlayer2;
    public string strNpc3;
    public string strPlayer3;
    public string strNpc4;
    public string strPlayer4;
    public string strAudioNpc1;
    public string strAudioNpc2;
    public string strAudioNpc3;
    public string strAudioNpc4;
}
