/*
 * Lazy singleton for plain classes: Get builds one T through its parameterless constructor on
 * first read and returns that same object afterwards.
 */
using UnityEngine;
public class ClassSingle<T> where T: new()
{
    private static T _get;
    public static T Get
    {
        get
        {
            if(_get != null )
            {
                return _get;
            }
            _get = new T();
            return _get;
        }
    }
}
