/// <summary>
/// A gang that has applied for the siege: id, name, master's name and level.
/// </summary>
public class CountryBattleApplyData
{
    public uint gangId;
    public string gangName;
    public string masterName;
    public uint gangLevel;
}
