/// <summary>
/// The server selection screen.
/// </summary>
public class GameUIServerSelector
{
    /// <summary>Servers on one page of the list: the login server sends the list a page at a time.</summary>
    public const int SERVER_PAGE_NUM = 10;
}
