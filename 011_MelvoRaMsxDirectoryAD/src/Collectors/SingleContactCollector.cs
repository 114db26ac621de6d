/*
 * Finds one contact under the user roots. It keeps the first result both as a DirectoryUser and as
 * an ActiveDirectoryContact, and counts every result so that readers get a warning when the match
 * was ambiguous.
 */
using System.DirectoryServices;
using System.Diagnostics;
using MelvoRa.Msx.Directory.AD.Extensions;
using ObjAccess;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class SingleContactCollector : AbstractCollector
    {
        private ActiveDirectoryContact _adContact;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DirectoryUser _contact;

        public SingleContactCollector(Configuration configuration)
            : base(configuration, false)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            SearchingFor = "contact";
            ObjectClasses.Add("contact");
            DirectorySearchFilter = configuration.ADFilterUser;
        }

        /// <summary>
        /// Counts every result passed to Add, including the ones that are ignored.
        /// </summary>
        protected int Count { get; private set; }

       /// <summary>
       /// Null until a result arrives. When more than one result matched, each read logs a warning
       /// naming the contact that was kept.
       /// </summary>
       public DirectoryUser Contact
        {
            get
            {
                if (Count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {Count} {SearchingFor}s. " +
                        $"Using {SearchingFor} with ID '{_contact.DirectoryIdentifier}'");
                }
                return _contact;
            }
        }

        public ActiveDirectoryContact ADContact
        {
            get
            {
                if (Count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectory,
                        $"Found {Count} {SearchingFor}s. Using {SearchingFor} with ID '{_adContact.UniqueId}'");
                }
                return _adContact;
            }
        }
        
        /// <summary>
        /// Count is raised before the check, and the check goes through the Contact getter. From
        /// the second result on, each Add therefore logs the ambiguity warning before returning.
        /// </summary>
        protected override void Add(SearchResult searchResult)
        {
            Count++;
            if (Contact != null)
            {
                return;
            }
            _contact = Context.CreateDirectoryItem<DirectoryUser>(searchResult);

            // The DirectoryEntry is needed only for its Username and is disposed immediately
            // afterwards.
            using (DirectoryEntry entry = searchResult.GetDirectoryEntry())
            {
                _adContact = new ActiveDirectoryContact(entry.Username, searchResult);
            }
        }
    }
}
