/*
 * Holds one LDIF record as LdifParser builds it. It keeps the DN, a case-insensitive field map,
 * the aliases the record claimed, type flags, member lists and the file lines it spans. The parser
 * fills the item line by line, and then LDIF User and Group wrap it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MelvoRa.Msx.Directory.LDIF
{
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    internal class LdifItem
    {
        /// <summary>
        /// Name tries these fields first, then the first DN component, then these mail fields, and
        /// finally the raw DN.
        /// </summary>
        private static readonly string[] DisplayNameFieldsBeforeDn = { "displayname", "cn" };
        private static readonly string[] DisplayNameFieldsAfterDn = { "mail" };
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> _members;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<string> _memberOf;
        /// <summary>
        /// Stays 0 until SetEnd runs, and then the debugger view shows only the start line.
        /// </summary>
        private int _end;
        /// <summary>
        /// The parser sets this to false when a second dn line appears, and then drops the item.
        /// </summary>
        internal bool IsValid { get; set; } = true;
        public List<KeyValuePair<string, string>> Aliases { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// A repeated key does not throw here: its new value is appended after "; ". For example,
        /// description "a" and then "b" give "a; b". Because Add hides the base method with new
        /// instead of overriding it, appending happens only through an AppendingDictionary-typed
        /// reference, and the indexer setter replaces values.
        /// </summary>
        public class AppendingDictionary : Dictionary<string, string>
        {

            public AppendingDictionary() : base(StringComparer.InvariantCultureIgnoreCase)
            {

            }

            public new void Add(string key, string value)
            {
                if (ContainsKey(key))
                {
                    var entry = key;
                    this[entry] = this[entry] + "; " + value;
                }
                else { base.Add(key, value); }
            }
        }


        public AppendingDictionary Fields { get; } = new AppendingDictionary();

        internal LdifItem(int lineno)
        {
            Start = lineno;
        }

        public string DN { get; internal set; }


        public string Name
        {
            get
            {
                foreach (string key in DisplayNameFieldsBeforeDn)
                {
                    if (Fields.ContainsKey(key)) return Fields[key];
                }

                // DN must be set before Name is read. For example, DN "CN=Jane Doe,OU=Staff" with
                // no displayname or cn field gives "Jane Doe". Only the text between the first and
                // second '=' of the first component is kept.
                var dnvalues = DN.Split(new[] { ',' })[0].Split(new[] { '=' });

                if (dnvalues.Length > 1)
                {
                    return dnvalues[1];
                }

                foreach (string key in DisplayNameFieldsAfterDn)
                {
                    if (Fields.ContainsKey(key)) return Fields[key];
                }

                return DN;
            }
        }
        public string Mail { get; internal set; }

        public bool IsGroup { get; internal set; }
        public bool IsContact { get; internal set; }
        public bool IsComputer { get; internal set; }

        public bool IsLocal { get; internal set; }
        public List<string> Members
        {
            get
            {
                // Both lists are created on first access, so they are never null, and items with
                // no members allocate nothing.
                return _members ?? (_members = new List<string>());
            }
        }

        public List<string> MemberOf
        {
            get
            {
                return _memberOf ?? (_memberOf = new List<string>());
            }
        }

        internal void SetEnd(int lineno)
        {
            _end = lineno;
        }

        public int Start { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string DebuggerDisplayString
        {
            get
            {
                // Shows "12-18" once SetEnd has run, and just "12" before that.
                var lines = $"{Start}" + (_end != 0 ? $"-{_end}" : "");
                if (DN == null || Name == null) return $"(NULL) ({lines})";


                return $"{(IsGroup ? "Group" : (IsContact ? "Contact" : "User"))}: {Name} ({lines})" + (IsValid ? "" : " [INVALID]");
            }

        }
    }
}
