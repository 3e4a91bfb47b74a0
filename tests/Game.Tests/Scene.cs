using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: each starts on an empty scene with the clock at zero.</summary>
public abstract class Scene
{
    protected Scene() { PlayerLoop.Reset(); }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame();
    }

    /// <summary>A behaviour on a new object, its fields set before Awake as a prefab would.</summary>
    protected static T Make<T>(string name, System.Action<T> setup = null) where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        setup?.Invoke(c);
        go.SetActive(true);
        return c;
    }
}
