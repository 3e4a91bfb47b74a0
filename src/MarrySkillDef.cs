using System.Collections.Generic;

/// <summary>
/// A row of the wedding-ring skill table: the skill a ring slot has from a ring level on. The rows
/// make skillInfos: for each slot, skill id to the ring level it comes at.
/// </summary>
public class MarrySkillDef
{
    public static List<Dictionary<uint, uint>> skillInfos = new List<Dictionary<uint, uint>>();

    public uint nSlot;
    public uint nSkillId;
    public uint nLevel;

    /// <summary>Builds skillInfos from the rows of the table.</summary>
    public static void SetTemplates(List<MarrySkillDef> rows)
    {
        skillInfos = new List<Dictionary<uint, uint>>();
        foreach (MarrySkillDef row in rows)
        {
            while (skillInfos.Count <= row.nSlot)
            {
                skillInfos.Add(new Dictionary<uint, uint>());
            }
            skillInfos[(int)row.nSlot][row.nSkillId] = row.nLevel;
        }
    }
}
