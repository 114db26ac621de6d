/*
 * Hands out text resolvers for a user, contact or group; each one may chain to an optional parent
 * resolver, which defaults to null.
 */
using MelvoRa.Cymerel.Resolver;

namespace MelvoRa.Msx.Directory
{
    public interface ITextResolverProvider
    {
        #region TextResolver

        ITextResolver GetTextResolverForUser(User u, ITextResolver parent = null);
        ITextResolver GetTextResolverForContact(User u, ITextResolver parent = null);
        ITextResolver GetTextResolverForGroup(Group g, ITextResolver parent = null);

        #endregion
    }
}
