/*
 * Finds one user under the user roots. The first result is kept as a DirectoryUser and as an
 * ActiveDirectoryUser named by its user principal name, and later results are only counted.
 * Subclasses call base.Add first and then check Count so that they act only on the first result.
 */
using System.DirectoryServices;
using System.Diagnostics;
using MelvoRa.Extensions.Directory;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class SingleUserCollector : AbstractCollector
    {
        private ActiveDirectoryUser _adUser;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DirectoryUser _user;

        public SingleUserCollector(Configuration configuration)
            : base(configuration, false)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            SearchingFor = "user";
            ObjectClasses.Add("user");
            DirectorySearchFilter = configuration.ADFilterUser;
        }

        /// <summary>
        /// Protected so that subclasses, after calling base.Add, can tell the first result (Count
        /// 1) from later ones.
        /// </summary>
        protected int Count { get; private set; }

        /// <summary>
        /// Null until a result arrives. When more than one result matched, each read logs a warning
        /// naming the kept user.
        /// </summary>
        public DirectoryUser User
        {
            get
            {
                if (Count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {Count} {SearchingFor}s. " +
                        $"Using {SearchingFor} with ID '{_user.DirectoryIdentifier}'");
                }
                return _user;
            }
        }

        public ActiveDirectoryUser AdActiveDirectoryUser
        {
            get
            {
                if (Count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {Count} {SearchingFor}s. Using {SearchingFor} with ID '{_adUser.UniqueId}'");
                }
                return _adUser;
            }
        }


        protected override void Add(SearchResult searchResult)
        {
            Count++;
            // Count is raised first and the check goes through the User getter, so every result
            // after the first logs the ambiguity warning during Add.
            if (User != null)
            {
                return;
            }
            _user = Context.CreateDirectoryItem<DirectoryUser>(searchResult);
            // The user principal name is passed as the first argument to ActiveDirectoryUser.
            string displayName = searchResult.GetUserPrincipalName();
            _adUser = new ActiveDirectoryUser(displayName, searchResult);
        }
    }
}
