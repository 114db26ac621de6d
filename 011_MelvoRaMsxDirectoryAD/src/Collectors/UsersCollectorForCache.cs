/*
 * Collects users for a cache, always passing true for the mail restriction. When the UPN is not
 * used as username, each result becomes an ActiveDirectoryUser named by its display name.
 * Otherwise it is either looked up through ActiveDirectory by identifier and given account-forest
 * fields, or built as an ActiveDirectoryUser named by its UPN. A result that throws is logged and
 * left out.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using MelvoRa.Extensions.Directory;
using MelvoRa.Msx.Directory.AD.Extensions;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    /// <summary>
    /// Collects the properties of users mainly used for cache.
    /// </summary>
    class UsersCollectorForCache : AbstractCollector
    {
        private readonly Configuration _configuration;
        private readonly ActiveDirectory _activeDirectory;
        /// <summary>
        /// Decides whether each user is named by display name or by user principal name.
        /// </summary>
        private readonly bool _useUpnAsUsername;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<User> _users = new List<User>();

        public UsersCollectorForCache(Configuration configuration, ActiveDirectory activeDirectory, bool useUpnAsUsername)
            : base(configuration, true)
        {
            _configuration = configuration;
            _activeDirectory = activeDirectory;
            _useUpnAsUsername = useUpnAsUsername;
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            SearchingFor = "user";
            ObjectClasses.Add("user");
            DirectorySearchFilter = configuration.ADFilterUser;
        }

        /// <summary>
        /// Returned as is, without the de-duplication and sorting that the other list collectors
        /// apply.
        /// </summary>
        public List<User> Users => _users;

        protected override void Add(SearchResult searchResult)
        {
            // A null result logs a warning instead of throwing.
            if (searchResult == null)
            {
                Logging.Warn(StatusDomains.ActiveDirectory,
                    "Could not collect user for cache because of Null Reference.");
                return;
            }

            try
            {
                if (!_useUpnAsUsername)
                {
                    ActiveDirectoryUser user = new ActiveDirectoryUser(
                        searchResult.GetDisplayName(), searchResult);
                    _users.Add(user);
                    return;
                }

                string userPrincipalName = searchResult.GetUserPrincipalName();
                // For cache, use nested user account information, if the collector is set for multi forest collection
                User activeDirectoryUser = null;
                // In the account-forest case the User object comes from _activeDirectory, and the
                // UPN and identifier from this result are stored on it as account-forest data.
                if (_activeDirectory.IsAccountForestConfigured)
                {
                    string uniqueId = searchResult.GetIdentifier();
                    activeDirectoryUser = _activeDirectory.GetDirectoryUserByIdentifier(uniqueId, null);
                    activeDirectoryUser.AccountForestUsername = userPrincipalName;
                    activeDirectoryUser.AccountForestUniqueId = uniqueId;
                }
                else
                {
                    activeDirectoryUser = new ActiveDirectoryUser(userPrincipalName, searchResult);
                }
                _users.Add(activeDirectoryUser);
            }
            catch (Exception ex)
            {
                // Any exception for one result is caught here, so the base class goes on with the
                // next result and this user is simply missing from Users.
                Logging.Warn(StatusDomains.ActiveDirectory,
                    "Could not collect user for cache from directory because of Null Reference. " +
                    "Message: " + ex.Message);
            }
        }
    }
}
