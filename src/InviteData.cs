/// <summary>
/// Groups an unsigned time and id with two name strings, and is copied by value.
/// </summary>
internal struct InviteData
    {
        public uint time;
        public uint elfId;
        public string name;
        public string name1;
    }
