/// <summary>
/// The hero's gang once its data is loaded: its info and the level configs of its buildings.
/// </summary>
public class Gang
{
    public GangInfo mGangInfo = new GangInfo();
    public GangLevelConfig[] mGangLevelConfig = new GangLevelConfig[GangLevelConfig.MAX_CONFIG];
}
