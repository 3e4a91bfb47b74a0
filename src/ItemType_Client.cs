/// <summary>
/// The kinds of item (the item table's type column) that the client tells apart.
/// </summary>
public enum ItemType_Client
{
    ITEM_WING = 14,
}
