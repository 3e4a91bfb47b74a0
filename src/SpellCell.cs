using UnityEngine;

/// <summary>
/// A skill button: the spell it casts when released (tapped, or aimed by a drag).
/// </summary>
public class SpellCell : MonoBehaviour
{
    public int m_SpellId;

    /// <summary>How often the button cast its spell, and whether the last cast was a tap.</summary>
    public int m_CastCount;
    public bool m_bLastCastTap;

    public int GetRealSpellId()
    {
        return m_SpellId;
    }

    /// <summary>Casts the spell unless it is cooling down; a tap casts without aiming.</summary>
    public void OnRelease(bool bTap)
    {
        CoolDown coolDown = null;
        if (CoolDownMgr.Instance != null)
        {
            CoolDownMgr.Instance.GetCoolDownSpell((uint)m_SpellId, out coolDown);
        }
        if (coolDown != null)
        {
            return;
        }
        m_CastCount++;
        m_bLastCastTap = bTap;
    }
}
