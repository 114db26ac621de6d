namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Resolves template keys to text. Resolvers are chained: one that does not know a key asks its parent.
    /// </summary>
    public interface ITextResolver
    {
        /// <summary>
        /// Gives the value of key, or defaultValue and false when no resolver in the chain knows it.
        /// encodedForHtml tells whether result is already HTML-encoded.
        /// </summary>
        bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml);

        bool ExistsKey(string key);

        void Set(string key, string value, bool encodedForHtml = false);
    }
}
