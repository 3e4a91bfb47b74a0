/*
 * Drives one floating combat number and shows it as a short animation over a unit. BattleTipForm
 * hands out a tip and calls Initialize, which picks an AnimationInfo preset and stops any tweens
 * left from the tip's last use, then marks the tip dirty. OnReset styles the labels and the type
 * icon from the form's per-type ColorInfo and caches Camera.main, so it must run before Begin.
 * Begin places the tip over a world position and starts a tween chain: Begin, then WaitBack, then
 * BeginScaleBack, then TweenAlphaFinished, which returns the tip to the form's pool.
 */
using UnityEngine;

public class BattleTip : ZalleVik.DirtyNode
{
	public UISprite lblType;
	public UILabel lblNum;
	public UILabel lblNumDi;
	public UILabel lblNumDi1;

	public BattleTipType _type;
	public string _content;
	public UIWidget _center;
	float _scale;
	Vector3 _toPostion;
	Camera _camera;
	Camera cameraUI;

	public GameObject sfx;

	private BattleTipForm.AnimationInfo m_animationInfo;
	private TweenPosition tweenPosi = null;

	/// <summary>
	/// Stores the type and text for OnReset and caches the UI camera that Begin uses to turn
	/// viewport points back into UI space. Any scale, position or alpha tween still on the reused
	/// object is disabled so the new animation starts clean.
	/// </summary>
	public void Initialize(BattleTipType type, string content)
	{
		InitAnimationInfo(type);

		cameraUI = ZalleVik.FormManager.Instance.GetUiCamera();

		_type = type;
		_content = content;

		var tween = gameObject.GetComponent<TweenScale>();
		if(tween != null)
		{
			tween.enabled = false;
		}

		tweenPosi = gameObject.GetComponent<TweenPosition>();
		if(tweenPosi != null)
		{
			tweenPosi.enabled = false;
		}

		var tweenAlpha = gameObject.GetComponent<TweenAlpha>();
		if(tweenAlpha != null)
		{
			tweenAlpha.enabled = false;
		}
	}
	[ContextMenu("Apply")]
	void Apply()
	{
		OnReset();
	}
	/// <summary>
	/// Applies colors and base size to lbl, which is lblNum at every call here. When bKuoSan is set
	/// it also starts the two-layer spread effect on lblNumDi and lblNumDi1. When the icon is
	/// active it places the icon; when bSfx is set it centres the sfx object on the label group.
	/// </summary>
	void SetColor(UILabel lbl, BattleTipForm.ColorInfo col)
	{
		lbl.color = col.fontColor;
		lbl.gradientTop = col.fontTopColor;
		lbl.gradientBottom = col.fontBottomColor;

		// OnReset overwrites this size with a random one for most types. Dodge, HeroDodge, Exp and
		// ElfAttack keep numSize plus fontAdd.
		lbl.fontSize = col.numSize + BattleTipForm.instance.fontAdd;

		if (col.bKuoSan)
		{
			lblNumDi.color = col.fontColor;
			lblNumDi.gradientTop = col.fontTopColor;
			lblNumDi.gradientBottom = col.fontBottomColor;

			lblNumDi.fontSize = col.numSize;
			lblNumDi.alpha = BattleTipForm.instance.kuoSanAlpha;

			lblNumDi.text = _content;
			// The first spread copy starts at kuoSanSize and shrinks to scale one over kuoSanTime.
			// The second copy stays empty until WaitExe runs kuoSanTimeWait later.
			lblNumDi.transform.localScale = new Vector3(BattleTipForm.instance.kuoSanSize, BattleTipForm.instance.kuoSanSize, BattleTipForm.instance.kuoSanSize);

			lblNumDi1.color = col.fontColor;
			lblNumDi1.gradientTop = col.fontTopColor;
			lblNumDi1.gradientBottom = col.fontBottomColor;

			lblNumDi1.fontSize = col.numSize;
			lblNumDi1.alpha = BattleTipForm.instance.kuoSanAlpha;
			lblNumDi1.text = string.Empty;

			TweenScale.Begin(lblNumDi.gameObject, BattleTipForm.instance.kuoSanTime, Vector3.one);
			Invoke("WaitExe", BattleTipForm.instance.kuoSanTimeWait);
		}

		// Because ShowBattleTypeIcon runs only at the end of OnReset, activeInHierarchy here shows
		// the icon's state from before this reset.
		if (lblType.gameObject.activeInHierarchy)
		{
			_center.transform.localPosition = Vector3.zero;
			Matrix4x4 toLocal = _center.transform.worldToLocalMatrix;

			var b = lblNum.CalculateBounds();
			UIWidget[] widgetArray = lblNum.GetComponentsInChildren<UIWidget>();

			// GetComponentsInChildren returns lblNum's own widget first, so the loop starts at
			// index 1 and adds only the child widgets to the bounds.
			for (int i = 1; i < widgetArray.Length; i++)
			{
				Vector3 localPos = toLocal.MultiplyPoint3x4(widgetArray[i].transform.position);
				Vector3 size = new Vector3(widgetArray[i].width, widgetArray[i].height, 0);
				Bounds bounds = new Bounds(localPos, size);
				b.Encapsulate(bounds);
			}
			// Puts the icon left of the number group with a 60-unit gap. For a group 200 units
			// wide, x = -100 - 60 = -160.
			lblType.transform.localPosition = new Vector3(-b.size.x / 2 - 60, 0, 0);
		}

		// The sfx object is hidden on every reset and shown again only for types whose ColorInfo
		// has bSfx.
		sfx.SetActive(false);
        if (col.bSfx)
        {
			_center.transform.localPosition = Vector3.zero;
			Matrix4x4 toLocal = _center.transform.worldToLocalMatrix;
			var b = _center.CalculateBounds();
			UIWidget[] widgetArray = _center.GetComponentsInChildren<UIWidget>();

			for (int i = 1; i < widgetArray.Length; i++)
			{
				Vector3 localPos = toLocal.MultiplyPoint3x4(widgetArray[i].transform.position);
				Vector3 size = new Vector3(widgetArray[i].width, widgetArray[i].height, 0);
				Bounds bounds = new Bounds(localPos, size);
				b.Encapsulate(bounds);
			}
			// This is the horizontal centre of everything under _center. With min.x = -100 and
			// max.x = 60, x = -20.
			float x = (b.max.x + b.min.x)/2;
			sfx.transform.localPosition =new Vector3(x,0,0);
			sfx.SetActive(col.bSfx);
            
        }
	}

