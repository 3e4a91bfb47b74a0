/// <summary>
/// One task of a game guide list: its id, whether it is finished and its progress.
/// </summary>
public class GameGuideData
{
    public uint id;
    public bool isfinish;
    public uint iProgress;
}
