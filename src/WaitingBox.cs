using UnityEngine;
using ZalleVik;

/// <summary>
/// Shows a message while the game waits (e.g. for a connection) until it is dismissed, or until its
/// time runs out when one is given.
/// </summary>
public class WaitingBox : Form
{
    public UILabel m_lblContent;

    private float mTimeLeft = 0f;

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_WAITINGBOX;
    }

    /// <summary>mArg0: the text; mArg1: seconds before it closes itself, 0 to wait for Dismiss.</summary>
    public override void SetupArg(FormParamter p)
    {
        m_lblContent.text = p.mArg0 as string;
        mTimeLeft = p.mArg1 is float ? (float)p.mArg1 : 0f;
    }

    protected override void Update()
    {
        base.Update();
        if (mTimeLeft > 0f)
        {
            mTimeLeft -= Time.deltaTime;
            if (mTimeLeft <= 0f)
            {
                Dismiss();
            }
        }
    }

    public void Dismiss()
    {
        SafeClose();
    }
}
