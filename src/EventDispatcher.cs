/*
 * Keeps one global table from event name to a list of handlers. InvokeEvent calls each handler for
 * a name in the order added, passing the data. Names with no listeners are ignored by both removal
 * and invocation.
 */
using System.Collections.Generic;

/// <summary>按事件名派发的全局事件</summary>
public class EventDispatcher
{
    public delegate void EventHandler(object data);

    public static readonly EventDispatcher instance = new EventDispatcher();

    private readonly Dictionary<string, List<EventHandler>> listeners = new Dictionary<string, List<EventHandler>>();

    public void AddEventListener(string eventName, EventHandler handler)
    {
        List<EventHandler> list;
        if (!listeners.TryGetValue(eventName, out list))
        {
            list = new List<EventHandler>();
            listeners[eventName] = list;
        }
        // Nothing checks for duplicates, so a handler added twice runs twice.
        list.Add(handler);
    }

    public void RemoveEventListener(string eventName, EventHandler handler)
    {
        List<EventHandler> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            // List.Remove drops only the first matching handler.
            list.Remove(handler);
        }
    }

    public void InvokeEvent(string eventName, object data = null)
    {
        List<EventHandler> list;
        if (listeners.TryGetValue(eventName, out list))
        {
            // Looping over a copy lets a handler add or remove listeners during the call; such
            // changes take effect from the next invoke.
            foreach (EventHandler handler in list.ToArray())
            {
                handler(data);
            }
        }
    }
}
