/*
 * Stores values set on it, each with its HTML-encoded flag, and answers lookups and existence
 * checks from them first, deferring to the TextResolverDelegate base for any other key; Set always
 * stores here and never passes the key on.
 */
using System.Collections.Generic;

namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Resolver holding the values set on it; keys it does not hold go to the parent.
    /// </summary>
    public class TextResolverMap : TextResolverDelegate
    {
        /// <summary>
        /// Keys compare with the default, case-sensitive comparer; the pair's Key is the text and
        /// its Value is the encodedForHtml flag.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<string, bool>> _values = new Dictionary<string, KeyValuePair<string, bool>>();

        public TextResolverMap(ITextResolver parent) : base(parent)
        {
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            if (_values.TryGetValue(key, out var value))
            {
                result = value.Key;
                encodedForHtml = value.Value;
                return true;
            }
            return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
        }

        public override bool ExistsKey(string key) => _values.ContainsKey(key) || base.ExistsKey(key);

        public override void Set(string key, string value, bool encodedForHtml = false)
        {
            _values[key] = new KeyValuePair<string, bool>(value, encodedForHtml);
        }
    }
}
