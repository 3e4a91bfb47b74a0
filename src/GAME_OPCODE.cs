/// <summary>
/// Opcodes of the game server's packets that the session (entering the game, the NPCs in the
/// scene) and the team, quest, escort, chat, social, item and spell handlers send and take.
/// </summary>
internal enum GAME_OPCODE : ushort
{
    /// <summary>Client: enter the game with a character: account id, token, character guid.</summary>
    CMSG_ENTER_GAME = 100,
    /// <summary>Server: the hero's own data (Hero.ReadFromCreatePacket).</summary>
    SMSG_HERO_DATA,
    /// <summary>Server: the hero's items: a count, then guid, item id, slot and count of each.</summary>
    SMSG_ITEM_LIST,
    /// <summary>Server: one item of the hero's has changed: guid, item id, slot, count (0: gone).</summary>
    SMSG_ITEM_CHANGE,
    /// <summary>Server: the hero's VIP data (VipManager.LoadPlayerVipPacket).</summary>
    SMSG_VIP_INFO,

    /// <summary>
    /// Server: an NPC comes into the scene (Npc.ReadFromCreatePacket): guid, template id (0: name
    /// id, type, level, shop id, model id, scale follow), active, being challenged.
    /// </summary>
    SMSG_NPC_CREATE = 110,
    /// <summary>Server: an NPC leaves the scene: its guid.</summary>
    SMSG_NPC_REMOVE,
    /// <summary>Server: an NPC's quest mark: its guid, its state (status in the low 8 bits, the quest's kind from bit 16).</summary>
    SMSG_NPC_QUEST_STATUS,
    /// <summary>Client: cast a spell: spell id, aimed (bool), and only when aimed the direction's x and z (floats).</summary>
    CMSG_SPELL_CAST,

    /// <summary>
    /// Server: the hero's friends: the spouse's guid (null for none), a count, then each friend's
    /// guid, name, level, class, intimacy and gang.
    /// </summary>
    SMSG_FRIEND_LIST = 130,
    /// <summary>
    /// Server: the players the hero has whispered with: a count, then each one's guid, name, level,
    /// class, last time (server seconds) and messages: a count, then each one's direction (true:
    /// the hero's), text and time.
    /// </summary>
    SMSG_CHAT_CONTACTS,
    /// <summary>Server: a whisper to the hero: the sender's guid, name, level and class, the text and its time.</summary>
    SMSG_WHISPER,
    /// <summary>
    /// Server: the hero's activity records: a count, then each one's activity id, enabled flag,
    /// joins, extra joins and the time the record expires.
    /// </summary>
    SMSG_ACTIVITY_RECORDS,
    /// <summary>Server: treasure targets reached: a count, then each one's id and times.</summary>
    SMSG_TREASURE_TARGET,
    /// <summary>Server: treasure awards taken: a count, then each award's id.</summary>
    SMSG_TREASURE_AWARD,
    /// <summary>Server: resources found: a count, then each one's activity id, times and extra counts ("a|b|c").</summary>
    SMSG_FIND_RES,
    /// <summary>Server: the hero's blacklist: a count, then each player's guid, name, level and class.</summary>
    SMSG_IGNORE_LIST,
    /// <summary>Server: when bosses come back: a count, then each boss's server id, creature id and server time.</summary>
    SMSG_BOSS_REFRESH_TIME,

    /// <summary>Client: the details of an item, by its guid.</summary>
    CMSG_ITEM_GET_INFO = 500,

    CMSG_QUEST_ACCEPT = 700,
    CMSG_QUEST_FINISH,
    CMSG_QUEST_QUICK_FINISH,
    CMSG_GOSSIP_END,
    SMSG_QUEST_LIST,
    SMSG_QUEST_ADD,
    SMSG_QUEST_UPDATE,
    SMSG_QUEST_COMPLETE,
    SMSG_NPC_DIALOG,
    SMSG_REALM_INFO,

    /// <summary>Client: a chat message: kind, player spoken to, text, voice flag and length.</summary>
    CMSG_CHAT_MESSAGE = 1100,

    CMSG_TEAM_ASSIGN_LEADER = 1200,
    CMSG_TEAM_ONE_CHALLENGE_MAP,
    CMSG_TEAM_TEAM_CHALLENGE_MAP,
    CMSG_TEAM_ENTER_INTIMACY_COPY,
    SMSG_TEAM_INFO,
    SMSG_TEAM_UPDATE,
    SMSG_TEAM_MEMBER_ADD,
    SMSG_TEAM_MEMBER_REMOVE,
    SMSG_TEAM_MEMBER_STATE,
    SMSG_TEAM_ERROR,

    /// <summary>Client: take a player off a list (0 friends, 1 blacklist).</summary>
    CMSG_SOCIAL_DEL = 1300,
    /// <summary>Server: a player is off one of the hero's lists: guid, list.</summary>
    SMSG_SOCIAL_DEL,
    CMSG_GET_STORE_ITEMS = 510,
    SMSG_STORE_ITEMS,
    CMSG_SHIMENJINDI_QUERY_INFO = 1230,
    CMSG_SHIMENJINDI_WIPE_OUT,
    CMSG_SHIMENJINDI_CHALLENGE,
    CMSG_SHIMENJINDI_GET_WIPEOUT_REWARD,
    CMSG_SHIMENJINDI_GO_ON_CHALLENGE,
    SMSG_SHIMENJINDI_INFO,
    SMSG_SHIMENJINDI_CHALLENGE_RESULT,
    SMSG_SHIMENJINDI_WIPEOUT_REWARD,

    CMSG_LEAVE_INSTANCE = 1310,

    CMSG_GANGLEAGUE_HISTORY_INFO = 3000,
    SMSG_GANGLEAGUE_HISTORY_INFO,

    CMSG_BIAOJU_GET = 4100,
    CMSG_BIAOJU_GAIN_PRIZE,
    SMSG_BIAOJU_PRIZE_INFO,

    CMSG_MARRY_JOIN = 4600,
    SMSG_MARRY_WEDDING_INFO,
}
