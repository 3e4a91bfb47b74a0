using UnityEngine;
using ZalleVik;

/// <summary>
/// The message box ("MessageBox" view) that MessageManager pops: a text with an OK button and,
/// when it has a text, a Cancel button, each calling its Response with this box and closing it;
/// optionally a close button and a count-down button. Closelistener runs when the close button
/// closes the box.
/// </summary>
public class MessageBox : Form
{
    public UILabel lblContent;
    public GameObject btnOK;
    public UILabel lblOK;
    public GameObject btnCancel;
    public UILabel lblCancel;
    public GameObject btnClose;
    public GameObject btnCountDown;
    public UILabel lblCountDown;

    /// <summary>Runs when the close button closes the box.</summary>
    public Response Closelistener;
    public MessageData data;

    private Response mOKResponse;
    private Response mCancelResponse;
    private CDButtonData mCDButton;
    private float mCDLeft;

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_MEESAGEBOX;
    }

    protected override void Awake()
    {
        UIEventListener.Get(btnOK).onClick = OnClickOK;
        UIEventListener.Get(btnCancel).onClick = OnClickCancel;
        UIEventListener.Get(btnClose).onClick = OnClickClose;
        UIEventListener.Get(btnCountDown).onClick = OnClickCountDown;
    }

    /// <summary>
    /// Fills the box for a new message; a box reused from the cache forgets its last listener and
    /// data.
    /// </summary>
    public void SetMessage(string text, string okText, Response okResponse, string cancelText, Response cancelResponse, MessageData msgData, CDButtonData cdButton, bool bShowClose)
    {
        lblContent.text = text;
        lblOK.text = okText;
        mOKResponse = okResponse;
        NGUITools.SetActive(btnCancel, !string.IsNullOrEmpty(cancelText));
        lblCancel.text = cancelText;
        mCancelResponse = cancelResponse;
        NGUITools.SetActive(btnClose, bShowClose);
        mCDButton = cdButton;
        NGUITools.SetActive(btnCountDown, cdButton != null);
        if (cdButton != null)
        {
            mCDLeft = cdButton.m_fSeconds;
            lblCountDown.text = Mathf.CeilToInt(mCDLeft).ToString();
        }
        data = msgData;
        Closelistener = null;
    }

    protected override void Update()
    {
        base.Update();
        if (mCDButton == null || IsClosed())
        {
            return;
        }
        mCDLeft -= Time.deltaTime;
        if (mCDLeft <= 0f)
        {
            OnClickCountDown(btnCountDown);
            return;
        }
        lblCountDown.text = Mathf.CeilToInt(mCDLeft).ToString();
    }

    private void OnClickOK(GameObject go)
    {
        Answer(mOKResponse);
    }

    private void OnClickCancel(GameObject go)
    {
        Answer(mCancelResponse);
    }

    private void OnClickClose(GameObject go)
    {
        Close();
        if (Closelistener != null)
        {
            Closelistener(this);
        }
    }

    private void OnClickCountDown(GameObject go)
    {
        Answer(mCDButton.m_Response);
    }

    private void Answer(Response response)
    {
        if (response != null)
        {
            response(this);
        }
        Close();
    }

    protected override void OnClose()
    {
        base.OnClose();
        mCDButton = null;
    }
}
