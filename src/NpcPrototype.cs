using System.Collections.Generic;

/// <summary>
/// A row of the NPC table: name, service bits, level, shop, model and scale, its chat menu, the
/// value that picks its function and its special marks.
/// </summary>
public class NpcPrototype
{
    public static Dictionary<uint, NpcPrototype> mTemplateList = new Dictionary<uint, NpcPrototype>();

    /// <summary>
    /// The entries of the NPC dialogue: the service bits of NpcType (the same bits as NPC_MENU_TYPE)
    /// and the quest entry.
    /// </summary>
    public enum NPCFlags : uint
    {
        UNIT_NPC_FLAG_QUEST = 0x00000001,
        UNIT_NPC_FLAG_NORMAL_FUNC = 0x00000008,
        UNIT_NPC_FLAG_DYE = 0x00000010,
        UNIT_NPC_FLAG_REWARD = 0x00000020,
        UNIT_NPC_FLAG_GANG_SECRETWAR = 0x00000040,
        UNIT_NPC_FLAG_GANG_VENDOR = 0x00000080,
        UNIT_NPC_FLAG_ARENA_VENDOR = 0x00000200,
        UNIT_NPC_FLAG_GANG_TRAINING = 0x00000400,
        UNIT_NPC_FLAG_GANG_SACRIFICE = 0x00000800,
        UNIT_NPC_FLAG_CREATE_TEAM = 0x00001000,
        UNIT_NPC_FLAG_CHALLENGE_INSTANCE = 0x00002000,
        UNIT_NPC_FLAG_BIAOJU_QUESTER = 0x00004000,
        UNIT_NPC_FLAG_COUNTRY_SHOP = 0x00008000,
        UNIT_NPC_FLAG_GAIN_EXP_MONEY = 0x00010000,
        UNIT_NPC_FLAG_GANG_CREATE = 0x00020000,
    }

    public uint id;
    public uint NameId;
    public uint NpcType;
    public uint Level;
    public uint ShopID;
    public uint ModelID;
    public float scale;
    public uint Chat_menu;
    public uint extValue;
    public uint specialFlag;
}
