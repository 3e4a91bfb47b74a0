/*
 * Fills a boss treasure slot with the entry's icon, name, lock and dead markers, red dot and a
 * description chosen from the hero's level against the entry's level range. OnReset sets all of
 * this from the BossTreasure item data. When the hero is in range and the boss refresh time is
 * still ahead of server time, OnReset stores that time. Update then counts it down into lblDesc
 * and calls Dirty(false) once server time passes it.
 */
using ZalleVik;
using UnityEngine;

public class sngx_BossCommonItemSlot : UIItemSlot
{
	public UISprite sprIcon;

	public UILabel lblName;

	public UILabel lblDesc;

	public GameObject gbDead;

	public GameObject gbLock;

	public UISprite iconRed;

	private BossTreasure mItemData;

	private uint nUpdateTimeStamp;

	private float _updateTime;

	private BossTreasure.MainType nMainType;

	protected override void Update()
	{
		base.Update();
		// A zero timestamp means no countdown is running.
		if (this.nUpdateTimeStamp > 0)
		{
			this._updateTime += Time.deltaTime;
			// Subtracting 0.5 instead of zeroing keeps leftover time, e.g. 0.6 becomes 0.1, so
			// ticks stay near half a second apart.
			if (this._updateTime > 0.5f)
			{
				this._updateTime -= 0.5f;
				uint serverTime = Hero.MyHero.GameServerTime;
				// This check keeps the uint subtraction below from wrapping; at equality the
				// remaining time shown is 0.
				if (this.nUpdateTimeStamp >= serverTime)
				{
					this.lblDesc.text = "[FF2D2D]" + DataManager.GetRemainTimeByTimeStamp(this.nUpdateTimeStamp - serverTime, 1, "D2");
				}
				else
				{
					this.Dirty(false);
				}
			}
		}
	}

	protected override void OnReset()
	{
		base.OnReset();
		// Shown by default; every branch below hides it except an in-range boss whose refresh time
		// is still ahead.
		this.gbDead.SetActive(true);
		this.mItemData = base.GetItemData<BossTreasure>();
		// mOpenView minus BOSS_LEADER gives the main type, e.g. BOSS_LEADER maps to 0.
		this.nMainType = (BossTreasure.MainType)((uint)sngx_BossTreasureTableForm.mInstance.mOpenView - (uint)FUNC_FORM_ARG.BOSS_LEADER);
		if (this.mItemData != null && this.mItemData.mCreature != null)
		{
			CreaturePrototype mCreature = this.mItemData.mCreature;
			DataManager.GetIconPath(this.mItemData.iconID, this.sprIcon);
			this.lblName.text = DataManager.GetStringLangById(mCreature.NameId);
			this.nUpdateTimeStamp = 0u;
			// Below requireLevelMin the slot is locked and dimmed; above requireLevelMax a fixed
			// string is shown; otherwise the refresh countdown is checked.
			if (Hero.MyHero.Level < this.mItemData.requireLevelMin)
			{
				this.gbLock.SetActive(true);
				this.sprIcon.color = new Color(0.5f, 0.5f, 0.5f, 0.784f);
				this.gbDead.SetActive(false);
				this.lblDesc.text = DataManager.GetLevelRealmStringByLevel(mCreature.Level);
			}
			else if (Hero.MyHero.Level > this.mItemData.requireLevelMax)
			{
				this.gbLock.SetActive(false);
				this.sprIcon.color = new Color(255f, 255f, 255f, 255f);
				this.gbDead.SetActive(false);
				this.lblDesc.text = DataManager.GetStringLangById(117030u);
			}
			else
			{
				this.gbLock.SetActive(false);
				this.sprIcon.color = new Color(255f, 255f, 255f, 255f);
				// Type 3 bosses look up the refresh time by the hero's instance SID, all others by
				// 1.
				this.nUpdateTimeStamp = Hero.MyHero.GetBossRefreshTime(this.mItemData.creatureID, (this.mItemData.bossType == 3) ? Hero.MyHero.InstanceID.SID : 1);
				// Clearing the timestamp stops the Update countdown.
				if (this.nUpdateTimeStamp < Hero.MyHero.GameServerTime)
				{
					this.nUpdateTimeStamp = 0u;
					this.gbDead.SetActive(false);
					this.lblDesc.text = DataManager.GetLevelRealmStringByLevel(mCreature.Level);
				}
				else
				{
					// Starting at 0.5 lets the first frame with positive deltaTime pass the check,
					// so the label fills at once.
					this._updateTime = 0.5f;
				}
			}
			this.iconRed.gameObject.SetActive(sngx_BossCommonView.HaveRed(this.mItemData, this.nMainType));
		}
	}
}
