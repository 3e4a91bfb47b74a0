using UnityEngine;

/// <summary>
/// Shows a UI effect under its object: the effect named last replaces the one before (effect art is
/// not shipped, the effect is a blank object of that name).
/// </summary>
public class SfxUILoader : MonoBehaviour
{
    public string m_SfxName = string.Empty;
    private GameObject m_Sfx;

    public void SetSfxName(string sfxName)
    {
        if (m_Sfx != null)
        {
            Destroy(m_Sfx);
        }
        m_SfxName = sfxName;
        m_Sfx = new GameObject(sfxName);
        m_Sfx.transform.SetParent(transform, false);
    }
}
