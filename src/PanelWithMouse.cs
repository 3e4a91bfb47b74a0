using UnityEngine;

/// <summary>
/// Turns its target about the vertical axis as the pointer drags across this object.
/// </summary>
public class PanelWithMouse : MonoBehaviour
{
    private const float DegreesPerPixel = 0.5f;

    public Transform target;

    private void OnDrag(Vector2 delta)
    {
        if (target != null)
        {
            target.localRotation = Quaternion.Euler(0f, -DegreesPerPixel * delta.x, 0f) * target.localRotation;
        }
    }
}
