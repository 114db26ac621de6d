/*
 * Declares the lookups every directory source must answer. It covers prefix searches for users,
 * contacts and groups, single lookups by login, identifier or group name, group membership
 * expansion, and a user's email addresses. Most lookups come in two result shapes: DirectoryUser
 * or DirectoryGroup, and the raw User or Group type. Membership expansion and the batch lookup by
 * identifiers return Tasks; every other call returns its result directly. GetAdditionalParameters
 * turns a User into the IAdditionalParameters object that the other calls accept as p.
 */
using MelvoRa.Msx.Directory;
using ObjAccess;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Directory
{
    /// <summary>
    /// Lookups that every directory source answers. p carries source-specific options, which
    /// GetAdditionalParameters gives for a user (none where it may be left out).
    /// </summary>
    public interface IAccessDirectory
    {
        #region Query methods

        List<DirectoryUser> GetContacts(string prefix, bool mailEnabledOnly, IAdditionalParameters p = null);
        List<DirectoryGroup> GetGroups(string prefix, bool mailEnabledOnly, IAdditionalParameters p = null);
        List<DirectoryUser> GetUsers(string prefix, bool mailEnabledOnly, IAdditionalParameters p = null);
        /// <summary>
        /// Unlike the three searches, this takes no prefix or mail filter, and p has no default
        /// value.
        /// </summary>
        List<User> GetUsersForCache(IAdditionalParameters p, bool useUpnAsUsername);


        Task<List<DirectoryUser>> GetUsersInGroupByIdentifier(string identifier, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p);
        /// <summary>
        /// Plural form of the call above: it takes several group identifiers in one request.
        /// </summary>
        Task<List<DirectoryUser>> GetUsersInGroupsByIdentifier(IEnumerable<string> identifiers, bool mailEnabledOnly, bool includeContacts, IAdditionalParameters p);


        #endregion

        DirectoryUser GetUserByLogin(string login, IAdditionalParameters p = null);
        DirectoryUser GetUserByIdentifier(string identifier, IAdditionalParameters p = null);
        Task<List<DirectoryUser>> GetUsersByIdentifiers(IEnumerable<string> identifiers, IAdditionalParameters p);
        /// <summary>
        /// Same key as GetUserByIdentifier, but returns the raw User instead of a DirectoryUser.
        /// </summary>
        User GetDirectoryUserByIdentifier(string identifier, IAdditionalParameters p);

        DirectoryUser GetContactByIdentifier(string identifier, IAdditionalParameters p);
        User GetDirectoryContactByIdentifier(string identifier, IAdditionalParameters p);

        DirectoryGroup GetGroupByIdentifier(string identifier, IAdditionalParameters p);
        Group GetDirectoryGroupByIdentifier(string identifier, IAdditionalParameters p);

        DirectoryGroup GetGroupByName(string groupName, IAdditionalParameters p);

        List<DirectoryGroup> GetGroupsByUserIdentifier(string identifier, IAdditionalParameters p = null);


        List<string> GetEmailAddressesByUserIdentifier(string identifier, IAdditionalParameters p);

        IAdditionalParameters GetAdditionalParameters(User u);
    }
}
