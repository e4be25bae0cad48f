// Stand-in for Facebook's Facebook.Unity.Utilities: helpers for reading answers.
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>Helpers for reading answers.</summary>
    public static class Utilities
    {
        /// <summary>Reads key as a T; false when the dictionary is null, lacks the key or holds another type.</summary>
        public static bool TryGetValue<T>(IDictionary<string, object> dictionary, string key, out T value)
        {
            object found;
            if (dictionary != null && dictionary.TryGetValue(key, out found) && found is T)
            {
                value = (T)found;
                return true;
            }

            value = default(T);
            return false;
        }
    }
}
