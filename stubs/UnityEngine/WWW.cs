// Stand-in for the Unity engine (WWW web request): only the type, which InstanceAndMiscDef.cs names in a delegate.
namespace UnityEngine
{
    public class WWW { }
}
