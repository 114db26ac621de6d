/*
 * Read-only view of a parsed LdifItem that is a group. Name, DN, Mail and both membership lists
 * read straight through to the item, so they always match it. UniqueId takes the configured
 * alternative field when that field is set, is not "dn" and exists on the item; otherwise it
 * derives the id from the DN. User.GetIdentifier uses the same rule. Fields matches keys without
 * regard to case, and a repeated attribute yields its values joined by "; ".
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    internal class Group
    {
        private readonly string _alternativeIdentifierField;
        readonly LdifItem _item;

        internal Group(LdifItem item, string alternativeIdentifierField)
        {
            _item = item;
            _alternativeIdentifierField = alternativeIdentifierField;
        }

        internal string Name => _item.Name;

        internal string DN => _item.DN;

        internal string UniqueId
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_alternativeIdentifierField) && !_alternativeIdentifierField.Equals("dn", StringComparison.InvariantCultureIgnoreCase) && _item.Fields.ContainsKey(_alternativeIdentifierField))
                    return _item.Fields[_alternativeIdentifierField];

                return DirectoryServices.CreateIdentifierFromDN(_item.DN);
            }

        }

        internal string Mail => _item.Mail;

        internal List<string> MemberOf => _item.MemberOf;
        internal List<string> Members => _item.Members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string DebuggerDisplayString =>
            $"LDIF Group: {_item.Name}{(_item.Mail != null ? $" ({_item.Mail})" : "")}";
    }
}
