/// <summary>
/// The wedding being held: the two who marry.
/// </summary>
public class WeddingData
{
    public ObjGUID PlayerGuid;
    public ObjGUID MateGuid;
}
