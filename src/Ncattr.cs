/// <summary>
/// Attributes of an NPC whose change its listeners are told of (Locatable.BoardCastAttrDataChanged).
/// </summary>
public enum Ncattr
{
    NCA_QUEST = 1,
}
