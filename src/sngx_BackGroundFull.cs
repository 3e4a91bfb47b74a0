using UnityEngine;

/// <summary>
/// A form's full-screen background view, added as a child by AddPrefabAsChild; it knows the form it
/// belongs to.
/// </summary>
public class sngx_BackGroundFull : MonoBehaviour
{
    public ZalleVik.Form m_ParentForm;
}
