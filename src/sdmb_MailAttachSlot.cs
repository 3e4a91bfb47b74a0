/*
 * Shows one mail attachment as an icon with a count, a quality frame and an optional value marker,
 * and opens details on click. An attachment is read one of three ways: as money through its
 * currency type, as attachType 1 with attachId used as a prototype id, or as attachType 0 with
 * attachSlot used. When no prototype is found, the icon id stays 0 and the quality stays 1. On
 * click, money and type 1 open the item introduction form by item id. Any other attachment
 * requests item info using attachId as a packed SID/UID.
 */
using ZalleVik;
using UnityEngine;

public class sdmb_MailAttachSlot : UIItemSlot
{
    public UILabel _Overlap;
    public UISprite _sprite;
    public UISprite _qualityIcon;
    public UISprite _value;
    public UIItemGrid _starGrid;
    public UILabel lblPhase;
    ItemPrototype ip;
    sdmb_MailView.MailAttachment m_Item;

    protected override void OnReset()
    {
        base.OnReset();
        m_Item = GetItemData<sdmb_MailView.MailAttachment>();
        if (m_Item != null)
        {
            uint iconId = 0;
            uint quality = 1;
            int overLap = 0; //叠加数量
            // Hidden first, so a reused slot does not keep the previous attachment's value marker.
            _value.gameObject.SetActive(false);

            if (m_Item.isMoney) //货币类型
            {
                // The money amount becomes the shown count.
                uint moneyItemId = DataManager.GetCurrencyTypeItemId((CurrencyType)m_Item.money_type);
                ip = ItemPrototype.GetEntry(moneyItemId);
                overLap = m_Item.money;
                if (ip != null)
                {
                    iconId = ip.iconId;
                    quality = ip.quality;
                }
            }
            else if (m_Item.attachType == 1) //货币类型
            {
                ip = ItemPrototype.GetEntry((uint)m_Item.attachId);
                overLap = m_Item.attachCount;
                if (ip == null)
                {
                    // When attachId has no prototype and is below 30, it is cast to a CurrencyType
                    // and mapped to that currency's item.
                    if (m_Item.attachId < 30)
                    {
                        CurrencyType curType = (CurrencyType)(int)m_Item.attachId;
                        uint moneyId = DataManager.GetCurrencyTypeItemId(curType);
                        ip = ItemPrototype.GetEntry(moneyId);
                    }
                }
                if (ip != null)
                {
                    iconId = ip.iconId;
                    quality = ip.quality;
                    // Prototypes of type 11 get a quality effect instead of the value marker.
                    // Others show the marker when baseValue is non-zero.
                    if (ip.type != 11)
                        _value.gameObject.SetActive(ip.baseValue != 0);
                    else
                        DataManager.AddQualitySfxToItem(ip.itemId, gameObject, _qualityIcon);
                }
            }
            else if (m_Item.attachType == 0) //物品类型
            {
                ip = ItemPrototype.GetEntry(m_Item.attachSlot);
                overLap = m_Item.attachCount;
                if (ip != null)
                {
                    iconId = ip.iconId;
                    quality = ip.quality;
                }
                _value.gameObject.SetActive(m_Item.isValuable);
            }
            if (_starGrid != null)
            {
                // Without a prototype, the stars and phase text are built for item id 0.
                DataManager.AddItemQualityStar(ip != null ? ip.itemId : 0, _starGrid);
            }
            if (lblPhase != null)
            {
                lblPhase.text = DataManager.GetItemPhaseStr(ip != null ? ip.itemId : 0);
            }

            _Overlap.text = overLap.ToString();
            _qualityIcon.spriteName = ItemDef.GetSpriteNameByQuality(quality);
            DataManager.GetIconPath(iconId, _sprite);
            _sprite.MakePixelPerfect();
        }
    }

    public override void OnClickItem()
    {
        base.OnClickItem();

        if (m_Item != null)
        {
            if (m_Item.isMoney)
            {
                uint moneyItemId = DataManager.GetCurrencyTypeItemId((CurrencyType)m_Item.money_type);
                UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm",
                                            new FormParamter(moneyItemId,
                                                             sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID,
                                                             sdmb_ItemIntroduceForm.ButtonType.NoSource));
            }
            else if (m_Item.attachType == 1)
            {
                //货币类型
                UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm",
                                                        new FormParamter((uint)m_Item.attachId,
                                                                         sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID,
                                                                         sdmb_ItemIntroduceForm.ButtonType.NoSource));
            }
            else
            {
                // attachId is loaded as the packed value and split into its SID and UID to form an
                // item GUID.
                SIDUID sid = SIDUID.SIDUID_NULL;
                sid.sidUID = m_Item.attachId;
                Hero.MyHero.GameServerSession.m_ItemHandler.SendGetItemInfo(ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_ITEM, sid.SID, sid.UID));
            }
        }
    }
}
