/*
 * Three TextResolverDelegate decorators over a parent resolver. TextResolverNamespace sends
 * prefixed keys to child resolvers, TextResolverCond turns a key into either its conditional text
 * or nothing, and TextResolverMultiLine converts multi-line values to HTML. Whatever one does not
 * handle goes to the base, and so to the parent.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Routes a key "prefix{separator}rest" to the resolver set under prefix, which gets "rest";
    /// any other key goes to the parent.
    /// </summary>
    public class TextResolverNamespace : TextResolverDelegate
    {
        /// <summary>
        /// Prefixes match without regard to case; the rest of the key is passed to the child as
        /// written.
        /// </summary>
        private readonly Dictionary<string, ITextResolver> _children = new Dictionary<string, ITextResolver>(StringComparer.OrdinalIgnoreCase);

        public TextResolverNamespace(string separator, string name, ITextResolver parent) : base(parent)
        {
            Separator = separator;
            Name = name;
        }

        public string Separator { get; }

        public string Name { get; }

        public ITextResolver this[string prefix]
        {
            // An unknown prefix gives null instead of throwing; setting a prefix replaces any
            // child already there.
            get => _children.TryGetValue(prefix, out var child) ? child : null;
            set => _children[prefix] = value;
        }

        private bool Route(string key, out ITextResolver child, out string rest)
        {
            child = null;
            rest = null;
            int i = key == null ? -1 : key.IndexOf(Separator, StringComparison.Ordinal);
            // Splits at the first separator only: with separator ":", "user:name:first" gives
            // prefix "user" and rest "name:first". A null key, no separator or an unregistered
            // prefix returns false, and the callers then hand the whole key to the base.
            if (i < 0 || !_children.TryGetValue(key.Substring(0, i), out child))
                return false;
            rest = key.Substring(i + Separator.Length);
            return true;
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml) =>
            Route(key, out var child, out var rest)
                ? child.ResolveString(out result, rest, defaultValue, ref encodedForHtml)
                : base.ResolveString(out result, key, defaultValue, ref encodedForHtml);

        public override bool ExistsKey(string key) =>
            Route(key, out var child, out var rest) ? child.ExistsKey(rest) : base.ExistsKey(key);

        public override void Set(string key, string value, bool encodedForHtml = false)
        {
            if (Route(key, out var child, out var rest))
                child.Set(rest, value, encodedForHtml);
            else
                base.Set(key, value, encodedForHtml);
        }
    }

    /// <summary>
    /// For [COND]key;text[/COND]: gives the text when the key has a non-empty value, else nothing.
    /// The text is the template's own, so it is not encoded again.
    /// </summary>
    public class TextResolverCond : TextResolverDelegate
    {
        public TextResolverCond(ITextResolver parent) : base(parent)
        {
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            bool encoded = false;
            // The parent is asked with an empty default and a local flag, so neither the default
            // text nor the caller's flag reaches it.
            bool found = base.ResolveString(out string value, key, string.Empty, ref encoded);
            // A value of "123" yields defaultValue, the conditional text, while an empty value or
            // a key not found yields ""; the method returns true either way.
            result = found && !string.IsNullOrEmpty(value) ? defaultValue : string.Empty;
            encodedForHtml = true;
            return true;
        }
    }

    /// <summary>
    /// Gives values that span several lines (an address, for example) with HTML line breaks.
    /// </summary>
    public class TextResolverMultiLine : TextResolverDelegate
    {
        public TextResolverMultiLine(ITextResolver parent) : base(parent)
        {
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            bool found = base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
            if (!encodedForHtml && result != null && result.IndexOf('\n') >= 0)
            {
                // CRLF becomes LF first so no \r remains, and the text is encoded before <br/> is
                // inserted so the tags stay unescaped: "A\r\nB & C" gives "A<br/>B &amp; C".
                // Single-line values are left as they came.
                result = WebUtility.HtmlEncode(result.Replace("\r\n", "\n")).Replace("\n", "<br/>");
                encodedForHtml = true;
            }
            return found;
        }
    }
}
