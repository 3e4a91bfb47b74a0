using ZalleVik;

/// <summary>
/// The combat power popup ("sg_FightValue" view): opened with the old and the new combat power
/// (mArg0, mArg1), it shows the new value and the change, and closes itself after m_fShowTime
/// seconds.
/// </summary>
public class sdmb_FightValue : Form
{
    public UILabel lblFightValue;
    public UILabel lblChange;
    public float m_fShowTime = 2f;

    private ulong mOldValue;
    private ulong mNewValue;

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_FIGHT_VALUE;
    }

    public override void SetupArg(FormParamter p)
    {
        mOldValue = (ulong)p.mArg0;
        mNewValue = (ulong)p.mArg1;
    }

    /// <summary>A rise shows as "+N", a fall as "-N".</summary>
    protected override void OnReset()
    {
        lblFightValue.text = mNewValue.ToString();
        if (mNewValue >= mOldValue)
        {
            lblChange.text = StringBuilderManager.FormatStr("+", mNewValue - mOldValue);
        }
        else
        {
            lblChange.text = StringBuilderManager.FormatStr("-", mOldValue - mNewValue);
        }
        CancelInvoke("Close");
        Invoke("Close", m_fShowTime);
    }

    protected override void OnClose()
    {
        CancelInvoke("Close");
        base.OnClose();
    }
}
