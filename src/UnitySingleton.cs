/*
 * Gives each subclass T one static instance: every Awake overwrites it with the newest component,
 * and Instance creates a GameObject carrying T when none is registered.
 */
using UnityEngine;

/// <summary>
/// 单例组件：Instance 取已注册的组件，没有时新建一个挂着它的 GameObject
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : UnitySingleton<T>
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = (T)this;
    }
}
