using System.Collections.Generic;

/// <summary>
/// The siege as the server pushes it: the gangs that have applied.
/// </summary>
public class CountryBattleInfo
{
    public List<CountryBattleApplyData> m_applyList = new List<CountryBattleApplyData>();

    /// <summary>A gang withdrew: drops it from the applied gangs.</summary>
    public void RemoveGangId(uint gangId)
    {
        m_applyList.RemoveAll(data => data.gangId == gangId);
    }
}
