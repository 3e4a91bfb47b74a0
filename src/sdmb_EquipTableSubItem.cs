/*
 * Draws one formula entry under a category. On reset it looks up the wing the formula produces,
 * shows that wing's icon, name and quality frame, and clears the toggle. OnChangeValue swaps the
 * active and inactive objects and tints the label whenever the toggle changes.
 */
using ZalleVik;
using UnityEngine;

public class sdmb_EquipTableSubItem : UIItemSlot
{
	public sdmb_FormulaCategoryData m_Item = null;

	public UILabel m_lblName;
	public UISprite icon;
	public UISprite quality;
	public UIToggle m_toggle;
	public GameObject activeObj;
	public GameObject inActiveObj;

	protected override void OnReset()
	{
		base.OnReset();

		m_Item = GetItemData<sdmb_FormulaCategoryData>();
		if(m_Item != null)
        {
			Wing_base wbase = null;
			// Without a Wing_base for productwingid1 nothing is drawn, and the toggle keeps its
			// previous value.
			if(Wing_base.mTemplateList.TryGetValue(m_Item.wing_formula.productwingid1, out wbase))
			{
				DataManager.GetIconPath(wbase.iconid, icon, true);
				m_toggle.value = false;

				m_lblName.text = DataManager.GetStringLangById(wbase.wingnameid);
				ItemPrototype ipt = null;
                if (ItemPrototype.mTemplateList.TryGetValue(wbase.wingid, out ipt))
                {
					Item.GetItemQualityIconSprite(ipt.quality, quality);
				}
            }
        }
	}

	public bool IsChecked()
	{
		return m_toggle.value;
	}

	public void OnChangeValue()
	{
		// When checked, inActiveObj shows and the label turns gold; when unchecked, both are
		// reversed.
		if(m_toggle.value == true)
        {
			activeObj.SetActive(false);
			inActiveObj.SetActive(true);
			m_lblName.color = new Color(1f, 0.84313726f, 0.22352941f);
		}
		else
        {
			activeObj.SetActive(true);
			inActiveObj.SetActive(false);
			m_lblName.color = Color.white;
		}
	}
}
