/// <summary>
/// The config of a gang building at the gang's level: its parameters (config 1: param[1] extra
/// delayed sweeps, param[2] extra quick sweeps).
/// </summary>
public class GangLevelConfig
{
    public const int MAX_CONFIG = 8;

    public uint[] param = new uint[4];
}
