// Stand-in for the Unity engine's UI canvas (Canvas, RenderMode): not the engine. No renderer: a
// canvas keeps how and through which camera it would be drawn.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        /// <summary>How far in front of worldCamera a ScreenSpaceCamera canvas stands.</summary>
        public float planeDistance { get; set; } = 100f;
    }
}
