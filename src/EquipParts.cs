/// <summary>
/// The hero's equipment slots: slot ids in the item storage, all below the main pack
/// (ePackageFlags.MAIN_PACK_FLAG_BEGIN).
/// </summary>
public enum EquipParts
{
    EQUIP_WING_SLOT = 22,
}
