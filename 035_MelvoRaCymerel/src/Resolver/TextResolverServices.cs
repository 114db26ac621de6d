using System.Net;

namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Replaces placeholders written between an open and a close tag, e.g. [VAR]key;default[/VAR],
    /// with the values an <see cref="ITextResolver"/> gives; inner placeholders are resolved first.
    /// </summary>
    public static class TextResolverServices
    {
        public class Configuration
        {
            public Configuration(string openTag, string closeTag, string separator, bool html, bool encodeForHtml)
            {
                OpenTag = openTag;
                CloseTag = closeTag;
                Separator = separator;
                Html = html;
                EncodeForHtml = encodeForHtml;
            }

            public string OpenTag { get; }
            public string CloseTag { get; }
            /// <summary>Separates the key from its default value.</summary>
            public string Separator { get; }
            /// <summary>The text is HTML, so keys in it are HTML-decoded.</summary>
            public bool Html { get; }
            /// <summary>Values are HTML-encoded unless the resolver says they already are.</summary>
            public bool EncodeForHtml { get; }
        }

        /// <summary>
        /// Returns false when a key was unknown (its default is used then) or a tag was not closed.
        /// </summary>
        public static bool ResolveRecursive(out string result, string text, ITextResolver resolver, Configuration config)
        {
            result = text ?? string.Empty;
            bool allResolved = true;
            int close;
            while ((close = result.IndexOf(config.CloseTag, System.StringComparison.Ordinal)) >= 0)
            {
                int open = result.LastIndexOf(config.OpenTag, close, System.StringComparison.Ordinal);
                if (open < 0)
                {
                    return false;
                }

                string content = result.Substring(open + config.OpenTag.Length, close - open - config.OpenTag.Length);
                if (config.Html)
                {
                    content = WebUtility.HtmlDecode(content);
                }

                int sep = string.IsNullOrEmpty(config.Separator) ? -1 : content.IndexOf(config.Separator, System.StringComparison.Ordinal);
                string key = sep < 0 ? content : content.Substring(0, sep);
                string defaultValue = sep < 0 ? string.Empty : content.Substring(sep + config.Separator.Length);

                bool encoded = false;
                if (!resolver.ResolveString(out string value, key.Trim(), defaultValue, ref encoded))
                {
                    allResolved = false;
                }

                if (config.EncodeForHtml && !encoded)
                {
                    value = WebUtility.HtmlEncode(value);
                }

                result = result.Substring(0, open) + value + result.Substring(close + config.CloseTag.Length);
            }

            return allResolved;
        }
    }
}
