/*
 * Directory User built from one LdifItem. The item constructor copies the display name,
 * identifier, DN, mail and smtp aliases into the base properties once. MemberOf and Fields keep
 * reading through to the item. A User made with the parameterless constructor has no item, so
 * MemberOf, Fields and the debugger view are only usable on instances from the item constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    internal class User : MelvoRa.Msx.Directory.User
    {
        private readonly LdifItem _item;



        public User()
        {

        }

        internal User(LdifItem item, string alternativeIdentifierField) : base(item.DN)
        {
            DisplayName = GetDisplayName(item);
            UniqueId = GetIdentifier(item, alternativeIdentifierField);
            DistinguishedName = item.DN;
            Email = item.Mail;
            AltEmail = ExtractSmtpAliases(item);

            _item = item;
        }

        internal List<string> MemberOf => _item.MemberOf;

        internal Dictionary<string, string> Fields => _item.Fields;

        /// <summary>
        /// Picks the aliases typed smtp, without regard to case, from both mail lines and "SMTP:"
        /// proxy addresses. For example, mail a@x plus proxy "SMTP:a@x" yields a@x once, because
        /// AddAlias ignored the repeat by the same item.
        /// </summary>
        private string[] ExtractSmtpAliases(LdifItem item)
        {
            var smtpAddresses = new List<string>();
            foreach (var kvp in item.Aliases)
            {
                if (string.Equals("smtp", kvp.Key, StringComparison.InvariantCultureIgnoreCase))
                {
                    smtpAddresses.Add(kvp.Value);
                }
            }
            return smtpAddresses.ToArray();
        }

        private static string GetDisplayName(LdifItem item)
        {
            // Falls back to the DN when Name is null.
            return item.Name ?? item.DN;
        }

        /// <summary>
        /// Same rule as LDIF Group.UniqueId. With "employeeID" configured and present, that field's
        /// value is used. With "DN" in any case, or a missing field, the identifier is derived from
        /// the DN.
        /// </summary>
        private static string GetIdentifier(LdifItem item, string alternativeIdentifierField)
        {
            if (!string.IsNullOrWhiteSpace(alternativeIdentifierField) && !alternativeIdentifierField.Equals("dn", StringComparison.InvariantCultureIgnoreCase) && item.Fields.ContainsKey(alternativeIdentifierField))
                return item.Fields[alternativeIdentifierField];

            return DirectoryServices.CreateIdentifierFromDN(item.DN);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string DebuggerDisplayString =>
            $"LDIF User: {_item.Name}{(_item.Mail != null ? $" ({_item.Mail})" : "")}";
    }
}