	/// <summary>
	/// Invoked by name from SetColor after kuoSanTimeWait. The second copy tweens for only the time
	/// that is left, so both copies reach scale one together. With the defaults 0.4 and 0.2 it
	/// tweens for 0.2 s and ends at 0.4 s.
	/// </summary>
	public void WaitExe()
	{
		lblNumDi1.transform.localScale = new Vector3(BattleTipForm.instance.kuoSanSize, BattleTipForm.instance.kuoSanSize, BattleTipForm.instance.kuoSanSize);
		lblNumDi1.text = _content;

		TweenScale.Begin(lblNumDi1.gameObject, BattleTipForm.instance.kuoSanTime - BattleTipForm.instance.kuoSanTimeWait, Vector3.one);
	}

	/// <summary>
	/// An empty sprite name keeps the icon active but scales it to zero, which is how types without
	/// an icon hide it.
	/// </summary>
	void ShowBattleTypeIcon(string spriteName)
	{
		if (!lblType.gameObject.activeSelf)
		{
			lblType.gameObject.SetActive(true);
		}

		lblType.spriteName = spriteName;
		lblType.MakePixelPerfect();

		lblType.gameObject.transform.localScale = string.IsNullOrEmpty(spriteName) ? Vector3.zero : Vector3.one;
	}

