using System.Collections.Generic;

/// <summary>
/// The red dots: which nodes (functions, tabs, alert keys) have something new for the player.
/// </summary>
public class RedDotManager
{
    public static readonly RedDotManager Instance = new RedDotManager();

    private HashSet<uint> mRedNodes = new HashSet<uint>();

    /// <summary>Turns the red dot of a node on or off.</summary>
    public void SetNode(uint node, bool bRed)
    {
        if (bRed)
        {
            mRedNodes.Add(node);
        }
        else
        {
            mRedNodes.Remove(node);
        }
    }

    public bool CheckNode(uint node)
    {
        return mRedNodes.Contains(node);
    }
}
