using ZalleVik;

/// <summary>
/// The attribute change box, built from the "sg_AttrChange" view.
/// </summary>
public class sdmb_AttrChange : Form
{
    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_ATTR_CHANGE;
    }
}
