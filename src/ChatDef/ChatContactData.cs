namespace ChatDef
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A player the hero has whispered with: who he is (guid, name, level as its raw bytes, class),
    /// when they last spoke, and their messages, oldest first.
    /// </summary>
    public class ChatContactData
    {
        public ObjGUID m_socialGuid = ObjGUID.ObjGUID_NULL;
        public string m_strName = string.Empty;
        public byte[] m_level = new byte[4];
        public uint m_cls;
        public DateTime m_lastTime;
        public List<ChatContactMessage> m_content = new List<ChatContactMessage>();
    }
}
