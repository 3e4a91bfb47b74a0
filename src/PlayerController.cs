using UnityEngine;

/// <summary>
/// Drives a player's character in the scene; the hero's carries the tutorial.
/// </summary>
public class PlayerController : LocatableController
{
    public TutorialComponent m_TutorialComponent;
    public MovementComponent m_MovementComponent;

    /// <summary>The boss the team fights, shown as the hero's team target.</summary>
    public ObjGUID m_TeamTargetGuid = ObjGUID.ObjGUID_NULL;
    public bool m_bAutoCombat;

    void Awake()
    {
        m_TutorialComponent = gameObject.AddComponent<TutorialComponent>();
        m_MovementComponent = gameObject.AddComponent<MovementComponent>();
    }

    public void SetTeamTarget(ObjGUID targetGuid)
    {
        m_TeamTargetGuid = targetGuid;
    }

    /// <summary>The hero follows the team leader from now on.</summary>
    public void StartFollowLeader()
    {
        Hero.MyHero.IsFollowLeader = true;
    }

    /// <summary>The hero stops following the leader and stops walking after him.</summary>
    public void EndFollowLeader()
    {
        Hero.MyHero.IsFollowLeader = false;
        m_MovementComponent.StopFindWay();
    }

    public void BreakAutoCombat()
    {
        m_bAutoCombat = false;
    }

    /// <summary>The hero fights on his own from now on; bNotify tells the views.</summary>
    public void StartAutoCombat(bool bNotify)
    {
        m_bAutoCombat = true;
        if (bNotify)
        {
            MPEventManager.Instance.AddNewEvent(MPETypes.START_AUTO_COMBAT);
        }
    }

    /// <summary>The fight is over: the hero's own fighting is released (it stops) and the views are told.</summary>
    public void ManulReleaseCombp()
    {
        m_bAutoCombat = false;
        MPEventManager.Instance.AddNewEvent(MPETypes.END_AUTO_COMBAT);
    }
}
