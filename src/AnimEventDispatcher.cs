/*
 * Receives Unity animation events that call Event on this object and passes their string to
 * EffectEventDelegate.ParseEvent.
 */
using UnityEngine;

public class AnimEventDispatcher : MonoBehaviour
{
    private void Event(string eventName)
    {
        this.PraseEvent(eventName);
    }

    private void PraseEvent(string eventName)
    {
        EffectEventDelegate.ParseEvent(base.gameObject, eventName);
    }
}
