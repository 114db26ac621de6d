/*
 * Extends the single-user search: it reads the first user's alternative e-mail addresses into
 * EmailAddresses and logs how many there are.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using MelvoRa.Extensions.Directory;
using MelvoRa.Msx.Directory.AD.Extensions;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class SingleUserWithAddressesCollector : SingleUserCollector
    {
        /// <summary>
        /// Empty until the first result arrives. It is then replaced as a whole, not appended to.
        /// </summary>
        public List<string> EmailAddresses = new List<string>();

        public SingleUserWithAddressesCollector(Configuration configuration)
            : base(configuration)
        {
        }

        protected override void Add(SearchResult searchResult)
        {
            base.Add(searchResult);
            // After base.Add, a Count of 1 marks the first result. Later matches leave the
            // addresses as they are.
            if (Count > 1)
            {
                return;
            }

            string displayName = searchResult.GetDisplayName();

            List<string> emailAddresses = searchResult.GetAlternativeEmailAddresses().ToList();

            // Having no addresses is logged as a warning, but EmailAddresses is still set to the
            // empty list.
            if (emailAddresses.Count == 0)
            {
                Logging.Warn(StatusDomains.ActiveDirectoryUser,
                    $"User {displayName} has no alternative e-mail address.");
            }
            else
            {
                Logging.Info(StatusDomains.ActiveDirectoryUser,
                    $"User {displayName} has {emailAddresses.Count} alternative e-mail address(es): " +
                    $"{string.Join(", ", emailAddresses)}");
            }

            EmailAddresses = emailAddresses;
        }
    }
}
