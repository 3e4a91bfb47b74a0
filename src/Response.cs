/// <summary>
/// What a message box button does when it is clicked; it is handed the box that was clicked.
/// </summary>
public delegate void Response(MessageBox box);
