/*
 * Fills the mount section of a character detail panel from the character detail info cached in
 * ServerDataCache. OnReset rebuilds it in four steps: name, 3D model and fighting value; a summed
 * and sorted attribute list; the illusion mount list; and the skill list. Each grid list starts
 * from its InitDataProvider and is assigned back to DataProvider. A reposition of any grid makes
 * the enclosing table lay itself out again, so the stacked sections follow each other's size.
 */
using System.Collections.Generic;
using System.Linq;
using ZalleVik;
using UnityEngine;

public class sg_CharDetailMountView : TableForm
{
	public UILabel lblMountName;

	public UINormal3DModel mUIModel;

	public UILabel lblFighting;

	public UITable mTable;

	public ZalleVik.UIItemGrid gridAttrList;

	public ZalleVik.UIItemGrid gridMountList;

	public GameObject gbMountEmpty;

	public ZalleVik.UIItemGrid gridSkillList;

	public GameObject gbSkillEmpty;

	public UIScrollView mScrollView;

	public UISprite m_bg;

	/// <summary>
	/// A grid's row count can change on every reset, so each grid reposition marks the table for a
	/// fresh layout.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		gridAttrList.onReposition = delegate
		{
			mTable.repositionNow = true;
		};
		gridMountList.onReposition = delegate
		{
			mTable.repositionNow = true;
		};
		gridSkillList.onReposition = delegate
		{
			mTable.repositionNow = true;
		};
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		mScrollView.ResetPosition();
	}

	protected override void OnClose()
	{
		base.OnClose();
		// The model is reset to id 0 on close, and RefreshBase loads it again on the next reset.
		mUIModel.ResetModel(0u, 0f);
	}

	protected override void OnReset()
	{
		base.OnReset();
		RefreshBase();
		RefreshAttribute();
		RefreshMount();
		RefreshSkill();
	}

	/// <summary>
	/// If the level-up entry or its unlock mount template is missing, the name and model keep their
	/// earlier content, but the fighting value is still updated.
	/// </summary>
	private void RefreshBase()
	{
		CharacterMountInfo mount = ServerDataCache.Instance._charDetailInfo._charMountInfo;
		MountLevelUp entry = MountLevelUp.GetEntry(mount.m_nMountLevelUpId);
		if (entry != null)
		{
			ItemMount mountItem;
			if (
				ItemMount.mTemplateList.TryGetValue(entry.nUnlockMount, out mountItem)
			)
			{
				lblMountName.text = StringBuilderManager.Format(
					"{0}  {1}",
					DataManager.GetStringLangById(mountItem.nameid),
					DataManager.GetLocationStringOrder(entry.nOrder)
				);
				mUIModel.ResetModel(mountItem.moudleid);
				mUIModel.SetModelScaleAndRotation(
					Vector3.one,
					Quaternion.Euler(0f, 55f, 0f)
				);
			}
		}
		lblFighting.text = mount.m_nMountnualFighting.ToString();
	}

	/// <summary>
	/// Adds up attribute values by id from the level-up entry, every ayakashi level entry and every
	/// illusion level entry, so an id found in several tables shows one total.
	/// </summary>
	private void RefreshAttribute()
	{
		CharacterMountInfo mount = ServerDataCache.Instance._charDetailInfo._charMountInfo;
		Dictionary<uint, uint> activeDic = new Dictionary<uint, uint>();
		MountLevelUp entry = MountLevelUp.GetEntry(mount.m_nMountLevelUpId);
		if (entry != null)
		{
			foreach (AttrPair destAttr in entry.arrActivedAttr)
			{
				if (!activeDic.ContainsKey(destAttr.id))
				{
					activeDic[destAttr.id] = destAttr.value;
					continue;
				}
				activeDic[destAttr.id] += destAttr.value;
			}
		}
		foreach (KeyValuePair<uint, uint> ayakashi in mount.m_dicAyakashiLevel)
		{
			MountAyakashiLevelUp ayakashiEntry = MountAyakashiLevelUp.GetEntry(ayakashi.Value);
			if (ayakashiEntry != null)
			{
				foreach (AttrPair ayakashiAttr in ayakashiEntry.arrActivedAttr)
				{
					if (!activeDic.ContainsKey(ayakashiAttr.id))
					{
						activeDic[ayakashiAttr.id] = ayakashiAttr.value;
						continue;
					}
					activeDic[ayakashiAttr.id] += ayakashiAttr.value;
				}
			}
		}
		foreach (KeyValuePair<uint, uint> illusion in mount.m_dicIllusionLevel)
		{
			MountIllusionLevelUp illusionEntry = MountIllusionLevelUp.GetEntry(illusion.Value);
			if (illusionEntry != null)
			{
				foreach (AttrPair illusionAttr in illusionEntry.arrActivedAttr)
				{
					if (!activeDic.ContainsKey(illusionAttr.id))
					{
						activeDic[illusionAttr.id] = illusionAttr.value;
						continue;
					}
					activeDic[illusionAttr.id] += illusionAttr.value;
				}
			}
		}
		// The sort by attribute id keeps the row order stable whatever order the dictionaries
		// enumerate in.
		IOrderedEnumerable<KeyValuePair<uint, uint>> activeList = (
			from attr in activeDic
			orderby attr.Key
			select attr
		);
		List<UIItemData> data = gridAttrList.InitDataProvider;
		foreach (KeyValuePair<uint, uint> attr in activeList)
		{
			// Attributes whose total is zero get no row.
			if (attr.Value > 0)
			{
				data.Add(new sngx_AttrPairItemData(DataManager.GetLocationStringIdWithPlayerAttr(attr.Key), attr.Value, true));
			}
		}
		gridAttrList.DataProvider = data;
		
		// Two attributes per row, rounded up: 5 entries give 5/2 = 2 by integer division, plus 1,
		// so 3 rows; 4 entries give 2; none gives 0.
		float rows = ((data.Count % 2 != 0) ? (Mathf.Ceil((float)(data.Count / 2)) + 1f) : ((float)(data.Count / 2)));
		if (m_bg)
		{
			// Each row adds 45 units of background height, so 3 rows give 135 at a fixed width of
			// 521.
			m_bg.SetDimensions(521, 45 * (int)rows);
		}
	}

	private void RefreshMount()
	{
		CharacterMountInfo mount = ServerDataCache.Instance._charDetailInfo._charMountInfo;
		List<UIItemData> data = gridMountList.InitDataProvider;
		// Only illusions whose value leaves a nonzero remainder modulo MountIllusionIdMod are
		// listed, and that remainder is shown as the level.
		foreach (KeyValuePair<uint, uint> illusion in mount.m_dicIllusionLevel)
		{
			if (illusion.Value % MountDef.MountIllusionIdMod > 0)
			{
				sg_CharDetailMountItemData itemData = new sg_CharDetailMountItemData();
				itemData.nMountId = illusion.Key;
				itemData.nLevel = illusion.Value % MountDef.MountIllusionIdMod;
				data.Add(itemData);
			}
		}
		gridMountList.DataProvider = data;
		gbMountEmpty.SetActive(data.Count == 0);
	}

	private void RefreshSkill()
	{
		CharacterMountInfo mount = ServerDataCache.Instance._charDetailInfo._charMountInfo;
		List<UIItemData> data = gridSkillList.InitDataProvider;
		foreach (KeyValuePair<uint, uint> skill in mount.m_dicSkillLevel)
		{
			// The remainder only filters rows here; unlike RefreshMount, the item keeps the full
			// value.
			if (skill.Value % MountDef.MountSkillIdMod > 0)
			{
				sg_CharDetailMountSkillItemData itemData = new sg_CharDetailMountSkillItemData();
				itemData.nSkillId = skill.Value;
				data.Add(itemData);
			}
		}
		gridSkillList.DataProvider = data;
		gbSkillEmpty.SetActive(data.Count == 0);
	}
}
