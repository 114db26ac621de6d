/*
 * Resolves text keys from the LDIF fields of one user. The constructor looks the user up once, by
 * UniqueId, in the directory instance for the given configuration. A key found there returns the
 * raw field value, which may be several values joined by "; ", and clears the HTML-encoded flag.
 * Any other key, or a user that was not found, goes to the base resolver chain.
 */
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Directory.LDIF;

namespace MelvoRa.Msx.Directory.LDIF
{
    internal class TextResolver : TextResolverDelegate
    {
        private readonly User _currentUser;

        public TextResolver(Configuration configuration, MelvoRa.Msx.Directory.User user, ITextResolver parent = null) : base(parent)
        {
            _currentUser = Directory.GetInstance(configuration).GetInternalUserByIdentifier(user.UniqueId);
        }

        public override bool ResolveString(out string result, string key, string defaultValue, ref bool encodedForHtml)
        {
            if (_currentUser != null && _currentUser.Fields.TryGetValue(key, out string found))
            {
                result = found;
                encodedForHtml = false;
                return true;
            }

            return base.ResolveString(out result, key, defaultValue, ref encodedForHtml);
        }
    }
}
