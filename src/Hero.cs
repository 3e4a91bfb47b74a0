/// <summary>
/// The player's own character.
/// </summary>
public class Hero
{
    public static Hero MyHero;

    /// <summary>The behaviour that moves and drives the hero in the scene.</summary>
    public PlayerController Controller;
}
