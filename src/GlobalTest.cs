using UnityEngine;

/// <summary>
/// Holds a GlobalSession reference for inspector testing; it has no behaviour of its own.
/// </summary>
public class GlobalTest : MonoBehaviour
{
    public GlobalSession m_GlobalSession = null;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
