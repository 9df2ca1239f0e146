using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events by name: listeners register for an event and hear each trigger of it.
/// </summary>
public static class EventManager
{
    private static readonly Dictionary<Events, Action> m_EventToListeners = new Dictionary<Events, Action>();

    public static void StartListening(Events eventName, Action listener)
    {
        m_EventToListeners.TryGetValue(eventName, out Action listeners);
        m_EventToListeners[eventName] = listeners + listener;
    }

    public static void StopListening(Events eventName, Action listener)
    {
        if (m_EventToListeners.TryGetValue(eventName, out Action listeners))
            m_EventToListeners[eventName] = listeners - listener;
    }

    public static void TriggerEvent(Events eventName)
    {
        if (m_EventToListeners.TryGetValue(eventName, out Action listeners))
            listeners?.Invoke();
    }
}
