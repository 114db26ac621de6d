/*
 * Resolves text keys from a local, case-insensitive override map before falling back to the parent
 * resolver chain, so values stored with Set shadow parent entries.
 */
using System.Collections.Generic;
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Frontend.Webclient.ImageProcessing {
    public class TextResolverImage : TextResolverDelegate {
        private readonly Dictionary<string, string> _map = new (System.StringComparer.InvariantCultureIgnoreCase);

        public HashSet<string> UsedKeys { get; } = new (System.StringComparer.InvariantCultureIgnoreCase);

        public TextResolverImage(ITextResolver parent = null) : base(parent) {
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml) {
            // A local hit returns the stored value, ignores defaultValue and leaves encodedForHtml
            // unchanged.
            if (_map.TryGetValue(key, out var temp)) {
                result = temp;
                return true;
            }

            return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
        }

        /// <summary>
        /// Stores only in the local map and overwrites any existing key; encodedForHtml is not
        /// kept.
        /// </summary>
        public override void Set(string key, string value, bool encodedForHtml = false) => _map[key] = value;

        public override bool ExistsKey(string key) => _map.ContainsKey(key) || base.ExistsKey(key);
    }
}
