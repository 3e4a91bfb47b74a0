namespace ChatDef
{
    using System;

    /// <summary>One whisper with a contact: true inOrOut when the hero sent it.</summary>
    public class ChatContactMessage
    {
        public bool inOrOut;
        public string content = string.Empty;
        public DateTime time;
    }
}
