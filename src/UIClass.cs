/*
 * One entry of UIManager's panel stack: type, prefab name and live instance.
 */
using UnityEngine;

/// <summary>界面栈中的一个界面</summary>
public class UIClass
{
    /// <summary>
    /// Left at its default, UI_Start, for panels opened by name through CreateUIOfLua.
    /// </summary>
    public UIType type;
    /// <summary>预设名</summary>
    public string name;
    public GameObject obj;
}
