/*
 * Turns a spell button into a drag joystick for aiming. ShowDirForm checks the spell prototype to
 * decide whether the spell uses a cast hint. Only hint spells let a drag move the knob, steer the
 * hero's hint effect in a camera-relative direction and show a cancel button. Releasing casts
 * toward the hint unless the touch is over cancel, while spells without a hint cast on a click or
 * a short drag. The release path and Reset hide the panel and clear InManulControll.
 */
using UnityEngine;

public class SpellDirForm : UIDragDropItem
{
    public UITexture		m_bg;

    public GameObject		m_dirGo;

    public GameObject		m_goCancel;
	public UISprite			m_sprCancel;

    public GameObject		m_CorrectBgInitPosition;

    private Vector3			initPos;

    private Vector3			m_initDirLocalPos;

    private SpellCell		m_SpellCell;

	/// <summary>
	/// Set when a drag starts and cleared by ShowDirForm; OnClick casts only while it is false.
	/// </summary>
	private bool			m_bDraged = false;
	private bool			m_bShowDrag = false;

    /// <summary>
    /// Maximum knob travel in UI units; any distance within it scales the hint factor.
    /// </summary>
    private float			radius = 100.0f;

    void Awake()
    {
        ShowBtns(false);
		m_dirGo.SetActive(true);

        m_SpellCell = GetComponent<SpellCell>();
		m_sprCancel.color = Color.white;
		m_bShowDrag = false;
    }

    void ShowBtns(bool show)
    {
        m_bg.gameObject.SetActive(show);
        m_goCancel.SetActive(show);

		if (show)
		{
			//show hint
			if (m_SpellCell != null)
			{
				if (Hero.MyHero != null && Hero.MyHero.Controller != null)
					Hero.MyHero.Controller.ShowSpellHintEffect((uint)m_SpellCell.GetRealSpellId());
			}
		}
		else
		{
			//hide hint
			if (Hero.MyHero != null && Hero.MyHero.Controller != null)
				Hero.MyHero.Controller.HideSpellHintEffect();
		}
    }

    public void ShowDirForm()
    {
        ShowBtns(false);
        enabled = true;

        m_bDraged = false;


		if (m_CorrectBgInitPosition != null)
			initPos = m_CorrectBgInitPosition.transform.position;
		else
			initPos = transform.position;

        m_bg.transform.position = initPos;

        m_initDirLocalPos = m_dirGo.transform.localPosition;
		m_sprCancel.color = Color.white;

		//analyze whether it shoule be cast drag
		m_bShowDrag = false;
		if (m_SpellCell != null)
		{
			uint spellId = (uint)(m_SpellCell.GetRealSpellId());
			SpellPrototype proto;
			if (SpellPrototype.mTemplateList.TryGetValue(spellId, out proto))
			{
				if (proto.hintType != (uint)SpellCastHintType.NotHint)
				{
					m_bShowDrag = true;
					ShowBtns(true);
				}
			}
		}
    }

    public void HideDirForm()
    {
        enabled = false;
        ShowBtns(false);
        m_dirGo.transform.localPosition = Vector3.zero;
    }

	protected override void Start()
	{
		base.Start();
	}

	public override void Reset()
    {
        HideDirForm();

		if (m_bShowDrag)
		{
			// Only hint spells set manual control during a drag, so only they hand it back here.
			Hero.MyHero.Controller.InManulControll = false;
		}
    }

	void OnPress(bool press)
	{
		if (m_bShowDrag)
		{
			if (!press)
			{
				HideDirForm();
			}
		}
	}

