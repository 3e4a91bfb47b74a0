/// <summary>
/// The hero's marriage: the spouse's guid, null when unmarried.
/// </summary>
public class MarryInfo
{
    public ObjGUID MateGuid = ObjGUID.ObjGUID_NULL;
}
