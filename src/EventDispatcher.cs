/*
 * Keeps one multicast delegate per event name inside a single lazily created EventManager;
 * AddListener chains handlers onto it and TriggerEvent calls them in the order they were added,
 * doing nothing for a name that nobody registered.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events by name, each handed on to the listeners registered for that name.
/// </summary>
public class EventDispatcher
{
    private static EventDispatcher instance;
    private EventManager eventManager = new EventManager();

    public static EventDispatcher GetInstance()
    {
        if (instance == null)
        {
            instance = new EventDispatcher();
        }
        return instance;
    }

    public EventManager GetEventManagerInstance
    {
        get { return eventManager; }
    }
}

public class EventManager
{
    private Dictionary<string, Action<object>> listeners = new Dictionary<string, Action<object>>();

    public void AddListener(string eventName, Action<object> listener)
    {
        listeners.TryGetValue(eventName, out Action<object> registered);
        // For a new name, registered stays null and null + listener is just listener; a listener
        // added twice runs twice on each trigger.
        listeners[eventName] = registered + listener;
    }

    public void TriggerEvent(string eventName, object argument = null)
    {
        if (listeners.TryGetValue(eventName, out Action<object> registered))
        {
            registered(argument);
        }
    }
}
