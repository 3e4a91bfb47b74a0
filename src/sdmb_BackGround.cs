using UnityEngine;

/// <summary>
/// A form's background view, added as a child by AddPrefabAsChild; it knows the form it belongs to.
/// </summary>
public class sdmb_BackGround : MonoBehaviour
{
    public ZalleVik.Form m_ParentForm;
}
