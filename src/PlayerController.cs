using UnityEngine;

/// <summary>
/// Drives a player's character in the scene; the hero's carries the tutorial.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public TutorialComponent m_TutorialComponent;

    void Awake()
    {
        m_TutorialComponent = gameObject.AddComponent<TutorialComponent>();
    }
}
