/// <summary>
/// Data that a caller hangs on a message box (MessageBox.data) for its button responses to read;
/// callers derive their own kinds from it.
/// </summary>
public class MessageData
{
}
