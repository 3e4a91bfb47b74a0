/*
 * A slot that shows one ActivityAngel entry. OnReset casts the entry's mapId to FBType to pick a
 * display name, and shows a lock object when the hero's level is below that map's min_level.
 * OnSelected shows the check icon only when the slot is unlocked, and UnSelected hides it again.
 * The name label is recoloured between selColor and norColor unless isMarryCopy is set. A click
 * forwards selection to a parent UIItemGrid or, failing that, to a parent UIItemSlotTable.
 */
using UnityEngine;
using ZalleVik;

public class AngelFBSlot : ZalleVik.UIItemSlot
{
	public UILabel m_name;
	public GameObject m_lockObj;
	public GameObject m_CheckIcon;
    //真正副本名字的游戏物体
    public UILabel selectName;
    /// <summary>
    /// When true, the name label keeps its colour on both select and unselect.
    /// </summary>
    public bool isMarryCopy;
    //盟约副本副本名字 颜色
    private Color selColor = new Color(0.21f, 0.23f, 0.27f);
    private Color norColor = new Color(0.85f, 1, 1);
    /// <summary>
    /// Values are map ids: OnReset casts ActivityAngel.mapId to this enum and uses the same id as
    /// the MapInfo template key.
    /// </summary>
    private enum FBType
    {
        //以下儿女fb类型
        Marry_CHU_JI = 890,
        Marry_ZHONG_JI = 891,
        Marry_GAO_JI = 892,
        Marry_TE_JI = 893,
        Marry_DA_SHI = 894,
        CHU_JI = 896,
        ZHONG_JI = 897,
        GAO_JI = 898,
        TE_JI = 899,
        DA_SHI = 900,
        ELF_CHU_JI = 901,
        ELF_ZHONG_JI = 902,
        ELF_GAO_JI = 903,
        ELF_TE_JI = 904,
        ELF_DA_SHI = 905,
        
    }

	/// <summary>
	/// Each tier maps to one language string, so the plain, Marry_ and ELF_ entries of a tier share
	/// a name; e.g. ELF_GAO_JI (903) and GAO_JI (898) both give string 100148. An id outside the
	/// enum returns null, and that null becomes the label text.
	/// </summary>
	private string GetFBNameBytype(FBType fbtype)
    {
        switch (fbtype)
        {
            case FBType.CHU_JI:
                {
                    return DataManager.GetStringLangById(100146);
                }
            case FBType.ZHONG_JI:
                {
                    return DataManager.GetStringLangById(100147);
                }
            case FBType.GAO_JI:
                {
                    return DataManager.GetStringLangById(100148);
                }
			case FBType.TE_JI:
			{
				return DataManager.GetStringLangById(100149);
			}
			case FBType.DA_SHI:
			{
				return DataManager.GetStringLangById(100150);
			}
			
            case FBType.Marry_CHU_JI:
            case FBType.ELF_CHU_JI:
            {
                return DataManager.GetStringLangById(100146);
            }
            case FBType.Marry_ZHONG_JI:
            case FBType.ELF_ZHONG_JI:
            {
                return DataManager.GetStringLangById(100147);
            }
            case FBType.Marry_GAO_JI:
            case FBType.ELF_GAO_JI:
            {
                return DataManager.GetStringLangById(100148);
            }
            case FBType.Marry_TE_JI:
            case FBType.ELF_TE_JI:
            {
                return DataManager.GetStringLangById(100149);
            }
            case FBType.Marry_DA_SHI:
            case FBType.ELF_DA_SHI:
            {
                return DataManager.GetStringLangById(100150);
            }
            default:
                return null;
        }
    }

	protected override void Awake()
    {
        // Prepares the highlight sprite: it drops its TweenScale when no scale style is wanted,
        // then hides the sprite, by deactivating it when instantTween is set or by zero alpha
        // otherwise.
        if (mSelectSprite != null)
        {
            if (SelectSpriteScaleStyle == ScaleSelectSpriteStyle.None)
            {
                if (mSelectSprite.gameObject.GetComponent<TweenScale> () != null)
                {
                    Destroy (mSelectSprite.gameObject.GetComponent<TweenScale> ());
                }
            }

            if (instantTween)
            {
                NGUITools.SetActive(mSelectSprite.gameObject, false);
            }
            else
            {
                mSelectSprite.alpha = 0;
            }
        }
    }
    protected override void UnSelected()
    {
        base.UnSelected();
        if (m_CheckIcon != null)
        {
            m_CheckIcon.SetActive(false);
        }
        if (m_name!=null && !isMarryCopy)
        {
            m_name.color = norColor;
        }
        
    }
    protected override void OnSelected()
    {
        base.OnSelected();
        SetCheckIconActive();
        
    }

    private void SetCheckIconActive()
    {
        // Nothing changes unless all three references are set, and a visible lock object keeps the
        // check icon hidden even while the slot is selected.
        if (m_CheckIcon != null && m_lockObj != null && m_name!=null)
        {
            if (m_lockObj.activeSelf)
            {
                m_CheckIcon.SetActive(false);
            }
            else
            {
                m_CheckIcon.SetActive(true);
                if (!isMarryCopy)
                {
                    m_name.color = selColor;
                }
                
            }
        }
    }

	public override void OnClickItem()
    {
        if (angelData != null)
        {
        }
        // The grid is checked first; the table is only tried when the parent has no UIItemGrid.
        UIItemGrid grid = gameObject.transform.parent.GetComponent<UIItemGrid>();
        if (grid != null)
        {
            grid.SelectItemSlot(this);
            return;
        }
        UIItemSlotTable table = gameObject.transform.parent.GetComponent<UIItemSlotTable>();
        if (table != null)
        {
            table.SelectItemSlot(this);
        }
    }
    ActivityAngel angelData;
    protected override void OnReset()
    {
        base.OnReset();
        angelData = GetItemData<ActivityAngel>();
        if (angelData!=null)
        {
            // The lock is cleared first and only set again below if the level check fails, so a
            // reused slot doesn't keep an old lock.
            if (m_lockObj!=null)
            {
                m_lockObj.SetActive(false);
            }

			if(m_name!=null)
            {
				m_name.text = GetFBNameBytype((FBType)angelData.mapId);

                if (selectName!=null)
                {
                    selectName.text = m_name.text;
                }

				MapInfo info;
				// Maps with no template entry stay unlocked, and the check only runs when m_name
				// is set.
				if(MapInfo.mTemplateList.TryGetValue(angelData.mapId, out info))
				{
					// E.g. hero level 40 against min_level 45 shows the lock; level 45 leaves it
					// hidden.
					if (Hero.MyHero.Level < info.min_level && m_lockObj != null)
					{
						m_lockObj.SetActive (true);
					}
				}
				
            }
          
        }
        
    }
}
