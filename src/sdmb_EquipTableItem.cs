/*
 * Draws a foldable category row. On reset it shows the category name, plus a red dot when the
 * category is in sdmb_CompoundView.RedDotDatas. A click unfolds the child grid, refits the
 * background, repositions the table and selects the first child.
 */
using ZalleVik;
using System;
using System.Linq;
using UnityEngine;

public class sdmb_EquipTableItem : UITableItemGrid
{
	public UILabel m_lblName;
	public GameObject obj1;
	public GameObject obj2;
	public GameObject objRedDot;

	protected override void OnReset()
	{
		base.OnReset();

		m_lblName.text = Wing_formula.GetCategoryName((uint)m_Category);
		objRedDot.SetActive(sdmb_CompoundView.RedDotDatas.Contains((uint)m_Category));
	}

	public override void OnClickItem()
	{
		if (_OnSelectTableItem != null)
		{
            _OnSelectTableItem(this);
        }
        m_IsFoldActive = true;
        m_Grid.gameObject.SetActive(true);

        if (m_bg != null)
        {
            // The background grows to the height of all children plus the base m_bg_height, so the
            // table is repositioned afterwards.
            m_bg.height = (int)(GetHeightOfAllChildren() + m_bg_height);
        }
		if (m_table != null)
		{
            m_table.Reposition();
        }

        if (m_ActiveObjs != null)
        {
            m_ActiveObjs.SetActive(m_IsFoldActive);
        }
        if (m_InActiveObjs != null)
        {
            m_InActiveObjs.SetActive(!m_IsFoldActive);
        }

		var slots = m_Grid.getComponentsInChildren(true);
		// The first child slot is clicked and its toggle set, so opening a category also picks its
		// first entry.
		slots[0].OnClickItem();
		slots[0].GetComponent<UIToggle>().value = true;
    }
}
