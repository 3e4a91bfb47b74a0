using System.IO;

/// <summary>
/// The files packed with the game (under ResourcePath.GetRawPath()), looked up by their path there.
/// </summary>
public class AndroidApKFiles
{
    private static AndroidApKFiles mInstance;

    public static AndroidApKFiles Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AndroidApKFiles();
            }
            return mInstance;
        }
    }

    public bool isHasFile(string path)
    {
        return File.Exists(ResourcePath.GetRawPath() + path);
    }
}
