using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The loading screen.
/// </summary>
public class LoadingForm : Form
{
    /// <summary>The pictures the loading screen may show, as the login server's resource configuration lists them.</summary>
    public static List<string> sLoadingTexUrlList = new List<string>();
}
