using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Locks on bundle paths, so that one bundle is loaded by one coroutine at a time.
/// </summary>
public class ResourceMutex
{
    private readonly HashSet<string> m_Locked = new HashSet<string>();

    /// <summary>How many paths are locked (loads under way).</summary>
    public int MutexCount
    {
        get { return m_Locked.Count; }
    }

    /// <summary>Locks the path; false when it is locked already.</summary>
    public bool try_lock(string path)
    {
        return m_Locked.Add(path);
    }

    /// <summary>Waits a frame at a time until the path can be locked, and locks it.</summary>
    public IEnumerator try_lock_croutine(string path)
    {
        while (!try_lock(path))
        {
            yield return null;
        }
    }

    public void unlock(string path)
    {
        m_Locked.Remove(path);
    }
}