    protected override void OnDragDropStart()
    {
		if (Hero.MyHero.IsFollowLeader)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(16058), true);
			return;
		}
        base.OnDragDropStart();
		m_bDraged = true;
    }

	private bool CheckIfOnCancelBtn()
	{
		if (m_goCancel != null && m_goCancel.activeInHierarchy && UICamera.hoveredObject != null &&
			UICamera.hoveredObject == m_goCancel)
		{
			return true;
		}

		return false;
	}

	private bool CheckIfOnCurBtn()
	{
		if (UICamera.currentTouch == null)
			return false;

		// A short drag counts as a tap: a total movement under 30 UI pixels, after scaling by the
		// root's pixel size adjustment, still casts.
		if ((UICamera.currentTouch.totalDelta * mRoot.pixelSizeAdjustment).magnitude < 30f)
			return true;

		return false;
	}

    protected override void OnDragDropMove(Vector3 delta)
    {
		if (!m_bShowDrag)
			return;

        // Offset from where the touch began, in UI units, corrected by the background's local
        // offset when one is set.
        Vector3 move = UICamera.currentTouch.totalDelta * mRoot.pixelSizeAdjustment;
		if (m_CorrectBgInitPosition != null)
			move -= m_CorrectBgInitPosition.transform.localPosition;
        Vector3 moveNormal = Vector3.Normalize(move);
        float magnitude = move.magnitude;
        float factor = 1.0f;
        // Beyond the radius the knob is clamped and the factor stays 1; inside it the factor is
        // distance over radius. For example, 50 units gives 0.5, and 150 units puts the knob 100
        // units out along the same direction.
        if (magnitude > radius)
        {
            m_dirGo.transform.localPosition = m_initDirLocalPos + moveNormal * radius;
        }
        else
        {
            m_dirGo.transform.localPosition = m_initDirLocalPos + move;
            factor = magnitude / radius;
        }

		//judge whether cancel
		bool bMaybeCancel = CheckIfOnCancelBtn();

        if (Hero.MyHero != null && Hero.MyHero.Controller != null)
        {
            // Only the camera's yaw is kept, so the direction lies on the ground plane: screen
            // right maps to camera right and screen up to camera forward.
            Quaternion rotation = Quaternion.Euler(0.0f, Camera.main.transform.eulerAngles.y, 0.0f);
            Vector3 cameraForward = rotation * Vector3.forward;
            Vector3 cameraRight = rotation * Vector3.right;
            
            Vector3 dir = moveNormal.x * cameraRight + moveNormal.y * cameraForward;
            
            Hero.MyHero.Controller.SetSpellHint(dir, factor);

			if (bMaybeCancel)
			{
				Hero.MyHero.Controller.SetSpellHintColorError();
			}
			else
			{
				Hero.MyHero.Controller.SetSpellHintColorRight(false);
			}

            Hero.MyHero.Controller.InManulControll = true;
            
        }

		//change color
		if (bMaybeCancel)
		{
			m_sprCancel.color = (Color)AppStart.Instance.Red;
            m_bg.color = (Color)AppStart.Instance.Red;
		}
		else
		{
			m_sprCancel.color = Color.white;
            m_bg.color = new Color(0f, 1f, 1f, 1f);
        }
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
		base.OnDragDropRelease(surface);
        
		if (!m_bShowDrag)
		{
			// Non-hint spells cast only if the finger ended near where it began.
			if (CheckIfOnCurBtn() && m_SpellCell != null)
			{
				m_SpellCell.OnRelease(true);
			}

			return;
		}

		// Releasing over the cancel button skips the cast; otherwise the hero turns to the hint
		// direction before OnRelease(false).
		if (!CheckIfOnCancelBtn() && m_SpellCell != null)
		{
			if (Hero.MyHero != null && Hero.MyHero.Controller != null)
			{
				Hero.MyHero.Controller.SetPlayerDirBySpellHint();
			}

            m_SpellCell.OnRelease(false);
		}

        //must reset to init for after cancel!
        m_dirGo.transform.localPosition = m_initDirLocalPos;
        HideDirForm();
        if (Hero.MyHero != null && Hero.MyHero.Controller != null)
            Hero.MyHero.Controller.InManulControll = false;
    }

    void OnClick()
    {
		// Clicks are refused with a prompt while the hero follows a leader or has no controller.
		if (Hero.MyHero.Controller == null || Hero.MyHero.IsFollowLeader)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(16058), true);
			return;
		}
        if (!m_bDraged && m_SpellCell != null)
        {
            m_SpellCell.OnRelease(true);
        }
    }
}
