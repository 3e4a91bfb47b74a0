/// <summary>
/// The detail of another player the hero looked at.
/// </summary>
public class CharacterDetailInfo
{
    public CharacterMountInfo _charMountInfo = new CharacterMountInfo();
}
