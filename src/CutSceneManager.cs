/// <summary>
/// The cut scene playing now, and whether the hero's own body acts in it.
/// </summary>
public class CutSceneManager
{
    public static CutSceneManager Instance = new CutSceneManager();

    public bool m_bPlaying;
    public bool m_bHeroBody;

    public bool IsPlayCutScene()
    {
        return m_bPlaying;
    }

    public bool IsHeroBody()
    {
        return m_bHeroBody;
    }
}
