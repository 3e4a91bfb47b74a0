using UnityEngine;

/// <summary>
/// Marks the objects of a cut scene: their sounds always play.
/// </summary>
public class CutScene : MonoBehaviour
{
}
