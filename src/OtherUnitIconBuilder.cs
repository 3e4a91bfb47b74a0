using System.Text;
using UnityEngine;

/// <summary>
/// The head label of an NPC: its name in the NPC colour over an hp line that shows for a while
/// after the hp changes. Its lines stack upwards from the last one.
/// </summary>
public class OtherUnitIconBuilder : UnitIconBuilder
{
    /// <summary>Height of one line of the label.</summary>
    protected const float LineHeight = 20f;

    protected UILabel m_NameText;
    protected UILabel m_HpText;
    protected StringBuilder m_Text = new StringBuilder();

    protected override void BuildTextMesh()
    {
        m_NameText = AddLine("Name");
        m_HpText = AddLine("Hp");
        m_HpText.gameObject.SetActive(false);
    }

    protected UILabel AddLine(string lineName)
    {
        GameObject go = new GameObject(lineName);
        go.transform.SetParent(transform, false);
        return go.AddComponent<UILabel>();
    }

    protected virtual Color GetNameColor()
    {
        return UnitIcon2DManager2.Instance.NpcColor;
    }

    protected override void UpdateTextContent()
    {
        ClearStringBuilder(m_Text);
        AppendColorPre(m_Text, GetNameColor());
        m_Text.Append(BindController._locatable.Name);
        m_NameText.text = AppendColorSuf(m_Text).ToString();
        m_bRepositionNow = true;
    }

    protected override void SetUnitColor()
    {
        UpdateTextContent();
    }

    /// <summary>Shows "hp/max hp" and arms the countdown that hides it again.</summary>
    public override void ShowHpValue()
    {
        Locatable locatable = BindController._locatable;
        m_HpText.text = locatable.GetI64Value((int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_HP) + "/"
            + locatable.GetI64Value((int)PropertyDefine.CREATURE_PROP_ID.CHARPROP_MHP);
        m_HpText.gameObject.SetActive(true);
        m_HpBarTimer = m_HpBarExistTime;
        m_bRepositionNow = true;
    }

    protected override void HideHpBar()
    {
        m_HpText.gameObject.SetActive(false);
        m_bRepositionNow = true;
    }

    /// <summary>The shown lines stand one over the other, the last child at the bottom.</summary>
    protected override void RePos()
    {
        float y = 0f;
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform line = transform.GetChild(i);
            if (line.gameObject.activeSelf)
            {
                line.localPosition = new Vector3(0f, y, 0f);
                y += LineHeight;
            }
        }
        m_bRepositionNow = false;
    }
}
