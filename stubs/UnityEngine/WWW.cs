// Stand-in for the Unity engine (WWW web request): only the type, which GD.3.cs names in a delegate.
namespace UnityEngine
{
    public class WWW { }
}
