/// <summary>
/// Opcodes of the game guide packets (no first-commit file numbers them; they start after the last
/// error range, GErrorCode.InscriptionEnd, at 6300).
/// </summary>
public enum ProtoID
{
    /// <summary>Server: the hero's whole game guide (Hero.LoadPlayerGameGuidePacket).</summary>
    GFX_MSG_GG_UPDATE_ALL = 6300,
    /// <summary>Server: one task's type and id; a TW task adds finished, progress and time.</summary>
    GFX_MSG_GG_UPDATE,
    /// <summary>Client: claim a gift (type, id).</summary>
    PKT_MSG_GG_GET_GIFT,
    /// <summary>Server: the gift's type and id, and whether it was given.</summary>
    GFX_MSG_GG_GET_GIFT_RESP,
}
