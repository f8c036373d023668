/*
 * Lazy singleton for MonoBehaviours. The first Instance read creates a GameObject named after T,
 * keeps it across scene loads and adds T to it. OnDestroy clears the slot so the next read builds
 * a new one.
 */
using UnityEngine;

/// <summary>
/// 单例组件: 第一次用到 Instance 时创建自己的 GameObject
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            // Unity's overloaded == also treats a destroyed component as null, so a destroyed
            // instance is rebuilt here.
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }

    public void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
