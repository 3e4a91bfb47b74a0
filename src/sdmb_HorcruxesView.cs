/*
 * Drives a table form that lists every template in HorcruxesBase.mTemplateList, shows the selected
 * entry's model, skills, level and exp progress and attribute pairs, and sends upgrade requests
 * that spend consume items. OnOpen clears the selection state and asks the server for info. The
 * GET_INFO and UPGRADE events rebuild the list through RefreshHorcruxesData, and selecting a row
 * calls OnSelectHorcruxes, which fills the detail panels and consume grid through
 * RefreshHorcruxesInfo. Effects play only when a row is reselected with the same base id as the
 * previous selection and the last upgrade reply (oldItemInfo, lastUpGradeInfo). Update then moves
 * the exp slider toward nProgressTargetPct, pausing through bWaiting while ProgressFullAnim runs.
 */
using ZalleVik;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sdmb_HorcruxesView : TableForm
{
	/// <summary>
	/// Returns false while ClickCheckIsLocked reports the function locked, or when no template
	/// passes CheckRedDotById, which includes an empty template list. Otherwise it returns true at
	/// the first entry that passes.
	/// </summary>
	public static bool CheckRedDot()
	{
		bool result;
		if (Hero.MyHero.ClickCheckIsLocked((uint)FUNC_FORM_ARG.CHARACTER_SHOW_HORCRUXES, false))
		{
			result = false;
		}
		else
		{
			foreach (KeyValuePair<uint, HorcruxesBase> keyValuePair in HorcruxesBase.mTemplateList)
			{
				if (sdmb_HorcruxesView.CheckRedDotById(keyValuePair.Key))
				{
					return true;
				}
			}
			result = false;
		}
		return result;
	}

	/// <summary>
	/// The id must exist in mAllTemplateList, the entry must be below nMaxlevel, and the hero must
	/// hold at least one of any consume item. Example: at level 5 of max 10, holding 0, 0 and 3 of
	/// the three items returns true at the third.
	/// </summary>
	private static bool CheckRedDotById(uint dataId)
	{
		HorcruxesBase horcruxesBase;
		bool result;
		if (HorcruxesBase.mAllTemplateList.TryGetValue(dataId, out horcruxesBase))
		{
			sdmb_HorcruxesItemData itemData;
			// An id with no server level info skips the max check, so an entry that was never
			// upgraded can still show the dot.
			if (Hero.MyHero.GameServerSession.m_ModuleHandler.m_dicHorcruxesLevelInfo.TryGetValue(dataId, out itemData) && itemData.nLevel >= horcruxesBase.nMaxlevel)
			{
				result = false;
				return result;
			}
			for (int i = 0; i < (int)HorcruxesDef.HorcruxesMaxLevelUpItemCount; i++)
			{
				if (Hero.MyHero.GetItemStorage().GetItemCount(horcruxesBase.nConsumeItemIds[i], false) >= 1U)
				{
					result = true;
					return result;
				}
			}
		}
		result = false;
		return result;
	}

	/// <summary>
	/// Both grids start on index 0 and send selection changes to the handlers below.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		this.gridHorcruxesList.AutoSelect = true;
		this.gridHorcruxesList.SelectIndex = 0;
		this.gridHorcruxesList._OnSelect = new UIItemGrid.OnSelect(this.OnSelectHorcruxes);
		this.gridConsumeList.AutoSelect = true;
		this.gridConsumeList.SelectIndex = 0;
		this.gridConsumeList._OnSelect = new UIItemGrid.OnSelect(this.OnSelectConsume);
	}

	/// <summary>
	/// Example: the real level goes from 3 to 5 with a target of 0.4. The slider fills to 1, pauses
	/// for ProgressFullAnim and resets to 0. It does this once per level, then climbs at most 0.05
	/// per frame and stops within 0.0001 of 0.4.
	/// </summary>
	protected override void Update()
	{
		base.Update();
		if (this._curSelectHorc != null)
		{
			if (!this.bWaiting)
			{
				// Values within 1E-07 of 1 count as full, so one level step is taken only at the
				// top of the bar.
				if (1f - this.sldExp.value < 1E-07 && this.nProgressCurLevel < this._curSelectHorc.nLevel)
				{
					this.bWaiting = true;
					this.nProgressCurLevel += 1U;
					base.StartCoroutine(this.ProgressFullAnim());
				}
				else if (this.nProgressCurLevel < this._curSelectHorc.nLevel)
				{
					this.sldExp.value += 0.05f;
				}
				else if ((double)this.nProgressTargetPct - (double)this.sldExp.value > 0.0001)
				{
					this.sldExp.value += Math.Min(this.nProgressTargetPct - this.sldExp.value, 0.05f);
				}
				else
				{
					// Setting bWaiting here also stops the animation until RefreshHorcruxesInfo
					// clears it for a new target.
					this.bWaiting = true;
				}
				// The thumb is hidden while the bar is at zero.
				this.sldExp.thumb.gameObject.SetActive(this.sldExp.value > 1E-07);
			}
		}
	}

	protected override void OnOpen()
	{
		// Clearing oldItemInfo and lastUpGradeInfo stops CheckSfx from matching, so the first
		// refresh after opening plays no effects.
		this.bWaiting = false;
		this._curSelectHorc = null;
		this.gridHorcruxesList.SelectIndex = 0;
		this.oldItemInfo = null;
		this.lastUpGradeInfo = null;
		// The list is rebuilt when the matching GET_INFO event arrives, not here.
		Hero.MyHero.GameServerSession.m_ModuleHandler.SendHorcruxesGetInfo(0U);
		base.OnOpen();
	}

	protected override void OnClose()
	{
		base.OnClose();
		this.mUIModel.ResetModel(0U, 0f, 0U);
	}

	protected override void OnReset()
	{
		base.OnReset();
		this.RefreshHorcruxesData();
	}

	/// <summary>
	/// Entries come from server level info when present. Otherwise a level-0 placeholder is built.
	/// A level-0 entry is left out unless CheckFuncShow allows its base id. bRed is written onto
	/// the shown entry, which may be the object held in the server dictionary.
	/// </summary>
	private void RefreshHorcruxesData()
	{
		List<UIItemData> list = new List<UIItemData>();
		Dictionary<uint, sdmb_HorcruxesItemData> dictionary = Hero.MyHero.GameServerSession.m_ModuleHandler.m_dicHorcruxesLevelInfo;
		foreach (uint baseId in HorcruxesBase.mTemplateList.Keys)
		{
			sdmb_HorcruxesItemData itemData = null;
			if (dictionary.ContainsKey(baseId))
			{
				itemData = dictionary[baseId];
			}
			else
			{
				itemData = new sdmb_HorcruxesItemData();
				itemData.nBaseId = baseId;
				itemData.nLevel = 0U;
				itemData.nExp = 0U;
			}
			bool hidden = itemData.nLevel == 0U && !Hero.MyHero.CheckFuncShow((uint)FUNC_FORM_ARG.CHARACTER_SHOW_HORCRUXES, itemData.nBaseId);
			if (!hidden)
			{
				itemData.bRed = sdmb_HorcruxesView.CheckRedDotById(itemData.nBaseId);
				list.Add(itemData);
			}
		}
		this.gridHorcruxesList.DataProvider = list;
		// With more than five rows, the grid scrolls to a position two rows before the selected
		// index.
		if (list.Count > 5)
		{
			this.gridHorcruxesList.AutoScrollWithContraint(this.gridHorcruxesList.SelectIndex - 2, 0);
		}
	}

	/// <summary>
	/// All three records must exist and share one base id. Example: old level 0 and new level 1
	/// gives HORC_UNLOCK, ATTRIBUTE_SFX and PROGRESS_SFX true, but LEVEL_UP false, since LEVEL_UP
	/// needs a nonzero old level.
	/// </summary>
	private bool CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE type)
	{
		bool result;
		if (this.lastUpGradeInfo != null && this.oldItemInfo != null && this._curSelectHorc != null && this._curSelectHorc.nBaseId == this.oldItemInfo.nBaseId && this._curSelectHorc.nBaseId == this.lastUpGradeInfo.nBaseId)
		{
			switch (type)
			{
			case sdmb_HorcruxesView.E_SFX_TYPE.HORC_UNLOCK:
				result = (this.oldItemInfo.nLevel == 0U && this._curSelectHorc.nLevel != 0U);
				break;
			case sdmb_HorcruxesView.E_SFX_TYPE.LEVEL_UP:
				result = (this.oldItemInfo.nLevel != 0U && this._curSelectHorc.nLevel > this.oldItemInfo.nLevel);
				break;
			case sdmb_HorcruxesView.E_SFX_TYPE.ATTRIBUTE_SFX:
				result = (this._curSelectHorc.nLevel > this.oldItemInfo.nLevel);
				break;
			case sdmb_HorcruxesView.E_SFX_TYPE.PROGRESS_SFX:
				result = (this._curSelectHorc.nLevel > this.oldItemInfo.nLevel || this._curSelectHorc.nExp > this.oldItemInfo.nExp);
				break;
			default:
				result = false;
				break;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// The model is hidden while the unlock effect starts, then shown again after 0.3 seconds with
	/// the template's model id.
	/// </summary>
	private IEnumerator HorcUnlockAnim(HorcruxesBase hb)
	{
		this.mUIModel.gameObject.SetActive(false);
		this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.HORC_UNLOCK);
		yield return new WaitForSeconds(0.3f);
		this.mUIModel.gameObject.SetActive(true);
		this.mUIModel.ResetModel(hb.nModelId, 0f, 0U);
		yield break;
	}

	/// <summary>
	/// gbSfxList[1] is the SKILL_UNLOCK_1 object, since ShowSfx indexes by enum value. It starts at
	/// (0, 220) and tweens over 0.5 seconds to the slot of the skill that unlocked. Without that
	/// object, only the grid data is set.
	/// </summary>
	private IEnumerator SkillUnlockAnim(List<UIItemData> skilLList, uint unlockIdx)
	{
		if (this.gbSfxList[1] != null)
		{
			this.gbSfxList[1].transform.localPosition = new Vector3(0f, 220f, 0f);
			List<UIItemSlot> slots = this.gridSkillList.getComponentsInChildren(false);
			TweenPosition.Begin(this.gbSfxList[1], 0.5f, slots[(int)unlockIdx].transform.localPosition, false, 9.8f);
			this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.SKILL_UNLOCK_1);
			yield return new WaitForSeconds(0.5f);
			this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.SKILL_UNLOCK_2);
			yield return new WaitForSeconds(0.2f);
		}
		this.gridSkillList.DataProvider = skilLList;
		yield break;
	}

	/// <summary>
	/// After 0.5 seconds the bar resets to 0 for the next level, or stays full once the animated
	/// level reaches nMaxLevel. Clearing bWaiting lets Update continue.
	/// </summary>
	private IEnumerator ProgressFullAnim()
	{
		this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.PROGRESS_FULL);
		yield return new WaitForSeconds(0.5f);
		this.bWaiting = false;
		this.sldExp.value = ((this.nProgressCurLevel >= this.nMaxLevel) ? 1f : 0f);
		yield break;
	}

	/// <summary>
	/// True for bResetConsume means a different entry, or none, was chosen. The detail views snap
	/// to their values, the consume selection returns to the first slot, coroutines stop and every
	/// effect object is hidden. False means the same entry was reselected after a rebuild, so
	/// CheckSfx may allow effects.
	/// </summary>
	private void RefreshHorcruxesInfo(bool bResetConsume)
	{
		if (this._curSelectHorc != null)
		{
			HorcruxesBase horcruxesBase;
			if (HorcruxesBase.mTemplateList.TryGetValue(this._curSelectHorc.nBaseId, out horcruxesBase))
			{
				this.nMaxLevel = horcruxesBase.nMaxlevel;
				DataManager.GetIconPath(horcruxesBase.nIconId, this.sprIcon, true);
				bool playUnlock = !bResetConsume && this.CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE.HORC_UNLOCK);
				if (playUnlock)
				{
					base.StartCoroutine(this.HorcUnlockAnim(horcruxesBase));
				}
				else
				{
					this.mUIModel.gameObject.SetActive(true);
					this.mUIModel.ResetModel(horcruxesBase.nModelId, 0f, 0U);
				}
				// uint.MaxValue means no skill unlocks exactly at the current level. If several
				// do, the last listed one is used.
				uint unlockIdx = uint.MaxValue;
				List<UIItemData> list = new List<UIItemData>();
				for (int i = 0; i < (int)HorcruxesDef.HorcruxesMaxSpellCount; i++)
				{
					bool hasSkill = horcruxesBase.nSkillIds[i] > 0U;
					if (hasSkill)
					{
						sdmb_HorcruxesSkillItemData skillData = new sdmb_HorcruxesSkillItemData();
						skillData.nSkillId = horcruxesBase.nSkillIds[i];
						skillData.nUnlockLevel = horcruxesBase.nUnlockSkillLevels[i];
						skillData.bIsLock = (skillData.nUnlockLevel > this._curSelectHorc.nLevel);
						skillData.bIsMarryRing = false;
						list.Add(skillData);
					}
					bool unlockedAtLevel = hasSkill && horcruxesBase.nUnlockSkillLevels[i] == this._curSelectHorc.nLevel;
					if (unlockedAtLevel)
					{
						unlockIdx = (uint)(list.Count - 1);
					}
				}
				this.gbSkillPanel.SetActive(list.Count > 0);
				// The model sits at y 72 when the skill panel shows and at 22 when it is hidden.
				this.mUIModel.transform.localPosition = new Vector3(0f, (list.Count > 0) ? 72 : 22, 0f);
				this.gridSkillList.DataProvider = list;
				bool playSkillUnlock = !bResetConsume && unlockIdx != uint.MaxValue && unlockIdx < list.Count && this.CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE.LEVEL_UP);
				if (playSkillUnlock)
				{
					base.StartCoroutine(this.SkillUnlockAnim(list, unlockIdx));
				}
				else
				{
					this.gridSkillList.DataProvider = list;
				}
				// Without a level row for this id and level, the labels, slider and attribute grid
				// keep their previous content.
				HorcruxesLevelUp curLevelUp = HorcruxesLevelUp.GetByBaseIdAndLevel(this._curSelectHorc.nBaseId, this._curSelectHorc.nLevel);
				if (curLevelUp != null)
				{
					bool bIsMax = false;
					HorcruxesLevelUp nextLevelUp = curLevelUp.GetNextProto();
					// With no next row the entry is at max level. The next values equal the
					// current ones, the bar is full and the max-level group replaces the
					// next-level group.
					if (nextLevelUp == null)
					{
						nextLevelUp = curLevelUp;
						bIsMax = true;
						this.gbShowNextLevel.SetActive(false);
						this.gbShowMaxLevel.SetActive(true);
						this.lblIsMaxLevel.text = StringBuilderManager.Format(DataManager.GetStringLangById(110013U), new object[]
						{
							curLevelUp.nLevel
						});
						this.lblExp.text = DataManager.GetStringLangById(110014U);
					}
					else
					{
						this.gbShowNextLevel.SetActive(true);
						this.gbShowMaxLevel.SetActive(false);
						this.lblLevel.text = StringBuilderManager.Format(DataManager.GetStringLangById(110001U), new object[]
						{
							curLevelUp.nLevel
						});
						this.lblNextLevel.text = StringBuilderManager.Format(DataManager.GetStringLangById(110001U), new object[]
						{
							nextLevelUp.nLevel
						});
						this.lblExp.text = StringBuilderManager.Format("{0}/{1}", new object[]
						{
							this._curSelectHorc.nExp,
							curLevelUp.nNeedExp
						});
					}
					// Example: nExp 30 of nNeedExp 120 gives 0.25.
					float progress = bIsMax ? 1f : ((float)this._curSelectHorc.nExp / (float)curLevelUp.nNeedExp);
					bool playProgress = !bResetConsume && this.CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE.PROGRESS_SFX);
					if (playProgress)
					{
						this.nProgressTargetPct = progress;
						this.bWaiting = false;
					}
					else
					{
						// Snapping also syncs nProgressCurLevel and the target, so Update finds no
						// pending level steps.
						this.sldExp.value = progress;
						this.nProgressCurLevel = this._curSelectHorc.nLevel;
						this.nProgressTargetPct = this.sldExp.value;
						this.sldExp.thumb.gameObject.SetActive(this.sldExp.value > 1E-07);
					}
					bool playLevelUp = !bResetConsume && this.CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE.LEVEL_UP);
					if (playLevelUp)
					{
						this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.LEVEL_UP);
					}
					List<UIItemData> attrList = this.gridAttrLevelUp.InitDataProvider;
					// The combat row, labelled by string id 600103, comes first. Attributes follow
					// only where the current or next value is nonzero, paired by the same index in
					// both rows.
					sngx_AttrPairItemData combatItem = new sngx_AttrPairItemData(600103U, curLevelUp.nCombatValue, true);
					combatItem.nNextValue = nextLevelUp.nCombatValue;
					combatItem.bIsMax = bIsMax;
					attrList.Add(combatItem);
					for (int j = 0; j < (int)HorcruxesDef.HorcruxesMaxAttrCount; j++)
					{
						bool hasAttr = curLevelUp.arrAttribute[j].value > 0U || nextLevelUp.arrAttribute[j].value > 0U;
						if (hasAttr)
						{
							sngx_AttrPairItemData attrItem = new sngx_AttrPairItemData(curLevelUp.arrAttribute[j]);
							attrItem.nNextValue = nextLevelUp.arrAttribute[j].value;
							attrItem.bIsMax = bIsMax;
							attrList.Add(attrItem);
						}
					}
					this.gridAttrLevelUp.DataProvider = attrList;
					bool playAttr = !bResetConsume && this.CheckSfx(sdmb_HorcruxesView.E_SFX_TYPE.ATTRIBUTE_SFX);
					if (playAttr)
					{
						this.ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE.ATTRIBUTE_SFX);
					}
				}
				if (bResetConsume)
				{
					this.gridConsumeList.SelectIndex = 0;
				}
				this.RefreshConsumeData();
			}
		}
		// This reset runs even when nothing is selected.
		if (bResetConsume)
		{
			base.StopAllCoroutines();
			this.bWaiting = false;
			for (int k = 0; k < this.gbSfxList.Length; k++)
			{
				if (this.gbSfxList[k] != null)
				{
					this.gbSfxList[k].gameObject.SetActive(false);
				}
			}
		}
		// Clearing the reply means each upgrade reply can trigger effects only once.
		this.lastUpGradeInfo = null;
	}

	/// <summary>
	/// Builds one row per consume slot. The slot index is used as both nQuality and the upgrade
	/// request's slot argument. nHaveCount comes from item storage. The per-slot exp values are
	/// cached for OnClickLevelUpOnekey.
	/// </summary>
	private void RefreshConsumeData()
	{
		HorcruxesBase mHorc = null;
		if (this._curSelectHorc != null && HorcruxesBase.mTemplateList.TryGetValue(this._curSelectHorc.nBaseId, out mHorc))
		{
			List<UIItemData> list = this.gridConsumeList.InitDataProvider;
			for (int i = 0; i < (int)HorcruxesDef.HorcruxesMaxLevelUpItemCount; i++)
			{
				sdmb_HorcruxesConsumeItemData consumeData = new sdmb_HorcruxesConsumeItemData();
				consumeData.nItemId = mHorc.nConsumeItemIds[i];
				consumeData.nQuality = i;
				consumeData.nNeedCount = 1U;
				consumeData.nHaveCount = Hero.MyHero.GetItemStorage().GetItemCount(consumeData.nItemId, false);
				list.Add(consumeData);
			}
			this.gridConsumeList.DataProvider = list;
			this.ConsumeItemExps = mHorc.nConsumeItemExps;
		}
	}

	/// <summary>
	/// Attribute effects play on each row slot. The others toggle the indexed object off and on, so
	/// the effect restarts even while already active.
	/// </summary>
	private void ShowSfx(sdmb_HorcruxesView.E_SFX_TYPE type)
	{
		if (type == sdmb_HorcruxesView.E_SFX_TYPE.ATTRIBUTE_SFX)
		{
			List<UIItemSlot> list = this.gridAttrLevelUp.getComponentsInChildren(false);
			for (int i = 0; i < list.Count; i++)
			{
				sngx_AttrPairItemSlot attrSlot = list[i] as sngx_AttrPairItemSlot;
				if (attrSlot != null)
				{
					attrSlot.ShowSfx();
				}
			}
		}
		else
		{
			if (this.gbSfxList[(int)type] != null)
			{
				this.gbSfxList[(int)type].SetActive(false);
				this.gbSfxList[(int)type].SetActive(true);
			}
		}
	}

	private bool CheckHorcruxes()
	{
		bool result;
		if (this._curSelectHorc == null)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(110006U, true);
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// A selected item with zero held opens its jump source instead of upgrading.
	/// </summary>
	private bool CheckConsume()
	{
		bool result;
		if (this._curSelectConsume == null)
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(110007U, true);
			result = false;
		}
		else
		{
			if (this._curSelectConsume.nHaveCount <= 0U)
			{
				sdmb_JumpSourceTools.GotoJumpSource(sdmb_JumpSourceTools.SOURCE_ITEM, this._curSelectConsume.nItemId, true, false, false);
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public void OnSelectHorcruxes(UIItemSlot slot)
	{
		bool bResetConsume = true;
		if (slot == null)
		{
			this._curSelectHorc = null;
		}
		else
		{
			// The previous selection is kept for CheckSfx before the new item data replaces it.
			this.oldItemInfo = this._curSelectHorc;
			this._curSelectHorc = slot.GetItemData<sdmb_HorcruxesItemData>();
			// The same base id means the server refreshed the row after an upgrade, so consume and
			// effect state are kept.
			bool sameHorc = this.oldItemInfo != null && this._curSelectHorc != null && this.oldItemInfo.nBaseId == this._curSelectHorc.nBaseId;
			if (sameHorc)
			{
				bResetConsume = false;
			}
		}
		this.RefreshHorcruxesInfo(bResetConsume);
	}

	public void OnSelectConsume(UIItemSlot slot)
	{
		if (slot == null)
		{
			this._curSelectConsume = null;
		}
		else
		{
			this._curSelectConsume = slot.GetItemData<sdmb_HorcruxesConsumeItemData>();
		}
	}

	protected override void OnMPEventHandler(MPEventArgs args)
	{
		// Events are ignored while the form's object is inactive.
		bool inactive = base.gameObject == null || !base.gameObject.activeSelf;
		if (!inactive)
		{
			base.OnMPEventHandler(args);
			MPETypes type = args.Type;
			if (type != MPETypes.MODULE_MPE_HORCRUXES_GET_INFO)
			{
				if (type != MPETypes.MODULE_MPE_HORCRUXES_UPGRADE)
				{
					switch (type)
					{
					case MPETypes.ITEM_ADD:
					case MPETypes.ITEM_REMOVE:
					case MPETypes.ITEM_UPDATE:
						// Item changes refresh only the held counts.
						this.RefreshConsumeData();
						break;
					}
				}
				else
				{
					// The reply is stored before the rebuild so the reselection it causes can
					// compare against it.
					this.lastUpGradeInfo = (args.Params[0] as sdmb_HorcruxesItemData);
					this.RefreshHorcruxesData();
				}
			}
			else
			{
				this.RefreshHorcruxesData();
			}
		}
	}

	public void OnClickLevelUp()
	{
		if (this.CheckHorcruxes())
		{
			if (this.CheckConsume())
			{
				if (this.gridConsumeList.SelectIndex >= 0)
				{
					// Sends one item, the row's nNeedCount, from the selected slot.
					Hero.MyHero.GameServerSession.m_ModuleHandler.SendHorcruxesUpgrade(this._curSelectHorc.nBaseId, (uint)this.gridConsumeList.SelectIndex, this._curSelectConsume.nNeedCount);
				}
			}
		}
	}

	/// <summary>
	/// The confirm handler for the shortfall box sends every held item of the selected slot.
	/// </summary>
	private void LevelUpOneKey(MessageBox messgaeBox)
	{
		if (this.CheckHorcruxes())
		{
			if (this.CheckConsume())
			{
				Hero.MyHero.GameServerSession.m_ModuleHandler.SendHorcruxesUpgrade(this._curSelectHorc.nBaseId, (uint)this.gridConsumeList.SelectIndex, this._curSelectConsume.nHaveCount);
			}
		}
	}

	public void OnClickLevelUpOnekey()
	{
		if (this.CheckHorcruxes())
		{
			if (this.CheckConsume())
			{
				HorcruxesLevelUp curLevelUp = HorcruxesLevelUp.GetByBaseIdAndLevel(this._curSelectHorc.nBaseId, this._curSelectHorc.nLevel);
				// Example: nNeedExp 120, nExp 30 and item exp 40 give ceil(90 / 40) = 3 items.
				int needCount = Mathf.CeilToInt((float)(curLevelUp.nNeedExp - this._curSelectHorc.nExp) / (float)this.ConsumeItemExps[this._curSelectConsume.nQuality]);
				// A zero or negative result still sends at least one item.
				needCount = ((needCount > 0) ? needCount : 1);
				bool notEnough = this._curSelectConsume.nHaveCount < needCount;
				if (notEnough)
				{
					// When fewer items are held than needed, the player confirms before
					// LevelUpOneKey sends all of them.
					MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(110008U), DataManager.GetCommandName(CommandName.eOK), new Response(this.LevelUpOneKey), DataManager.GetCommandName(CommandName.eCancel), null, null, null, true);
				}
				else
				{
					Hero.MyHero.GameServerSession.m_ModuleHandler.SendHorcruxesUpgrade(this._curSelectHorc.nBaseId, (uint)this.gridConsumeList.SelectIndex, (uint)needCount);
				}
			}
		}
	}

	public override FormType GetFormType()
	{
		return FormType.FORM_TYPE_HORCRUXES;
	}

	public UIItemGrid gridHorcruxesList;

	public GameObject gbSkillPanel;

	public UIItemGrid gridSkillList;

	public UIItemGrid gridConsumeList;

	public UINormal3DModel mUIModel;

	public UISprite sprIcon;

	public UISlider sldExp;

	public UILabel lblExp;

	public GameObject gbShowNextLevel;

	public UILabel lblLevel;

	public UILabel lblNextLevel;

	public GameObject gbShowMaxLevel;

	public UILabel lblIsMaxLevel;

	public UIItemGrid gridAttrLevelUp;

	/// <summary>
	/// Indexed by E_SFX_TYPE value.
	/// </summary>
	public GameObject[] gbSfxList;

	/// <summary>
	/// Indexed by consume slot, which equals nQuality.
	/// </summary>
	private uint[] ConsumeItemExps;

	private sdmb_HorcruxesItemData _curSelectHorc;

	private sdmb_HorcruxesConsumeItemData _curSelectConsume;

	private sdmb_HorcruxesItemData oldItemInfo;

	private sdmb_HorcruxesItemData lastUpGradeInfo;

	/// <summary>
	/// This is the level the bar currently shows. It starts at uint.MaxValue and is synced when the
	/// bar snaps.
	/// </summary>
	private uint nProgressCurLevel = uint.MaxValue;

	/// <summary>
	/// This is the fill that Update animates toward.
	/// </summary>
	private float nProgressTargetPct;

	private uint nMaxLevel;

	/// <summary>
	/// When true, Update leaves the slider alone: either a full-bar pause is running or the target
	/// has been reached.
	/// </summary>
	private bool bWaiting;

	/// <summary>
	/// The values double as gbSfxList indexes in ShowSfx, except ATTRIBUTE_SFX, which plays on the
	/// attribute slots.
	/// </summary>
	private enum E_SFX_TYPE
	{
		HORC_UNLOCK,
		SKILL_UNLOCK_1,
		SKILL_UNLOCK_2,
		LEVEL_UP,
		PROGRESS_FULL,
		ATTRIBUTE_SFX,
		PROGRESS_SFX
	}
}
