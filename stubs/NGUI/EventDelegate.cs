// Stand-in for the UI kit's EventDelegate: a callback, or a target behaviour and the name of
// its method (called with the given arguments), kept in lists such as a button's onClick.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string method;
    private object[] args;
    private Callback callback;

    private EventDelegate()
    {
    }

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public EventDelegate(MonoBehaviour target, string methodName, params object[] args)
    {
        this.target = target;
        method = methodName;
        this.args = args;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
            return;
        }
        if (target == null)
        {
            return;
        }
        int count = args == null ? 0 : args.Length;
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name == method && m.GetParameters().Length == count)
                {
                    m.Invoke(target, count == 0 ? null : args);
                    return;
                }
            }
        }
        Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + method);
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate del in list.ToArray())
        {
            del.Execute();
        }
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate del = new EventDelegate(callback);
        if (!list.Contains(del))
        {
            list.Add(del);
        }
    }

    /// <summary>Two delegates are the same when they call the same callback, or the same method of the same target.</summary>
    public override bool Equals(object obj)
    {
        EventDelegate other = obj as EventDelegate;
        if (other == null)
        {
            return false;
        }
        if (callback != null || other.callback != null)
        {
            return callback == other.callback;
        }
        return target == other.target && method == other.method;
    }

    public override int GetHashCode()
    {
        return method == null ? 0 : method.GetHashCode();
    }
}
