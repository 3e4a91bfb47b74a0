// Stand-in for the Unity engine's ParticleSystem: not the engine. Nothing is simulated; it marks
// an object as an emitter and keeps how long one cycle of it lasts.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        /// <summary>Seconds one cycle lasts; a view sets it.</summary>
        public float duration { get; set; } = 5f;
    }
}
