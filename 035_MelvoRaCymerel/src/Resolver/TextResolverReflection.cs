using System.Collections.Generic;
using System.Reflection;

namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Resolves keys from the public properties of an object (name compared without case); string
    /// lists are joined by CRLF. Unknown keys and empty values go to the parent.
    /// </summary>
    public class TextResolverReflection : TextResolverDelegate
    {
        private readonly object _source;

        public TextResolverReflection(object source, ITextResolver parent = null) : base(parent)
        {
            _source = source;
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            var value = GetProperty(key)?.GetValue(_source);
            result = value is IEnumerable<string> list && !(value is string) ? string.Join("\r\n", list) : value?.ToString();
            if (string.IsNullOrEmpty(result))
            {
                return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
            }
            encodedForHtml = false;
            return true;
        }

        public override bool ExistsKey(string key) => GetProperty(key) != null || base.ExistsKey(key);

        private PropertyInfo GetProperty(string key) =>
            _source?.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
    }
}
