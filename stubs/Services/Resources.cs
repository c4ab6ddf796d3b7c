// Part of the engine stand-in: UnityEngine.Resources. There is no asset folder here: Load returns
// the object the host registered under that path, or null.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (path != null && s_Registered.TryGetValue(path, out Object obj) && obj != null)
            {
                return obj as T;
            }
            return null;
        }

        /// <summary>Host side: makes obj what Load(path) returns.</summary>
        public static void Register(string path, Object obj)
        {
            s_Registered[path] = obj;
        }

        /// <summary>Host side: forgets every registered object.</summary>
        public static void Clear()
        {
            s_Registered.Clear();
        }
    }
}
