/// <summary>
/// A gang's info: its id.
/// </summary>
public class GangInfo
{
    public SIDUID mId;
}
