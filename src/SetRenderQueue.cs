using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws the meshes and particles under this object with the UI: their renderers take the sorting
/// order of the Target's panel, and their materials the render queue just after the Target widget
/// (NGUI panels start at 3000 and draw their widgets by depth).
/// </summary>
public class SetRenderQueue : MonoBehaviour
{
    public enum RenderType
    {
        MESHES,
        PARTICLES,
        MESHES_AND_PARTICLES,
    }

    private const int UIStartingRenderQueue = 3000;

    public RenderType m_type = RenderType.MESHES_AND_PARTICLES;
    public UIWidget Target;

    public void RefreahLayer()
    {
        UIPanel panel = Target != null ? Target.panel : NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null)
        {
            return;
        }
        foreach (Renderer renderer in GetRenderers())
        {
            renderer.sortingOrder = panel.sortingOrder;
        }
    }

    public void RefreshRenderQueue()
    {
        if (Target == null)
        {
            return;
        }
        int renderQueue = UIStartingRenderQueue + Target.depth + 1;
        foreach (Renderer renderer in GetRenderers())
        {
            foreach (Material material in renderer.materials)
            {
                material.renderQueue = renderQueue;
            }
        }
    }

    /// <summary>The renderers of the kind m_type names: particles are those on a ParticleSystem.</summary>
    private List<Renderer> GetRenderers()
    {
        List<Renderer> renderers = new List<Renderer>();
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>(true))
        {
            bool particle = renderer.GetComponent<ParticleSystem>() != null;
            if (m_type == RenderType.MESHES_AND_PARTICLES || particle == (m_type == RenderType.PARTICLES))
            {
                renderers.Add(renderer);
            }
        }
        return renderers;
    }
}
