/*
 * Keeps the per-type styles and animation presets that every BattleTip reads through the static
 * instance, and pools the tips themselves. GetBattleTip takes the most recently returned tip, or
 * clones the hidden template when the pool is empty, then resets its scale, initializes it and
 * marks it dirty. RemoveBattleTip hides a finished tip by scaling it to zero and pushes it back.
 * m_BattleTips counts tips that are handed out and not yet returned. Pooled tips are destroyed
 * along with the form.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZalleVik;
/// <summary>
/// One character of a number together with the hit type, as read by BattleTipItemSlot.
/// </summary>
public class BattleNumData : UIItemData
{
	public BattleTipType type;
	public char data;
}

public class BattleTipForm : Form
{
	/// <summary>
	/// Colors and sizes for one tip type. bKuoSan turns on the spread copies and bSfx turns on the
	/// effect object.
	/// </summary>
	[Serializable]
	public class ColorInfo
	{
		public bool bSfx;
		public bool bKuoSan;
		public int typeSize;
		public int numSize;
		public Color fontColor;
		public Color fontTopColor;
		public Color fontBottomColor;
		public Color fontOutLineColor;
        
		public ColorInfo()
		{
			bSfx = false;
			bKuoSan = false;
			typeSize = 36;
			numSize = 72;
			fontColor = Color.white;
			fontTopColor = Color.white;
			fontBottomColor = Color.white;
			fontOutLineColor = Color.white;
		}
	}

	[Serializable]
	public class AnimationInfo
	{
		public bool haveGravity;
		public UITweener.Method method;
		public Vector3 dir;
		public float beginScale;
		public float beginCriticalScale;
		public float beginTime;
		public float Lenth;
		public int InitScale = 0;
		public int beginHight = 0;

		public float WaitTime;

		public float endTime;
		public int endOffsetWight = 0;
		public int endOffsetHeight = 70;
		public float endScale;

        public AnimationInfo()
        {
            haveGravity = true;
            dir = Vector3.up;
            beginScale = 1f;
			beginCriticalScale =1.2f;
            beginTime = 0.03f;
            Lenth = 100f;
            InitScale = 0;
			beginHight = 0;
            WaitTime = 0.4f;
            endTime = 0.25f;
            endOffsetWight = 0;
            endOffsetHeight = 70;
            endScale = 0.7f;
            method = UITweener.Method.Linear;
        }
	}

	public BattleTip mTemplate;

	public ColorInfo m_CriticalStrike;
	public ColorInfo m_BeCriticalStrike;
	public ColorInfo m_Attack;
	public ColorInfo m_BeAttack;
	public ColorInfo m_Dodge;
	public ColorInfo m_Recover;
	public ColorInfo m_Exp;
	public ColorInfo m_RESULT_CRITICAL_KNOWING;
	public ColorInfo m_RESULT_CRITICAL_THUNDER;
	public ColorInfo m_RESULT_CRITICAL_FATAL;
	public ColorInfo m_RESULT_IGNORE_DEFENCE;
	public ColorInfo m_HeroDodge;
	public ColorInfo m_RESULT_IGNORE_DEFENCE_CRITICAL;
	public ColorInfo m_RESULT_CRITICAL_KNOWING_CRITICAL;
	public ColorInfo m_ElfAttack;

	/// <summary>
	/// BattleTip reads m_PosTop[0], [2] and [3], and m_PosLeft[0] and [1].
	/// </summary>
	public Vector3[] m_PosTop;
	public Vector3[] m_PosLeft;
	public Vector3 m_PosRight;
	public AnimationInfo[] m_AnimTop;
	public AnimationInfo m_AnimLeft0;
	public AnimationInfo m_AnimLeft1;
	public AnimationInfo m_AnimRight;

	[HideInInspector]
	public int m_BattleTips = 0;
	public static BattleTipForm instance;
	public int fontAdd  =10;
	public float m_g = 9.8f;
	public float kuoSanSize = 2f;
	public float kuoSanTime = 0.4f;
	public float kuoSanTimeWait = 0.2f;
	public float kuoSanAlpha =0.5f;
	List<BattleTip> mList = new List<BattleTip>();
	protected override void Awake()
	{
		base.Awake();
		// The tips reach their settings through this static, so it must be set before any tip is
		// reset.
		instance = this;
		mTemplate.gameObject.SetActive(false);
	}
	public BattleTip GetBattleTip(BattleTipType type, string content)
	{
		m_BattleTips++;
		BattleTip tip = null;
		if (mList.Count > 0)
		{
			tip = mList[mList.Count - 1];
			mList.RemoveAt(mList.Count - 1);
		}
		else
		{
			// Clones the template under this form. The clone starts inactive because the template
			// is deactivated in Awake and OnOpen, so it is activated below.
			tip = NGUITools.AddChild(gameObject, mTemplate.gameObject, false).GetComponent<BattleTip>();
		}
		if (!tip.gameObject.activeSelf)
		{
			tip.gameObject.SetActive(true);
		}
		tip.gameObject.transform.localScale = Vector3.one;
		tip.Initialize(type, content);
		tip.Dirty(true);
		return tip;
	}

	public void RemoveBattleTip(BattleTip battleTip)
	{
		m_BattleTips--;
		battleTip.gameObject.transform.localScale = Vector3.zero;
		mList.Add(battleTip);
	}

	protected override void OnOpen()
	{
		mTemplate.gameObject.SetActive(false);
		base.OnOpen();
	}

	public override FormType GetFormType()
	{
		return FormType.FORM_TYPE_SDMB_BATTLE_TIP_FORM;
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		foreach (BattleTip tip in mList)
		{
			DestroyImmediate(tip.gameObject);
		}
		mList.Clear();
	}
}
