/// <summary>
/// A gang in the siege list: its id, name and combat power, and whether it attacks (holds the city).
/// </summary>
public class GrabCityData
{
    public SIDUID gangId;
    public string gangName;
    public ulong fight;
    public bool isAttact;
}
