/// <summary>
/// The siege war the hero takes part in: when its battle started (server seconds, 0 until then).
/// </summary>
public class SeizesWar
{
    public uint _battleStartTime;
}
