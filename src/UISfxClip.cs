using UnityEngine;

/// <summary>
/// Clips a particle effect shown in the UI to the panel around it: when the panel clips, the
/// effect's materials get the panel's world rectangle (x0, y0, x1, y1) as _ClipRange.
/// </summary>
public class UISfxClip : MonoBehaviour
{
    private void Start()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || !panel.hasClipping)
        {
            return;
        }
        Vector3[] corners = panel.worldCorners;
        Vector4 clipRange = new Vector4(corners[0].x, corners[0].y, corners[2].x, corners[2].y);
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material material in renderer.materials)
            {
                material.SetVector("_ClipRange", clipRange);
            }
        }
    }
}
