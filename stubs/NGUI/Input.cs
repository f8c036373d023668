// Stand-in for the UI kit's input: a tap sends OnClick to the touched object, a press OnPress.
// UIButton runs its onClick list, UIEventListener its delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (enabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }
}

/// <summary>The touch input: a tap is a press, a release and a click on the touched object.</summary>
public static class UICamera
{
    public delegate void BoolDelegate(GameObject go, bool state);

    /// <summary>Told of every press and release, whatever object it touches.</summary>
    public static BoolDelegate onPress;

    /// <summary>Only an active object can be touched.</summary>
    public static void Press(GameObject go, bool isPressed)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        if (onPress != null)
        {
            onPress(go, isPressed);
        }
        go.SendMessage("OnPress", isPressed);
    }

    public static void Tap(GameObject go)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        Press(go, true);
        Press(go, false);
        go.SendMessage("OnClick");
    }
}
