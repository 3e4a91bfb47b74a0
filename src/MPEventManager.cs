using System.Collections.Generic;
using UnityEngine;

public delegate void MPEventHandler(MPEventArgs args);

/// <summary>
/// Queues client events and delivers them to every subscriber on the next frame.
/// </summary>
public class MPEventManager : MonoBehaviour
{
    public static MPEventManager Instance;

    public MPEventHandler onMPEvent;

    private Queue<MPEventArgs> mEvents = new Queue<MPEventArgs>();
    private Dictionary<MPEventHandler, Object> mOwners = new Dictionary<MPEventHandler, Object>();

    void Awake()
    {
        Instance = this;
    }

    public void AddNewEvent(MPEventArgs args)
    {
        mEvents.Enqueue(args);
    }

    public void AddNewEvent(MPETypes type)
    {
        AddNewEvent(new MPEventArgs(type));
    }

    public void AddNewEvent(MPETypes type, uint uid)
    {
        AddNewEvent(new MPEventArgs(type, uid));
    }

    /// <summary>
    /// Subscribes the handler of a Unity object; `onMPEvent -= handler` removes it, and it is dropped
    /// once the object is destroyed.
    /// </summary>
    public void AddEventHandlerOfObj(Object owner, MPEventHandler handler)
    {
        onMPEvent -= handler;
        onMPEvent += handler;
        mOwners[handler] = owner;
    }

    void Update()
    {
        int count = mEvents.Count;
        for (int i = 0; i < count; i++)
        {
            MPEventArgs args = mEvents.Dequeue();
            if (onMPEvent == null)
            {
                continue;
            }
            foreach (MPEventHandler handler in onMPEvent.GetInvocationList())
            {
                Object owner;
                if (mOwners.TryGetValue(handler, out owner) && owner == null)
                {
                    onMPEvent -= handler;
                    mOwners.Remove(handler);
                    continue;
                }
                handler(args);
            }
        }
    }
}
