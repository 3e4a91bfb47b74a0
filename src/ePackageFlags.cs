/// <summary>
/// Slot ranges of the hero's item storage: the main pack (the bag) runs from MAIN_PACK_FLAG_BEGIN up
/// to, not including, MAIN_PACK_FLAG_END; the equipment slots (EquipParts) lie below it.
/// </summary>
public enum ePackageFlags
{
    MAIN_PACK_FLAG_BEGIN = 40,
    MAIN_PACK_FLAG_END = 240,
}
