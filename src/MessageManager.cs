using ZalleVik;

/// <summary>
/// Pops message boxes: each PopMsgBox opens a MessageBox from the "MessageBox" view.
/// </summary>
public class MessageManager
{
    private static MessageManager mInstance;

    public static MessageManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MessageManager();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Opens a box showing text with an OK button (okText, okResponse); a cancelText adds a Cancel
    /// button, cdButton a count-down button, bShowClose a close button. Returns the open box, so
    /// the caller can still set its Closelistener or data.
    /// </summary>
    public MessageBox PopMsgBox(string text, string okText, Response okResponse, string cancelText = null, Response cancelResponse = null, MessageData data = null, CDButtonData cdButton = null, bool bShowClose = false)
    {
        MessageBox box = FormManager.Instance.GetFreeInCache("MessageBox") as MessageBox;
        if (box == null)
        {
            return null;
        }
        box.SetMessage(text, okText, okResponse, cancelText, cancelResponse, data, cdButton, bShowClose);
        box.Open();
        return box;
    }
}
