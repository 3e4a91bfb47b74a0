namespace ChatDef
{
    /// <summary>Kinds of chat message the client sends: a whisper goes to one player.</summary>
    public enum MessageType : uint
    {
        tWhisper,
    }
}
