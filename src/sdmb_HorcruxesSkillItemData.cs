/*
 * Data for one horcrux skill slot: skill id, lock state, unlock level and a marriage-ring flag.
 */
using ZalleVik;

class sdmb_HorcruxesSkillItemData : UIItemData
{
    public uint nSkillId = 0;
    public bool bIsLock = false;
    public uint nUnlockLevel = 0;
    public bool bIsMarryRing = false;
}
