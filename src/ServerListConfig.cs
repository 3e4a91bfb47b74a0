using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The login server's game servers: pages of ServerItem by page number, the recommended ones and
/// the default choice.
/// </summary>
public class ServerListConfig
{
    public uint TotalServerNum;
    public List<UIItemData> _recommand = new List<UIItemData>();
    public ServerItem defaultRecommandServer = new ServerItem();
    public Dictionary<int, List<UIItemData>> _serverList = new Dictionary<int, List<UIItemData>>();

    public void Clear()
    {
        TotalServerNum = 0;
        _recommand.Clear();
        defaultRecommandServer = new ServerItem();
        _serverList.Clear();
    }
}
