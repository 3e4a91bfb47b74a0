/// <summary>
/// The player's own character.
/// </summary>
public class Hero
{
    public static Hero MyHero;

    /// <summary>The behaviour that moves and drives the hero in the scene.</summary>
    public PlayerController Controller;

    /// <summary>The login account: name, password, id and the token the login server issued.</summary>
    public string username = string.Empty;
    public string password = string.Empty;
    public uint accountId;
    public ulong accountToken;
    /// <summary>Whether the account may see servers under maintenance.</summary>
    public bool isWhitelist;
    /// <summary>The login server's clock (seconds) when it greeted the client.</summary>
    public uint GlobalServerTime;

    public ObjGUID Guid;
    public string Name = string.Empty;
    public int Level;
    /// <summary>The class the hero was created with, and the class bits it has now.</summary>
    public PlayerClass BaseClass;
    public int Class;

    /// <summary>The session with the game server.</summary>
    public GameSession GameServerSession;

    /// <summary>The game server's clock (seconds).</summary>
    public uint GameServerTime;

    private ItemStorage mItemStorage = new ItemStorage();

    public ItemStorage GetItemStorage()
    {
        return mItemStorage;
    }

    /// <summary>
    /// Whether a function (its id in the function lock table) is locked: switched off, or above the
    /// hero's level. With bShowTip a locked function says so in a prompt. Functions the table lacks
    /// are open.
    /// </summary>
    public bool ClickCheckIsLocked(uint featureId, bool bShowTip = true)
    {
        FunctionLockDef def;
        if (!FunctionLockDef.mTemplateList.TryGetValue(featureId, out def))
        {
            return false;
        }
        bool locked = def.bEnable == 0 || Level < def.level;
        if (locked && bShowTip)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(def.tipId), def.level), true);
        }
        return locked;
    }

    /// <summary>
    /// The combat power of value points of an attribute (AttribFighting) for a class; playerClass 0
    /// is the hero's own.
    /// </summary>
    public uint GetAttribFighting(uint attrType, uint value, uint playerClass)
    {
        if (playerClass == 0)
        {
            playerClass = (uint)BaseClass;
        }
        AttribFighting row;
        if (!AttribFighting.mTemplateList.TryGetValue(attrType, out row) || playerClass < 1 || playerClass > row.ratios.Length)
        {
            return 0;
        }
        return value * row.ratios[playerClass - 1] / 100;
    }
}
