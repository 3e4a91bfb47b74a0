using System.Collections.Generic;

/// <summary>
/// The hero's contacts: the friend list.
/// </summary>
public class Social
{
    public List<SocialItemData> _FriendList = new List<SocialItemData>();
    /// <summary>The players who asked to be friends.</summary>
    public List<SocialItemData> friendBeAddList = new List<SocialItemData>();
}
