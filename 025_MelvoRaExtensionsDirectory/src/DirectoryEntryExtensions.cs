/*
 * Reads Active Directory attributes from a DirectoryEntry as strings, taking the first value of
 * each attribute and treating a value count of zero as absent. What an absent attribute gives
 * depends on the method: an empty string, null, or the next attribute in a fallback chain.
 * GetIdentifier calls GetDisplayName to build its error text. The proxy-address lookup is split
 * into an eager argument check and a lazy iterator.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace MelvoRa.Extensions.Directory {
    public static class DirectoryEntryExtensions {
        private const string SmtpPrefix = "smtp:";
        /// <summary>
        /// Returns string.Empty, not null, when the attribute has no value, unlike the user
        /// principal name, telephone and mobile getters below.
        /// </summary>
        public static string GetRootDomainNamingContext(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["rootDomainNamingContext"].Count > 0) {
                return (string)directoryEntry.Properties["rootDomainNamingContext"][0];
            }

            return string.Empty;
        }
        /// <summary>
        /// Tries displayName, then cn, then distinguishedName; for example, an entry that has only
        /// cn "Print Server" returns "Print Server".
        /// </summary>
        public static string GetDisplayName(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["displayName"].Count > 0) {
                return (string)directoryEntry.Properties["displayName"][0];
            }

            if (directoryEntry.Properties["cn"].Count > 0) {
                return (string)directoryEntry.Properties["cn"][0];
            }

            return (string)directoryEntry.Properties["distinguishedName"][0];
        }

        /// <summary>
        /// Prefers the SID in its string form, parsed from offset 0 of the attribute bytes. The
        /// GUID, in the default lowercase hyphenated form, is used only when objectSid has no
        /// value.
        /// </summary>
        public static string GetIdentifier(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["objectSid"].Count > 0) {
                return new SecurityIdentifier((byte[])directoryEntry.Properties["objectSid"][0], 0).ToString();
            }

            if (directoryEntry.Properties["objectGUID"].Count > 0) {
                var objectGuid = (byte[])directoryEntry.Properties["objectGUID"][0];
                var guid = new Guid(objectGuid);
                return guid.ToString();
            }

            throw new Exception("Could not get identifier for directory entry " + GetDisplayName(directoryEntry));
        }

        /// <summary>
        /// The null check is outside the iterator so that it throws as soon as the method is
        /// called; inside an iterator method it would be deferred until the first MoveNext.
        /// </summary>
        public static IEnumerable<string> GetAlternativeEmailAddresses(this DirectoryEntry directoryEntry) {
            if (directoryEntry == null) {
                throw new ArgumentNullException("directoryEntry");
            }

            return GetAlternativeEmailAddressesIterator(directoryEntry);
        }

        private static IEnumerable<string> GetAlternativeEmailAddressesIterator(DirectoryEntry directoryEntry) {
            PropertyCollection properties = directoryEntry.Properties;
            foreach (var entry in properties["proxyaddresses"]) {
                var emailAddress = (string)entry;
                if (string.IsNullOrEmpty(emailAddress) == false
                    && emailAddress.StartsWith(SmtpPrefix, StringComparison.InvariantCultureIgnoreCase)) {
                    yield return emailAddress.Substring(SmtpPrefix.Length);
                }
            }
        }

        public static string GetUserPrincipalName(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["userPrincipalName"].Count > 0) {
                return (string)directoryEntry.Properties["userPrincipalName"][0];
            }

            return null;
        }

        public static string GetTelephoneNumber(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["telephoneNumber"].Count <= 0) {
                return null;
            }

            return (string)directoryEntry.Properties["telephoneNumber"][0];
        }
        public static string GetMobile(this DirectoryEntry directoryEntry) {
            if (directoryEntry.Properties["mobile"].Count <= 0) {
                return null;
            }

            return (string)directoryEntry.Properties["mobile"][0];
        }
    }
}
