using ZalleVik;

/// <summary>
/// A contact of the hero's lists: the contact's guid, name, level, class, intimacy and gang.
/// </summary>
public class SocialItemData : UIItemData
{
    public ObjGUID m_socialGuid;
    public string m_strName = string.Empty;
    public uint m_level;
    public uint m_class;
    public uint m_intimacy;
    public SIDUID m_gangId;
}
