using UnityEngine;

/// <summary>
/// The behaviour of a scene object: it holds the object that the server created.
/// </summary>
public class LocatableController : MonoBehaviour
{
    public Locatable _locatable;

    /// <summary>The height above the object's feet where its name is shown.</summary>
    public float NameHeight = 2f;
    public bool m_bNameVisible = true;

    public ObjGUID MyGuid
    {
        get { return _locatable != null ? _locatable.Guid : ObjGUID.ObjGUID_NULL; }
    }

    /// <summary>Where the object stands in the world.</summary>
    public Vector3 PositionReal
    {
        get { return transform.position; }
    }

    public T GetLocatable<T>() where T : Locatable
    {
        return _locatable as T;
    }
}
