using UnityEngine;

/// <summary>
/// A skill button: the spell it casts when released (tapped, or aimed by a drag).
/// </summary>
public class SpellCell : MonoBehaviour
{
    public int m_SpellId;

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
        GameSession.Instance.m_SpellHandler.SendCastSpell((uint)m_SpellId, !bTap, Hero.MyHero.Controller.m_SpellHintDir);
    }
}
