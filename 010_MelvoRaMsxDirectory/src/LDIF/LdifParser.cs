/*
 * Parses a whole LDIF file into LdifItems inside its constructor. The constructor walks its own
 * GetEnumerator, and a blank line closes each record. Within a record, each "key: value" line goes
 * to Add, which requires the first key to be dn. Add routes known attributes to the item's
 * properties and aliases, and stores other attributes only when configured to. Base64 values are
 * decoded, URL values are refused, and a rejected line makes the rest of its record be skipped.
 * Aliases are checked against every earlier record, and the constructor logs a summary of the
 * duplicates at the end. Only valid items reach Items, in file order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MelvoRa.Cymerel.Util;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("LDIF: {Items.Count} item(s) in file {_config.Filename}")]
    internal class LdifParser
    {
        readonly Configuration _config;
        const string StatusDomain = "LDIF Parser";

        const string MatchDn = "dn";
        const string MatchMail = "mail";
        const string MatchMember = "member";
        const string MatchClass = "objectClass";
        const string MatchProxy = "proxyAddresses";
        const string MatchLegacy = "legacyExchangeDN";
        const string MatchHome = "msExchHomeServerName";
        const string MatchMemberof = "memberOf";

        const string MatchValueContact = "contact";
        const string MatchValueComputer = "computer";
        const string MatchValueGroup = "group";
        const string MatchValueUser = "user";

        const string AliasTypeDn = "dn";
        const string AliasTypeLegacy = "legacy";
        const string AliasTypeSmtp = "smtp";

        /// <summary>
        /// Only records that stayed valid are here, in the order they appear in the file.
        /// </summary>
        public List<LdifItem> Items { get; } = new List<LdifItem>();
        private static readonly char[] TrimChars = { ' ', '\t' };
        /// <summary>
        /// Maps each claimed alias to the first item that claimed it, without regard to case. DN,
        /// smtp, legacy and proxy types share this one map, so the same text under two types still
        /// counts as a duplicate.
        /// </summary>
        readonly Dictionary<string, LdifItem> _seenAliases = new Dictionary<string, LdifItem>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Each duplicated alias is listed once and feeds the summary warning at the end of the
        /// constructor.
        /// </summary>
        private readonly List<string> _duplicateAliases = new List<string>();
        public LdifParser(Configuration cfg)
        {
            _config = cfg;
            LdifItem currentItem = null;
            // Set when Add rejects a line. The remaining lines of that record are then ignored
            // until the next blank line.
            bool skippingItem = false;

            // foreach works here because GetEnumerator is public, even though the class declares
            // no IEnumerable. The iterator is disposed when the loop ends, which closes the file.
            foreach (LdifLine line in this)
            {
                // A blank line ends the current record: its end line is set, and it is added if
                // still valid.
                if (string.IsNullOrWhiteSpace(line.Line))
                {
                    if (currentItem != null)
                    {
                        currentItem.SetEnd(line.LineNumber);
                        Add(currentItem);
                        currentItem = null;
                    }
                    skippingItem = false;

                    continue;
                }
                if (skippingItem)
                    continue;

                // Continuation lines are already folded, so a whole folded comment is dropped
                // here.
                if (line.Line.StartsWith("#"))
                    continue;

                // The line is split at the first colon only, so "mail: a:b" gives key "mail" and
                // value " a:b". A line without any colon is dropped without a log entry.
                string[] parts = line.Line.Split(new[] { ":" }, 2, StringSplitOptions.None);
                if (2 > parts.Length)
                {
                    continue;
                }

                string key = parts[0], value = parts[1];

                // Attribute options after ';' are cut off, so "cn;lang-de" is stored under "cn"
                // and its value is appended to any plain cn value.
                string[] keys = key.Split(new[] { ";" }, 2, StringSplitOptions.None);
                var language = string.Empty;
                if (1 < keys.Length)
                {
                    key = keys[0];
                    language = keys[1];
                }

                // A "::" value is never whitespace, because it keeps its leading ':', so base64
                // lines pass this check.
                if (string.IsNullOrWhiteSpace(value))
                {
                    var reason = "Value is empty";
                    var msg = $"Ignoring LDIF entry: {reason} (line {line.LineNumber} in {cfg.Filename})";
                    Logging.Warn(StatusDomain, msg);
                    continue;
                }

                // Assert that there is no URL request (e.g. <file:///photo.jpg)
                var isUrls = value.TrimStart(TrimChars)[0] == '<';
                if (isUrls)
                {
                    var msg1 = $"Line {line.LineNumber}: Unsupported LDIF URL found, ignoring ('{key}: {value}')";
                    Logging.Error(StatusDomain, msg1);
                    continue;
                }

                // Assert that it is not a :: key (base64 decoding)
                var isBinary = value[0] == ':';
                // In the "key:: data" form the split leaves the second colon at the start of
                // value. That colon and the following spaces and tabs are removed before decoding.
                if (isBinary)
                {
                    value = value.Substring(1).TrimStart(TrimChars);
                    try
                    {
                        var data = Services.FromBase64String(value);
                        var binValue = Encoding.UTF8.GetString(data);
                        // Bytes that are not valid UTF-8 show up as U+FFFD, and any control
                        // character counts too, so text containing a newline also keeps its base64
                        // form.
                        bool hasControlChars = binValue.Contains('\uFFFD') || binValue.Any(char.IsControl);

                        if (hasControlChars)
                        {
                            var msg = $"Line {line.LineNumber}: Binary format found: {line.Line}";
                            Logging.Info(StatusDomain, msg);
                            binValue = value;
                        }

                        // The decoded or kept value goes to Add directly; the continue skips the
                        // plain path below, which would trim the value again.
                        skippingItem = !Add(ref currentItem, key, binValue, line.LineNumber);
                        continue;
                    }
                    catch (FormatException fe)
                    {
                        var msg = $"Line {line.LineNumber}: FormatException from DecodeBase64 ('{fe.Message}'). Skipping line: {line.Line}";
                        Logging.Error(StatusDomain, msg);
                        continue;
                    }
                }

                // Only leading spaces and tabs are removed; trailing whitespace stays in the
                // value.
                skippingItem = !Add(ref currentItem, key, value.TrimStart(TrimChars), line.LineNumber);
            }
            // Handles a last record that has no blank line after it.
            if (currentItem != null)
            {
                Add(currentItem);
            }

            if (_duplicateAliases.Count > 0)
            {
                // The log lists at most 20 of the duplicated aliases, but the count covers all of
                // them.
                var abbreviatedDuplicates = string.Join(";", _duplicateAliases.Take(20));
                var msg = $"{_duplicateAliases.Count} duplicate address(es) in LDIF file: {_config.Filename}: {abbreviatedDuplicates}";
                Logging.Warn(StatusDomain, msg);
            }
        }

        /// <summary>
        /// Each call opens the file again through a new iterator.
        /// </summary>
        public IEnumerator<LdifLine> GetEnumerator()
        {
            return new LdifIterator(_config.Filename);
        }

        /// <summary>
        /// Returns false to make the constructor skip the rest of the record. Key comparisons here
        /// are case-sensitive, so "DN" or "Mail" does not match: "DN" is refused as a first line,
        /// and "Mail" falls to the default case.
        /// </summary>
        private bool Add(ref LdifItem item, string key, string value, int lineno)
        {

            if (item == null)
            {
                if (key != MatchDn)
                {
                    var info = $"Ignoring LDIF entry: {"DN expected"} (line {lineno} in {_config.Filename})";
                    Logging.Warn(StatusDomain, info);
                    return false;
                }

                // The dn value is both the item's DN and its first alias, under type "dn".
                item = new LdifItem(lineno) { DN = value };
                AddAlias(item, AliasTypeDn, value, lineno);
                item.Fields.Add(key, value);
                return true;
            }
            switch (key)
            {
                // A second dn line means the blank separator is missing. The item is marked
                // invalid and dropped when the record closes.
                case MatchDn:
                    var info = $"Ignoring LDIF entry: {"No DN expected"} (line {lineno} in {_config.Filename})";
                    Logging.Warn(StatusDomain, info);
                    item.IsValid = false;
                    return false;
                case MatchMail:
                    var foundMail = "Mail for " + item.DN + ": '" + value + "'";
                    Logging.Debug(StatusDomain, foundMail);
                    // With several mail lines the last one becomes Mail. Every one is claimed as
                    // an smtp alias and appended in Fields.
                    item.Mail = value;
                    AddAlias(item, AliasTypeSmtp, value, lineno);
                    item.Fields.Add(key, value);
                    break;
                case MatchMember:
                    // A single member line makes the record a group, whatever its objectClass
                    // says.
                    item.IsGroup = true;
                    var foundMember = "Member to " + item.DN + ": '" + value + "'";
                    Logging.Debug(StatusDomain, foundMember);
                    item.Members.Add(value);
                    item.Fields.Add(key, value);
                    break;
                case MatchMemberof:
                    var foundMemberOf = "Member of " + item.DN + ": '" + value + "'";
                    Logging.Debug(StatusDomain, foundMemberOf);
                    item.MemberOf.Add(value);
                    item.Fields.Add(key, value);
                    break;
                case MatchProxy:
                    if (!_config.FCT_IgnoreProxyAddresses)
                    {
                        // "SMTP:a@b" gives alias type "SMTP" and alias "a@b". A value without a
                        // colon is stored as a field but claims no alias. When
                        // FCT_IgnoreProxyAddresses is set, the value is still stored and only
                        // aliasing is skipped.
                        var vv = value.Split(new[] { ':' }, 2, StringSplitOptions.None);

                        if (2 == vv.Length)
                        {
                            var aliasType = vv[0];
                            var alias = vv[1];
                            AddAlias(item, aliasType, alias, lineno);
                        }
                    }
                    item.Fields.Add(key, value);
                    break;
                case MatchLegacy:
                    AddAlias(item, AliasTypeLegacy, value, lineno);
                    item.Fields.Add(key, value);
                    break;
                case MatchClass:
                    // objectClass usually repeats, and each line is checked on its own. Flags are
                    // only ever set, never cleared. Any value other than these four, such as
                    // "top", logs two warnings, and a record with no flag set counts as a user.
                    if (System.String.Equals(value, MatchValueContact, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var foundContact = "Is a contact: " + item.DN;
                        Logging.Debug(StatusDomain, foundContact);
                        item.IsContact = true;
                    }
                    else if (System.String.Equals(value, MatchValueGroup, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var foundGroup = "Is a group: " + item.DN;
                        Logging.Debug(StatusDomain, foundGroup);
                        item.IsGroup = true;
                    }
                    else if (System.String.Equals(value, MatchValueComputer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var foundComputer = "Is a computer: " + item.DN;
                        Logging.Debug(StatusDomain, foundComputer);
                        item.IsComputer = true;
                    }
                    else if (!System.String.Equals(value, MatchValueUser, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Logging.Warn(StatusDomain, "Has an unknown objectClass (" + value + "): " + item.DN);
                        Logging.Warn(StatusDomain, "Must be user: " + item.DN);
                    }
                    item.Fields.Add(key, value);
                    break;
                case MatchHome:
                    // FCT_LOCALServer is a regular expression matched case-insensitively and
                    // without anchors, so a pattern matching any part of the server name marks the
                    // item local.
                    if (this.IsEqualPat(_config.FCT_LOCALServer, value))
                    {
                        var foundLocal = "Is local: " + item.DN + " (" + value + ")";
                        item.IsLocal = true;
                        Logging.Debug(StatusDomain, foundLocal);
                    }
                    else
                    {
                        var foundRemote = "Is not local: " + item.DN + " (" + value + ", " + _config.FCT_LOCALServer + ")";
                        Logging.Debug(StatusDomain, foundRemote);
                    }

                    item.Fields.Add(key, value);
                    break;
                default:
                    // Attributes without a case above are kept only when FCT_CacheAttrib is set.
                    // dn, mail, member, memberOf, proxyAddresses, legacyExchangeDN, objectClass
                    // and the home server field are always kept.
                    if (_config.FCT_CacheAttrib)
                        item.Fields.Add(key, value);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The first item to claim an alias keeps it. A later claim by another item is logged and
        /// recorded once as a duplicate, and it is not added to that item's Aliases. A repeat by
        /// the same item is ignored without a log entry.
        /// </summary>
        private void AddAlias(LdifItem item, string type, string alias, int lineno)
        {
            if (_seenAliases.ContainsKey(alias))
            {
                if (item != _seenAliases[alias])
                {
                    var msg = $"Duplicate LDIF address for user '{item.DN}': {alias} (line {lineno} in {_config.Filename})";
                    Logging.Warn(StatusDomain, msg);
                    if (!_duplicateAliases.Contains(alias, StringComparer.InvariantCultureIgnoreCase))
                        _duplicateAliases.Add(alias);
                }

                return;
            }

            _seenAliases[alias] = item;
            item.Aliases.Add(new KeyValuePair<string, string>(type, alias));
        }

        /// <summary>
        /// Records made invalid by a stray dn line end here and never reach Items.
        /// </summary>
        private void Add(LdifItem item)
        {
            if (!item.IsValid) return;
            Items.Add(item);
        }

        private bool IsEqualPat(string pattern, string name)
        {
            // An empty pattern or name never matches. Without this check an empty pattern would
            // match every name.
            if ((pattern.Length == 0) || (name.Length == 0)) return false;
            if (Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase)) return true;

            return false;
        }
    }
}
