using UnityEngine;

/// <summary>
/// A head icon cell of UnitIcon2DManager: the unit's name in the colour of its kind, a player's
/// title and gang, and his camp in a running siege war. It follows its unit's attributes while bound.
/// </summary>
public class UnitIcon2D : MonoBehaviour
{
    public UILabel m_NameLabel;
    public UILabel m_TitleLabel;
    public UISprite m_CampSprite;

    public LocatableController MyLocatableController;
    /// <summary>Seconds the unit's hp stays shown.</summary>
    public float m_HpBarTimer;

    public void RemoveAllEvents()
    {
        if (MyLocatableController != null && MyLocatableController._locatable != null)
        {
            MyLocatableController._locatable.onAttrDataChanged -= AttrChange;
        }
    }

    /// <summary>Binds the icon to its unit again and shows it afresh.</summary>
    public void Reset()
    {
        RemoveAllEvents();
        if (MyLocatableController == null)
        {
            return;
        }
        MyLocatableController._locatable.AddAttrEventHandlerOfObj(this, AttrChange);
        m_NameLabel.text = MyLocatableController._locatable.Name;
        SetPlayerColor();
        ShowTitleAndGangName();
        ShowSeizesWarCamp();
    }

    private void AttrChange(uint attrId)
    {
        if (attrId == 18)
        {
            SetPlayerColor();
        }
    }

    /// <summary>A hidden element stays active, scaled to zero.</summary>
    public void SetElementActive(GameObject go, bool active)
    {
        if (active && !go.activeSelf)
        {
            go.SetActive(true);
        }
        go.transform.localScale = active ? Vector3.one : Vector3.zero;
    }

    /// <summary>Names take the colour of their kind; a player's is green in the hero's gang, else blue.</summary>
    public void SetPlayerColor()
    {
        UnitIcon2DManager manager = UnitIcon2DManager.Instance;
        Player player = MyLocatableController._locatable as Player;
        switch ((ObjectDef.OBJECT_TYPE)MyLocatableController.MyGuid.TID)
        {
            case ObjectDef.OBJECT_TYPE.TYPE_NPC:
                m_NameLabel.color = manager.NpcColor;
                break;
            case ObjectDef.OBJECT_TYPE.TYPE_CREATURE:
                m_NameLabel.color = manager.CreatureColor;
                break;
            case ObjectDef.OBJECT_TYPE.TYPE_PLAYER:
                bool sameGang = player != null && player.m_gangId != SIDUID.zero && player.m_gangId == Hero.MyHero.m_gangId;
                m_NameLabel.color = sameGang ? manager.PlayerColorGreen : manager.PlayerColorBlue;
                break;
            default:
                m_NameLabel.color = manager.OtherColor;
                break;
        }
    }

    /// <summary>A player's title over his gang's name; empty for other units.</summary>
    public void ShowTitleAndGangName()
    {
        Player player = MyLocatableController._locatable as Player;
        if (player == null)
        {
            m_TitleLabel.text = string.Empty;
            return;
        }
        string title = player.m_titleId != 0 ? DataManager.GetTitleById(player.m_titleId) : string.Empty;
        m_TitleLabel.text = (title + "\n" + player.m_gangName).Trim();
    }

    /// <summary>In a started siege war (map type 8) a player shows his camp: defender when his gang holds the city.</summary>
    public void ShowSeizesWarCamp()
    {
        Player player = MyLocatableController._locatable as Player;
        bool show = player != null && Hero.MyHero.MyMapInfo != null && Hero.MyHero.MyMapInfo.maptype == 8
            && Hero.MyHero.m_ActiveSeizesWar != null && Hero.MyHero.m_ActiveSeizesWar._battleStartTime != 0;
        m_CampSprite.gameObject.SetActive(show);
        if (show)
        {
            m_CampSprite.spriteName = player.m_isCountryGang ? "camp_defend" : "camp_attack";
        }
    }
}
