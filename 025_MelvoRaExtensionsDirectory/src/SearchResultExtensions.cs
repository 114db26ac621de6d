/*
 * Reads attributes from a SearchResult by name, with presence decided by HasProperty, which checks
 * only that the attribute has at least one value. Single-valued getters return the first value or
 * null, except the SID and GUID getters, which return empty byte arrays. The member and
 * proxy-address getters enumerate every value lazily, and the Is* tests scan all objectClass
 * values without regard to case. GetIdentifier builds on the SID and GUID getters, and to name the
 * object in its exception it uses GetDisplayName, which falls back to GetDistinguishedName.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Principal;

namespace MelvoRa.Extensions.Directory {
    public static class SearchResultExtensions {
        /// <summary>
        /// Internal, so other code in this assembly can use the same objectClass name that
        /// IsDistributedList matches.
        /// </summary>
        internal const string DynamicDistributionListSchema = "msExchDynamicDistributionList";
        /// <summary>
        /// Matched ignoring case, so both "SMTP:" and "smtp:" proxy entries are accepted.
        /// </summary>
        private const string SmtpPrefix = "smtp:";
        private const string ObjectGuidPropertyName = "objectGUID";
        private const string ObjectSidPropertyName = "objectSid";
        private const string PrimaryGroupIdPropertyName = "primaryGroupID";
        private const string TelephoneNumberPropertyName = "telephoneNumber";
        private const string MobilePropertyName = "mobile";
        private const string TitlePropertyName = "title";
        private const string ObjectClassPropertyName = "objectClass";
        private const string DisplayNamePropertyName = "displayName";
        private const string CnPropertyName = "cn";
        private const string DistinguishedNamePropertyName = "distinguishedName";
        private const string MemberPropertyName = "member";
        private const string MsExchDynamicDlFilterPropertyName = "msExchDynamicDLFilter";
        private const string MsExchDynamicDlBaseDnPropertyName = "msExchDynamicDLBaseDN";
        private const string SamAccountNamePropertyName = "samAccountName";
        private const string MailPropertyName = "mail";
        private const string UserPrincipalNamePropertyName = "userPrincipalName";
        private const string ProxyAddressesPropertyName = "proxyaddresses";
        private const string ContactObjectClass = "contact";
        private const string GroupObjectClass = "group";
        private const string UserObjectClass = "user";
        /// <summary>
        /// Tries displayName, then cn, then the distinguished name, so the result is null only when
        /// all three are absent. For example, a result with cn "Sales" and no displayName returns
        /// "Sales".
        /// </summary>
        public static string GetDisplayName(this SearchResult searchResult) {
            if (HasProperty(searchResult, DisplayNamePropertyName)) {
                return (string)searchResult.Properties[DisplayNamePropertyName][0];
            }

            if (HasProperty(searchResult, CnPropertyName)) {
                return (string)searchResult.Properties[CnPropertyName][0];
            }

            return GetDistinguishedName(searchResult);
        }

        public static string GetDistinguishedName(this SearchResult searchResult) {
            if (HasProperty(searchResult, DistinguishedNamePropertyName)) {
                return (string)searchResult.Properties[DistinguishedNamePropertyName][0];
            }

            return null;
        }

        /// <summary>
        /// Iterator: nothing is read until enumeration, and a result without member values yields
        /// an empty sequence, not null. Only the member values carried in the search result are
        /// seen.
        /// </summary>
        public static IEnumerable<string> GetMember(this SearchResult searchResult) {
            if (HasProperty(searchResult, MemberPropertyName)) {
                int memberCount = searchResult.Properties[MemberPropertyName].Count;
                for (int index = 0; index < memberCount; index++) {
                    yield return (string)searchResult.Properties[MemberPropertyName][index];
                }
            }
        }

        /// <summary>
        /// This getter and the next return null when the attribute has no value, as happens for
        /// objects that are not dynamic distribution lists or when the search did not load the
        /// attribute.
        /// </summary>
        public static string GetMsExchDynamicDlFilter(this SearchResult searchResult) {
            if (HasProperty(searchResult, MsExchDynamicDlFilterPropertyName)) {
                return (string)searchResult.Properties[MsExchDynamicDlFilterPropertyName][0];
            }

            return null;
        }

        public static string GetMsExchDynamicDlBaseDN(this SearchResult searchResult) {
            if (HasProperty(searchResult, MsExchDynamicDlBaseDnPropertyName)) {
                return (string)searchResult.Properties[MsExchDynamicDlBaseDnPropertyName][0];
            }

            return null;
        }

        public static string GetSamAccountName(this SearchResult searchResult) {
            if (HasProperty(searchResult, SamAccountNamePropertyName)) {
                return (string)searchResult.Properties[SamAccountNamePropertyName][0];
            }

            return null;
        }
        /// <summary>
        /// Returns only the first mail value; GetAlternativeEmailAddresses supplies every SMTP
        /// proxy address.
        /// </summary>
        public static string GetMail(this SearchResult searchResult) {
            if (HasProperty(searchResult, MailPropertyName)) {
                return (string)searchResult.Properties[MailPropertyName][0];
            }

            return null;
        }

        /// <summary>
        /// Formats the GUID as five hyphenated groups of hex digits in upper case. GetIdentifier
        /// returns the same GUID in the lowercase default form, so the two strings differ in case.
        /// </summary>
        public static string GetObjectGuidAsString(this SearchResult searchResult) {
            if (HasProperty(searchResult, ObjectGuidPropertyName)) {
                var guid = new Guid((byte[])searchResult.Properties[ObjectGuidPropertyName][0]);

                return guid.ToString("D").ToUpperInvariant();
            }

            return null;
        }

        /// <summary>
        /// An empty array rather than null marks absence, which lets GetIdentifier test Length
        /// without a null check.
        /// </summary>
        public static byte[] GetObjectGuid(this SearchResult searchResult) {
            if (HasProperty(searchResult, ObjectGuidPropertyName)) {
                return (byte[])searchResult.Properties[ObjectGuidPropertyName][0];
            }

            return new byte[0];
        }

        /// <summary>
        /// Uses the same empty-array convention as GetObjectGuid; GetIdentifier relies on it to
        /// choose between the SID and the GUID.
        /// </summary>
        public static byte[] GetObjectSid(this SearchResult searchResult) {
            if (HasProperty(searchResult, ObjectSidPropertyName)) {
                return (byte[])searchResult.Properties[ObjectSidPropertyName][0];
            }

            return new byte[0];
        }

        public static int GetPrimaryGroupID(this SearchResult searchResult) {
            return (int)searchResult.Properties[PrimaryGroupIdPropertyName][0];
        }

        public static string GetTelephoneNumber(this SearchResult searchResult) {
            if (HasProperty(searchResult, TelephoneNumberPropertyName)) {
                return (string)searchResult.Properties[TelephoneNumberPropertyName][0];
            }

            return null;
        }

        public static string GetMobile(this SearchResult searchResult) {
            if (HasProperty(searchResult, MobilePropertyName)) {
                return (string)searchResult.Properties[MobilePropertyName][0];
            }

            return null;
        }

        public static string GetTitle(this SearchResult searchResult) {
            if (HasProperty(searchResult, TitlePropertyName)) {
                return (string)searchResult.Properties[TitlePropertyName][0];
            }

            return null;
        }

        /// <summary>
        /// The indexer yields an empty collection for a name the result lacks, so a missing
        /// attribute and one with no values both give false.
        /// </summary>
        public static bool HasProperty(this SearchResult searchResult, string propertyName) {
            return searchResult.Properties[propertyName].Count > 0;
        }

        /// <summary>
        /// True if any objectClass value equals "user", ignoring case. objectClass lists the whole
        /// class chain, so a computer object, whose chain includes user, also counts.
        /// </summary>
        public static bool IsUser(this SearchResult searchResult) {
            int objectClassCount = searchResult.Properties[ObjectClassPropertyName].Count;
            if (objectClassCount == 0) {
                return false;
            }

            for (int i = 0; i < objectClassCount; i++) {
                if (EqualsObjectClass((string)searchResult.Properties[ObjectClassPropertyName][i], UserObjectClass)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as IsUser, matched against "contact".
        /// </summary>
        public static bool IsContact(this SearchResult searchResult) {
            int objectClassCount = searchResult.Properties[ObjectClassPropertyName].Count;
            if (objectClassCount == 0) {
                return false;
            }

            for (int i = 0; i < objectClassCount; i++) {
                if (EqualsObjectClass((string)searchResult.Properties[ObjectClassPropertyName][i], ContactObjectClass)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same scan as IsUser, matched against "group".
        /// </summary>
        public static bool IsGroup(this SearchResult searchResult) {
            int objectClassCount = searchResult.Properties[ObjectClassPropertyName].Count;
            if (objectClassCount == 0) {
                return false;
            }

            for (int i = 0; i < objectClassCount; i++) {
                if (EqualsObjectClass((string)searchResult.Properties[ObjectClassPropertyName][i], GroupObjectClass)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Ordinal comparison ignoring case, so "User" and "USER" both match "user".
        /// </summary>
        private static bool EqualsObjectClass(string objectClass, string objectClassToCompare) {
            return objectClass.Equals(objectClassToCompare, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matches only the dynamic distribution list class, so an ordinary group whose objectClass
        /// values lack that name returns false here while IsGroup returns true.
        /// </summary>
        public static bool IsDistributedList(this SearchResult searchResult) {
            if (HasProperty(searchResult, ObjectClassPropertyName)) {
                for (int i = 0; i < searchResult.Properties[ObjectClassPropertyName].Count; i++) {
                    if (EqualsObjectClass((string)searchResult.Properties[ObjectClassPropertyName][i], DynamicDistributionListSchema)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the string SID when objectSid has bytes, otherwise the GUID in the lowercase
        /// default format. If both are empty it throws ObjectSidNotFoundException, named by
        /// GetDisplayName's displayName, cn or distinguished-name chain.
        /// </summary>
        public static string GetIdentifier(this SearchResult searchResult) {
            var objectSid = GetObjectSid(searchResult);
            if (objectSid.Length > 0) {
                return new SecurityIdentifier(objectSid, 0).ToString();
            }


            var objectGuid = GetObjectGuid(searchResult);
            if (objectGuid.Length > 0) {
                var guid = new Guid(objectGuid);
                return guid.ToString();
            }

            // If GetDisplayName returns null, string concatenation treats it as empty, so the
            // message ends with the fixed prefix.
            throw new ObjectSidNotFoundException(GetDisplayName(searchResult));
        }

        public static string GetUserPrincipalName(this SearchResult searchResult) {
            if (HasProperty(searchResult, UserPrincipalNamePropertyName)) {
                return (string)searchResult.Properties[UserPrincipalNamePropertyName][0];
            }

            return null;
        }

        /// <summary>
        /// Checks for null before entering the iterator so the exception is raised at call time,
        /// not at the first MoveNext.
        /// </summary>
        public static IEnumerable<string> GetAlternativeEmailAddresses(this SearchResult searchResult) {
            if (searchResult == null) {
                throw new ArgumentNullException("searchResult");
            }

            return GetAlternativeEmailAddressesIterator(searchResult);
        }

        private static IEnumerable<string> GetAlternativeEmailAddressesIterator(SearchResult searchResult) {
            int proxyAddressesCount = searchResult.Properties[ProxyAddressesPropertyName].Count;
            for(int index = 0; index < proxyAddressesCount; index++) {
                var emailAddress = (string)searchResult.Properties[ProxyAddressesPropertyName][index];
                if (string.IsNullOrEmpty(emailAddress) == false
                    && emailAddress.StartsWith(SmtpPrefix, StringComparison.OrdinalIgnoreCase)) {
                    yield return emailAddress.Substring(SmtpPrefix.Length);
                }
            }
        }
    }
}
