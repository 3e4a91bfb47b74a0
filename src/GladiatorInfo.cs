using ZalleVik;

/// <summary>
/// A player in an arena fight: who, his state, and his kills, deaths and score there.
/// </summary>
public class GladiatorInfo : UIItemData
{
    public ObjGUID guid;
    public string name;
    public ArenaPlayerState playerState;
    public uint curKillNum;
    public uint curBeKilledNum;
    public uint score;
}
