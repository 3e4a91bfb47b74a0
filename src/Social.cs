using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The hero's contacts: the friend list, the blacklist and the players who added the hero as a
/// friend.
/// </summary>
public class Social
{
    public List<SocialItemData> _FriendList = new List<SocialItemData>();
    /// <summary>The blacklist (SocialItemData rows), as the blacklist view's grid shows it.</summary>
    public List<UIItemData> _IgnoreList = new List<UIItemData>();
    /// <summary>Players who added the hero as a friend, waiting for him to answer.</summary>
    public List<SocialItemData> friendBeAddList = new List<SocialItemData>();

    public bool IsFriend(ObjGUID guid)
    {
        return _FriendList.Exists(f => f.m_socialGuid == guid);
    }

    /// <summary>
    /// The server has removed a contact from a list (0 friends, 1 blacklist): it leaves the list and
    /// the list's event goes out.
    /// </summary>
    public void RemoveSocial(ObjGUID guid, uint listType)
    {
        if (listType == 0)
        {
            _FriendList.RemoveAll(f => f.m_socialGuid == guid);
            MPEventManager.Instance.AddNewEvent(MPETypes.SOCIAL_REMOVE_FRIEND);
        }
        else if (listType == 1)
        {
            _IgnoreList.RemoveAll(f => ((SocialItemData)f).m_socialGuid == guid);
            MPEventManager.Instance.AddNewEvent(MPETypes.SOCIAL_REMOVE_IGNORE);
        }
    }
}
