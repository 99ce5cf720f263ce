/*
 * Lazy scene singleton for components. Get returns the cached T; failing that, it takes T from a
 * GameObject named after the type; failing that, it creates such an object, adds T and keeps it
 * across scene loads. An object found by name is not marked DontDestroyOnLoad here.
 */
using UnityEngine;
/// <summary>
/// 单例模式
/// </summary>
/// <typeparam name="T"></typeparam>
public class UnityDoDesSingle<T> : MonoBehaviour where T : UnityEngine.Component
{
    private static T _ins;
    public static T Get
    {
        get
        {
            // Unity's == treats a destroyed component as null, so an instance that was destroyed
            // is looked up again.
            if (_ins == null)
            {
                GameObject obj = GameObject.Find(typeof(T).Name);
                if(obj == null)
                {
                    obj = new GameObject();
                    obj.name = typeof(T).Name;
                    _ins = obj.AddComponent<T>();
                    DontDestroyOnLoad(obj);
                }
                else
                {
                    // If the named object has no T, this yields null, and the lookup repeats on
                    // the next read.
                    _ins = obj.GetComponent<T>();
                }
            }
            return _ins;
        }
    }
}
