/// <summary>
/// A count-down button on a message box: it shows the seconds left, and when they run out (or it
/// is clicked) its response runs and the box closes.
/// </summary>
public class CDButtonData
{
    public float m_fSeconds;
    public Response m_Response;

    public CDButtonData(float seconds, Response response)
    {
        m_fSeconds = seconds;
        m_Response = response;
    }
}
