using ZalleVik;

/// <summary>
/// A contact of the hero's lists: the contact's guid.
/// </summary>
public class SocialItemData : UIItemData
{
    public ObjGUID m_socialGuid;
}
