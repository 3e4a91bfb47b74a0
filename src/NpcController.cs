/// <summary>
/// The behaviour of an NPC in the scene.
/// </summary>
public class NpcController : LocatableController
{
}
