using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Draws debug lines: each pass has a colour, and the lines pushed after it take that colour until
/// Clear drops them all.
/// </summary>
public class LineRender : MonoBehaviour
{
    public static LineRender Instance;

    /// <summary>Two points a line, and the colour of each line.</summary>
    public List<Vector3> m_Points = new List<Vector3>();
    public List<Color> m_Colors = new List<Color>();
    private Color m_PassColor = Color.white;

    void Awake()
    {
        Instance = this;
    }

    public void Clear()
    {
        m_Points.Clear();
        m_Colors.Clear();
    }

    public void BeginPass(Color color)
    {
        m_PassColor = color;
    }

    public void PushLine(Vector3 a, Vector3 b)
    {
        m_Points.Add(a);
        m_Points.Add(b);
        m_Colors.Add(m_PassColor);
    }
}
