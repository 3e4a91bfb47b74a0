using UnityEngine;

/// <summary>
/// The head label of a player: his title over his name over his gang (the city holder's gang with
/// its mark). The name is cyan for the hero, green in the hero's gang and blue otherwise.
/// </summary>
public class PlayerIconBuilder : OtherUnitIconBuilder
{
    private UILabel m_TitleText;
    private UILabel m_GangText;

    protected override void BuildTextMesh()
    {
        m_TitleText = AddLine("Title");
        base.BuildTextMesh();
        m_GangText = AddLine("Gang");
    }

    protected override Color GetNameColor()
    {
        UnitIcon2DManager2 manager = UnitIcon2DManager2.Instance;
        Player player = BindController._locatable as Player;
        if (player == null)
        {
            return manager.PlayerColor;
        }
        bool sameGang = player.m_gangId != SIDUID.zero && player.m_gangId == Hero.MyHero.m_gangId;
        return sameGang ? manager.PlayerColorGreen : manager.PlayerColorBlue;
    }

    protected override void UpdateTextContent()
    {
        base.UpdateTextContent();
        Player player = BindController._locatable as Player;
        ShowGang(player);
        ShowTitle(player);
    }

    public void ShowGang(Player player)
    {
        ClearStringBuilder(m_Text);
        if (player != null && player.m_isCountryGang)
        {
            AppendSpriteTag(m_Text, "countryGang");
        }
        m_GangText.text = m_Text.Append(player != null ? player.m_gangName : string.Empty).ToString();
        m_GangText.gameObject.SetActive(player != null && player.m_gangName.Length > 0);
        m_bRepositionNow = true;
    }

    public void ShowTitle(Player player)
    {
        bool hasTitle = player != null && player.m_titleId != 0;
        m_TitleText.text = hasTitle ? DataManager.GetTitleById(player.m_titleId) : string.Empty;
        m_TitleText.gameObject.SetActive(hasTitle);
        m_bRepositionNow = true;
    }
}
