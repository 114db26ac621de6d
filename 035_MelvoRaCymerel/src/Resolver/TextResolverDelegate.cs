namespace MelvoRa.Cymerel.Resolver
{
    /// <summary>
    /// Base of the resolvers: hands every request to the parent resolver; without a parent a key is unknown.
    /// </summary>
    public class TextResolverDelegate : ITextResolver
    {
        public TextResolverDelegate(ITextResolver parent = null)
        {
            Parent = parent;
        }

        public ITextResolver Parent { get; }

        public virtual bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            if (Parent != null)
            {
                return Parent.ResolveString(out result, key, defaultValue, ref encodedForHtml);
            }
            result = defaultValue;
            return false;
        }

        public virtual bool ExistsKey(string key)
        {
            return Parent != null && Parent.ExistsKey(key);
        }

        public virtual void Set(string key, string value, bool encodedForHtml = false)
        {
            Parent?.Set(key, value, encodedForHtml);
        }
    }
}
