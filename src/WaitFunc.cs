using UnityEngine;

/// <summary>
/// Shared yield instructions for coroutines.
/// </summary>
public static class WaitFunc
{
    public static readonly WaitForEndOfFrame waitForEndFrame = new WaitForEndOfFrame();
}
