/*
 * Keeps values in a case-insensitive dictionary and their key order in a parallel list. The setter
 * appends to the list only on first insertion, Remove deletes from both, and enumeration walks the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Cymerel.Util
{
    /// <summary>
    /// Dictionary with case-insensitive string keys that enumerates in insertion order.
    /// </summary>
    public class OrderedDictionary<T> : IEnumerable<KeyValuePair<string, T>>
    {
        private readonly Dictionary<string, T> _values = new Dictionary<string, T>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _keys = new List<string>();

        public T this[string key]
        {
            get => _values[key];
            set
            {
                // Setting an existing key keeps its position and its first spelling: set "Name"
                // then "NAME" and one entry remains, listed as "Name".
                if (!_values.ContainsKey(key))
                    _keys.Add(key);
                _values[key] = value;
            }
        }

        public IEnumerable<string> Keys => _keys;

        public IEnumerable<T> Values => _keys.Select(k => _values[k]);

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public bool TryGetValue(string key, out T value) => _values.TryGetValue(key, out value);

        public bool Remove(string key)
        {
            if (!_values.Remove(key))
                return false;
            // The list may hold a different spelling than the argument, so this search must ignore
            // case too.
            _keys.RemoveAt(_keys.FindIndex(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase)));
            return true;
        }

        public IEnumerator<KeyValuePair<string, T>> GetEnumerator() =>
            _keys.Select(k => new KeyValuePair<string, T>(k, _values[k])).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