	/// <summary>
	/// Runs from the Apply context menu and as the dirty-node reset. Random.Range with int bounds
	/// excludes the maximum, so (54, 85) gives sizes 54 to 84 before fontAdd is added.
	/// </summary>
	protected override void OnReset()
	{
		base.OnReset();

		string typeSpriteName = string.Empty;
		_camera = Camera.main;

		lblNum.text = _content;
		lblNumDi.text = string.Empty;
		lblNumDi1.text = string.Empty;

		switch (_type)
		{
			case BattleTipType.CriticalStrike:
				typeSpriteName = "baoji";
				SetColor(lblNum, BattleTipForm.instance.m_CriticalStrike);
				lblNum.fontSize = Random.Range(54, 85)+BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.BeCriticalStrike:
				typeSpriteName = "baoji";
				SetColor(lblNum, BattleTipForm.instance.m_BeCriticalStrike);
				lblNum.fontSize = Random.Range(28, 36)+ BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.Attack:
				SetColor(lblNum, BattleTipForm.instance.m_Attack);
				lblNum.fontSize = Random.Range(36, 54)+BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.BeAttack:
				SetColor(lblNum, BattleTipForm.instance.m_BeAttack);
				lblNum.fontSize = Random.Range(28, 36)+ BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.Dodge:
				typeSpriteName = "sanbi";
				lblType.MakePixelPerfect();
				SetColor(lblNum, BattleTipForm.instance.m_Dodge);
				break;
			case BattleTipType.HeroDodge:
				typeSpriteName = "playersanbi";
				lblType.MakePixelPerfect();
				SetColor(lblNum, BattleTipForm.instance.m_HeroDodge);
				break;
			case BattleTipType.Recover:
				SetColor(lblNum, BattleTipForm.instance.m_Recover);
				lblNum.fontSize = Random.Range(40, 48)+BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.Exp:
				SetColor(lblNum, BattleTipForm.instance.m_Exp);
				break;
			case BattleTipType.RESULT_CRITICAL_KNOWING:
				typeSpriteName = "huixinyiji";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_CRITICAL_KNOWING);
				lblNum.fontSize = Random.Range(36, 54) +BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.RESULT_CRITICAL_THUNDER:
				typeSpriteName = "huixinyiji";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_CRITICAL_THUNDER);
				lblNum.fontSize = Random.Range(36, 54) + BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.RESULT_CRITICAL_FATAL:
				typeSpriteName = "huixinyiji";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_CRITICAL_FATAL);
				lblNum.fontSize = Random.Range(36, 54) + BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.RESULT_IGNORE_DEFENCE:
				typeSpriteName = "wusify";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_IGNORE_DEFENCE);
				lblNum.fontSize = Random.Range(36, 54) +BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.RESULT_IGNORE_DEFENCE_CRITICAL:
				typeSpriteName = "wusify";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_IGNORE_DEFENCE_CRITICAL);
				lblNum.fontSize = Random.Range(54, 85) +BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.RESULT_CRITICAL_KNOWING_CRITICAL:
				typeSpriteName = "huixinyiji";
				SetColor(lblNum, BattleTipForm.instance.m_RESULT_CRITICAL_KNOWING_CRITICAL);
				lblNum.fontSize = Random.Range(54, 85) +BattleTipForm.instance.fontAdd;
				break;
			case BattleTipType.ElfAttack:
				typeSpriteName = "elfattack";
				SetColor(lblNum, BattleTipForm.instance.m_ElfAttack);
				break;
		}
		ShowBattleTypeIcon(typeSpriteName);
	}

	/// <summary>
	/// Takes a free HeadTip from the "UnitTip" cache and clears its old tweens. It then moves the
	/// tip straight up by 'to' from vFrom and scales it from scale to twice scale. The last two
	/// Begin arguments are passed as 0.5 and 1.
	/// </summary>
	public void PopHeadTip(HeadTipType type, string des, Vector3 vFrom, float to, float scale)
	{
		HeadTip headTip = ZalleVik.FormManager.Instance.GetFreeInCache("UnitTip") as HeadTip;
		var tween = headTip.gameObject.GetComponent<TweenScale>();
		if (tween != null)
		{
			tween.enabled = false;
		}

		var headTweenPosi = headTip.gameObject.GetComponent<TweenPosition>();
		if(headTweenPosi != null)
		{
			headTweenPosi.enabled = false;
		}
		headTip.Open();
		headTip.Type = type;
		headTip.Description = des;
		headTip.gameObject.transform.position = vFrom;
		var toPosition = new Vector3(vFrom.x, vFrom.y + to, vFrom.z);
		headTip.Begin(vFrom, toPosition, scale, scale*2, 0.5f, 1f);
	}

	/// <summary>
	/// Critical variants of the top types use m_AnimTop[1]. Ordinary top types draw index 0, 1 or
	/// 2, so m_AnimTop needs at least three entries.
	/// </summary>
	private void InitAnimationInfo(BattleTipType type)
	{
		switch (type)
		{
			case BattleTipType.RESULT_IGNORE_DEFENCE_CRITICAL:
			case BattleTipType.RESULT_CRITICAL_KNOWING_CRITICAL:
				m_animationInfo = BattleTipForm.instance.m_AnimTop[1];
				break;
			case BattleTipType.CriticalStrike:
			case BattleTipType.Attack:
			case BattleTipType.RESULT_CRITICAL_KNOWING:
			case BattleTipType.RESULT_CRITICAL_THUNDER:
			case BattleTipType.RESULT_CRITICAL_FATAL:
			case BattleTipType.RESULT_IGNORE_DEFENCE:
			case BattleTipType.ElfAttack:
				int index = Random.Range(0, 3);
				m_animationInfo = BattleTipForm.instance.m_AnimTop[index];
				break;
			case BattleTipType.Recover:
			case BattleTipType.Exp:
			case BattleTipType.HeroDodge:
				m_animationInfo = BattleTipForm.instance.m_AnimRight;
				break;
			case BattleTipType.Dodge:
				m_animationInfo = BattleTipForm.instance.m_AnimLeft0;
				break;
			case BattleTipType.BeCriticalStrike:
			case BattleTipType.BeAttack:
				m_animationInfo = BattleTipForm.instance.m_AnimLeft1;
				break;
		}
	}

	/// <summary>
	/// Compared against 2 in GetOffPos to choose between the first and third top offsets.
	/// </summary>
	private uint m_aniChooseNum = 0;

	/// <summary>
	/// Types with no case, ElfAttack among them, and BeAttack fall through with a zero offset. The
	/// critical variants read m_PosTop[3], so that array needs at least four entries.
	/// </summary>
	private Vector3 GetOffPos(BattleTipType type)
	{
		Vector3 offPos = Vector3.zero;
		switch (type)
		{
			case BattleTipType.RESULT_IGNORE_DEFENCE_CRITICAL:
			case BattleTipType.RESULT_CRITICAL_KNOWING_CRITICAL:
					offPos = BattleTipForm.instance.m_PosTop[3];
				break;
			case BattleTipType.CriticalStrike:
			case BattleTipType.Attack:
			case BattleTipType.RESULT_CRITICAL_KNOWING:
			case BattleTipType.RESULT_CRITICAL_THUNDER:
			case BattleTipType.RESULT_CRITICAL_FATAL:
			case BattleTipType.RESULT_IGNORE_DEFENCE:
				if (m_aniChooseNum == 2)
				{
					offPos = BattleTipForm.instance.m_PosTop[2];
				}
				else
				{
					offPos = BattleTipForm.instance.m_PosTop[0];
				}
				break;
			case BattleTipType.Recover:
			case BattleTipType.Exp:
			case BattleTipType.HeroDodge:
				offPos = BattleTipForm.instance.m_PosRight;
				break;
			case BattleTipType.Dodge:
				offPos = BattleTipForm.instance.m_PosLeft[0];
				break;
			case BattleTipType.BeCriticalStrike:
				offPos = BattleTipForm.instance.m_PosLeft[1];
				break;
			case BattleTipType.BeAttack:
				break;
		}
		return offPos;
	}

	/// <summary>
	/// If OnReset has not yet cached a main camera, the tip is hidden and nothing animates.
	/// </summary>
	public void Begin(Vector3 from, float scale, float tweenScale, BattleTipType type)
	{
		if (_camera == null)
		{
			gameObject.SetActive(false);
			return;
		}
		float beginTime = m_animationInfo.beginTime;
		tweenScale *= m_animationInfo.beginCriticalScale;
		// Converts the world point to main-camera viewport coordinates and then to a UI-camera
		// world point, so the tip sits over the unit on screen.
		Vector3 pos = _camera.WorldToViewportPoint(from);
		Vector3 realPos = cameraUI.ViewportToWorldPoint(pos);
		realPos += GetOffPos(type);
        
		transform.position = realPos;
		// The target lies Lenth units along dir from the start. With the defaults, dir up and
		// Lenth 100, it is 100 units straight up in local space.
		_toPostion = transform.localPosition + m_animationInfo.Lenth * m_animationInfo.dir.normalized;
		// Saved for BeginScaleBack. The entry animation itself starts from scale, not from _scale.
		_scale = scale + m_animationInfo.InitScale;
		transform.localScale = new Vector3(scale, scale, scale);
		_center.alpha = 1;

		// tweenScale was multiplied by beginCriticalScale above, so with the default 1.2 a
		// tweenScale of 1 grows to 1.2 over beginTime.
		ts = TweenScale.Begin(gameObject, beginTime, new Vector3(tweenScale, tweenScale, tweenScale));
		tp = TweenPosition.Begin(gameObject, beginTime, _toPostion,m_animationInfo.haveGravity, BattleTipForm.instance.m_g);
		ts.method = m_animationInfo.method;
		// Clearing first stops a pooled tip from also firing callbacks added during its earlier
		// uses.
		ts.onFinished.Clear();
		ts.AddOnFinished(WaitBack);
	}
	private TweenPosition tp;
	private TweenScale ts;
	private TweenAlpha ta;

	private Vector3 m_speed;
	private Vector3 m_Gravity;
	private bool _bBegin;
	private float m_dTime;
	private float m_moveTime;

	/// <summary>
	/// While _bBegin is set, it moves the tip by m_speed each frame, stepped by
	/// Time.fixedDeltaTime.
	/// </summary>
	protected override void Update()
	{
		if (_bBegin)
		{
			m_Gravity.y = BattleTipForm.instance.m_g * (m_dTime += Time.fixedDeltaTime);
			transform.Translate(m_speed * Time.fixedDeltaTime);
		}
	}

	/// <summary>
	/// Fading only to 0.99 leaves the tip almost fully visible. The tween serves as a WaitTime hold
	/// before BeginScaleBack.
	/// </summary>
	public void WaitBack()
	{
		_bBegin = false;
		ta = TweenAlpha.Begin(gameObject, m_animationInfo.WaitTime, 0.99f);
		ta.onFinished.Clear();
		ta.AddOnFinished(BeginScaleBack);
	}

	/// <summary>
	/// Fades _center to zero while shrinking to _scale times endScale. With _scale 1 and the
	/// default 0.7 it ends at 0.7.
	/// </summary>
	public void BeginScaleBack()
	{
		float t = m_animationInfo.endTime;
		Vector3 scaleTo = new Vector3(this._scale, this._scale, this._scale) * m_animationInfo.endScale;

		TweenAlpha tAlpha = TweenAlpha.Begin(_center.gameObject, t, 0f);
		TweenScale.Begin(gameObject, t, scaleTo);

		tAlpha.onFinished.Clear();
		tAlpha.AddOnFinished(TweenAlphaFinished);
	}

	/// <summary>
	/// Returns the tip to the form's pool and drops the chain callbacks so the next use starts
	/// without them.
	/// </summary>
	public void TweenAlphaFinished()
	{
		BattleTipForm.instance.RemoveBattleTip(this);
		if (null != ta)
		{
			ta.onFinished.Clear();
		}
		if (null != ts)
		{
			ts.onFinished.Clear();
		}
	}
}
