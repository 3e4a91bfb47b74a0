using UnityEngine;

/// <summary>
/// The behaviour of a scene object: it holds the object that the server created.
/// </summary>
public class LocatableController : MonoBehaviour
{
    public Locatable _locatable;

    public T GetLocatable<T>() where T : Locatable
    {
        return _locatable as T;
    }
}
