using System.Collections.Generic;

/// <summary>
/// Another player's mount as his detail shows it: the mount level entry, the mount's fighting power,
/// and the ayakashi, illusion and skill values (id * mod + level) by id.
/// </summary>
public class CharacterMountInfo
{
    public uint m_nMountLevelUpId;
    public uint m_nMountnualFighting;
    public Dictionary<uint, uint> m_dicAyakashiLevel = new Dictionary<uint, uint>();
    public Dictionary<uint, uint> m_dicIllusionLevel = new Dictionary<uint, uint>();
    public Dictionary<uint, uint> m_dicSkillLevel = new Dictionary<uint, uint>();
}
