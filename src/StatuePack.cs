/// <summary>
/// A statue of the siege winners: the player and how he looks (parts and colours, weapon and its
/// glow), his name, title and class.
/// </summary>
public class StatuePack
{
    public uint playerId;
    public uint face;
    public uint faceColor;
    public uint hair;
    public uint hairColor;
    public uint body;
    public uint bodyColor;
    public uint headwear;
    public uint headwearColor;
    public uint weapon;
    public uint weaponEffectId;
    public uint weaponEffectLevel;
    public uint activationEffect;
    public string name;
    public string subTitle;
    public uint playerClass;
}
