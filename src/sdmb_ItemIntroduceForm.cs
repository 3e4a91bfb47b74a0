using ZalleVik;

/// <summary>
/// The introduction of an item: its name and, when asked, the places it comes from. Pushed with
/// the item (an item id, or the Item for a wing), its ArgType and optionally its ButtonType.
/// </summary>
public class sdmb_ItemIntroduceForm : AnimationForm
{
    public enum ArgType
    {
        /// <summary>The first argument is an item id.</summary>
        E_ITEM_ID,
        /// <summary>The first argument is the Item of a wing.</summary>
        E_WING_ID,
    }

    public enum ButtonType
    {
        /// <summary>No buttons.</summary>
        None,
        /// <summary>No buttons to the places the item comes from.</summary>
        NoSource,
        /// <summary>The buttons to the places the item comes from.</summary>
        Source,
    }

    public UILabel m_lblName;
    public UnityEngine.GameObject m_goSource;

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_ITEM_INTRODUCE;
    }

    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);
        uint itemId = (ArgType)p.mArg1 == ArgType.E_WING_ID ? ((Item)p.mArg0).GetItemId() : (uint)p.mArg0;
        ButtonType buttons = p.mArg2 == null ? ButtonType.None : (ButtonType)p.mArg2;
        m_lblName.text = DataManager.GetItemName(itemId);
        m_goSource.SetActive(buttons == ButtonType.Source);
    }
}
