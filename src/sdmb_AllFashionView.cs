using ZalleVik;

/// <summary>
/// The wardrobe: hosts the outfit tab and previews the hero in an outfit. The outfit tab leaves the
/// outfit and colour it previews here and asks DrawModel; with no preview the outfit worn is shown.
/// </summary>
public class sdmb_AllFashionView : TableForm
{
    /// <summary>The outfit previewed, 0 for none.</summary>
    public uint m_tempModeId;
    /// <summary>The colour previewed, numbered from 1; 0 for none.</summary>
    public int m_tempModelColor;
    /// <summary>The model the preview shows: the outfit's model in that colour; 0 for none.</summary>
    public uint m_ModelId;
    /// <summary>The widget that shows the model.</summary>
    public UINormal3DModel m_Model;

    protected override void Awake()
    {
        base.Awake();
        AddChild(FUNC_FORM_ARG.SHOW_FASHION);
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_ALL_FASHION_VIEW;
    }

    public void DrawModel()
    {
        uint fashionId = m_tempModeId;
        int color = m_tempModelColor;
        if (fashionId == 0)
        {
            foreach (FashionStruct fashion in GameSession.Instance.m_SpellHandler.m_listFashionStruct)
            {
                if (fashion.m_nEquipId != 0)
                {
                    fashionId = fashion.m_nFashionId;
                    color = (int)fashion.m_nEquipId;
                }
            }
        }
        ItemFashion entry = ItemFashion.GetEntry(fashionId);
        m_ModelId = entry == null || color < 1 || color > entry.colors.Length ? 0 : entry.colors[color - 1];
        if (m_Model != null && m_ModelId != 0)
        {
            m_Model.ResetModel(m_ModelId);
        }
    }
}
