using UnityEngine;

/// <summary>
/// Drives a player's character in the scene; the hero's carries the tutorial.
/// </summary>
public class PlayerController : LocatableController
{
    public TutorialComponent m_TutorialComponent;
    public MovementComponent m_MovementComponent;
    public AnimationComponent m_AnimationComponent;

    /// <summary>The object the player aims at; ObjGUID_NULL when none.</summary>
    public ObjGUID m_TargetGuid = ObjGUID.ObjGUID_NULL;
    /// <summary>Until this time (Time.time) the player may not move.</summary>
    public float m_PreventMoveEndTime;
    public bool IsInWater;
    /// <summary>The player aims a spell by hand: the hint's direction leads.</summary>
    public bool InManulControll;
    /// <summary>The spell whose cast hint shows (0: none), its direction, length factor and colour.</summary>
    public uint m_SpellHintId;
    public Vector3 m_SpellHintDir;
    public float m_SpellHintFactor;
    public Color m_SpellHintColor;
    private float m_WaterHeight;

    /// <summary>The boss the team fights, shown as the hero's team target.</summary>
    public ObjGUID m_TeamTargetGuid = ObjGUID.ObjGUID_NULL;
    public bool m_bAutoCombat;
    /// <summary>The mount the player rides in the scene (0: on foot) and the angel he has called out (0: none).</summary>
    public uint m_MountIdInClient;
    public uint m_PlayOutAngel;

    void Awake()
    {
        m_TutorialComponent = gameObject.AddComponent<TutorialComponent>();
        m_MovementComponent = gameObject.AddComponent<MovementComponent>();
        m_AnimationComponent = gameObject.AddComponent<AnimationComponent>();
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

    public ObjGUID GetTargetNew()
    {
        return m_TargetGuid;
    }

    public void PreventMove(float time)
    {
        m_PreventMoveEndTime = Time.time + time;
    }

    public void EnterWater(float waterHeight)
    {
        IsInWater = true;
        m_WaterHeight = waterHeight;
    }

    public void LeaveWater()
    {
        IsInWater = false;
    }

    /// <summary>The height of the surface of the water the player is in.</summary>
    public float GetWaterHeight()
    {
        return m_WaterHeight;
    }

    public void ShowSpellHintEffect(uint spellId)
    {
        m_SpellHintId = spellId;
    }

    public void HideSpellHintEffect()
    {
        m_SpellHintId = 0;
    }

    public void SetSpellHint(Vector3 dir, float factor)
    {
        m_SpellHintDir = dir;
        m_SpellHintFactor = factor;
    }

    public void SetSpellHintColorError()
    {
        m_SpellHintColor = AppStart.Instance.Red;
    }

    /// <summary>The hint shows the accepted colour (white when highlight is off).</summary>
    public void SetSpellHintColorRight(bool highlight)
    {
        m_SpellHintColor = highlight ? (Color)AppStart.Instance.Blue : Color.white;
    }

    /// <summary>The player turns to where the hint points.</summary>
    public void SetPlayerDirBySpellHint()
    {
        if (m_SpellHintDir != Vector3.zero)
        {
            transform.forward = m_SpellHintDir;
        }
    }

    /// <summary>Whether the player sits on a mount in the scene.</summary>
    public bool IsMountInClient()
    {
        return m_MountIdInClient != 0;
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
