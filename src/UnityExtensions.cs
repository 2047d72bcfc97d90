/*
 * Component extensions that search every component on the same GameObject for ones implementing
 * interface T. GetInterface returns the first match or null, GetInterfaces all matches; a T that
 * is not an interface logs an error and gives null or an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class UnityExtensions
{
    public static T GetInterface<T>(this Component inObj) where T : class
    {
        if (!typeof(T).IsInterface)
        {
            Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
            return null;
        }

        return inObj.GetComponents<Component>().OfType<T>().FirstOrDefault();
    }

    public static IEnumerable<T> GetInterfaces<T>(this Component inObj) where T : class
    {
        if (!typeof(T).IsInterface)
        {
            Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
            return Enumerable.Empty<T>();
        }

        return inObj.GetComponents<Component>().OfType<T>();
    }
}
