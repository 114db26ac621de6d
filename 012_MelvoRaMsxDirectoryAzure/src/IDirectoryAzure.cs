/*
 * Declares the Azure directory contract, which merges several directory, login, token and identity
 * interfaces with calls that list users, groups and contacts together with text resolvers.
 */
using MelvoRa.Cymerel.Resolver;
using MelvoRa.Msx.Directory;
using System.Collections.Generic;

namespace MelvoRa.Msx.Directory.Azure
{
    /// <summary>
    /// Optional getParent argument of the list methods below; it maps a directory item to a
    /// resolver and defaults to null when omitted.
    /// </summary>
    public delegate ITextResolver GetTextResolverFunc(ObjAccess.DirectoryItem item);

    public interface IDirectoryAzure : IDirectory, IAccessDirectory, ILoginDirectory, ITextResolverProvider, ITokenValidator, IIdentityValidator
    {
        List<UserWithResolver> GetUsersWithResolver(bool mailEnabledOnly, IAdditionalParameters p, bool loadPhotos, GetTextResolverFunc getParent = null);

        List<GroupWithResolver> GetGroupsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent = null);

        List<UserWithResolver> GetContactsWithResolver(bool mailEnabledOnly, IAdditionalParameters p, GetTextResolverFunc getParent = null);

        int GetUserThumbnails(List<UserWithResolver> users);
    }
}
