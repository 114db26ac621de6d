/*
 * Reads every attribute of the first matching user into a map from attribute name to string
 * values, with names compared case-insensitively. The entry's property cache is reloaded and each
 * value is converted by its kind: the SID to its string form, the two GUID attributes to GUID
 * text, other binary data to Base64, dates through SellenorDateTime, and booleans, strings, ints
 * and longs to text. An attribute holding any other kind of value is left out entirely. Results
 * after the first are only counted, so that the Properties getter can warn.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Diagnostics;
using System.Security.Principal;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;

namespace MelvoRa.Msx.Directory.AD.Collectors
{
    class UserPropertiesCollector : AbstractCollector
    {
        /// <summary>
        /// Counts every result. Only the result that arrives while the count is 0 is read.
        /// </summary>
        int _count;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Dictionary<string, List<string>> _properties =
            new Dictionary<string, List<string>>(System.StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Attributes whose byte values are rendered as GUID text instead of Base64. Names match
        /// regardless of case.
        /// </summary>
        private static readonly HashSet<string> GuidFields = 
            new HashSet<string>((System.StringComparer.InvariantCultureIgnoreCase))
        {
            "objectguid",
            "msexchmailboxguid",
        };

        public UserPropertiesCollector(Configuration configuration)
            : base(configuration, false)
        {
            DirectorySearchRoot = configuration.DirectorySearchRootUsers;
            DirectorySearchRootExplicitlySet = configuration.DirectorySearchRootUserExplicitlySet;
            DirectorySearchFilter = configuration.ADFilterUser;
            SearchingFor = "user";
            ObjectClasses.Add("user");
        }

        /// <summary>
        /// Returns the same dictionary on every read. When several users matched, it warns without
        /// saying which one was read.
        /// </summary>
        public Dictionary<string, List<string>> Properties
        {
            get
            {
                if (_count > 1)
                {
                    Logging.Warn(StatusDomains.ActiveDirectoryTextResolver,
                        $"Found {_count} {SearchingFor}s.");
                }
                return _properties;
            }
        }
        
        protected override void Add(SearchResult searchResult)
        {
            // Post-increment: the first call compares 0 and carries on, while every later call
            // sees 1 or more and returns, still raising the count.
            if (_count++ != 0)
            {
                return;
            }

            if (searchResult.Properties.PropertyNames == null)
            {
                return;
            }

            // RefreshCache loads the entry's attributes from the directory, so the map is built
            // from the entry, not from the attributes the search returned.
            DirectoryEntry entry = searchResult.GetDirectoryEntry();
            entry.RefreshCache();
            foreach (string propertyName in entry.Properties.PropertyNames)
            {
                PropertyValueCollection propertyValues = entry.Properties[propertyName];
                // Attributes without values get no key at all.
                if (propertyValues.Count == 0)
                {
                    continue;
                }
                List<string> values = new List<string>();
                bool skipped = false;
                foreach (object propertyValue in propertyValues)
                {
                    // Null values are skipped. An attribute whose values are all null is stored
                    // with an empty list.
                    if (propertyValue == null)
                    {
                        continue;
                    }

                    string content;
                    if (string.Equals(propertyName, "objectsid", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // This check comes before the general byte[] case, so a SID becomes text
                        // such as S-1-5-21-… rather than Base64.
                        SecurityIdentifier securityIdentifier = new SecurityIdentifier((byte[])propertyValue, 0);
                        content = securityIdentifier.Value;
                    }
                    else if (GuidFields.Contains(propertyName))
                    {
                        // Needs exactly 16 bytes. The result is lower-case 8-4-4-4-12 text, unlike
                        // the upper-case LegacyIdentifier in SingleGroupCollector.
                        System.Guid guid = new System.Guid((byte[]) propertyValue);
                        content = guid.ToString("D");
                    }
                    else if (propertyValue is byte[])
                    {
                        var binary = (byte[])propertyValue;
                        // Example: the bytes 01 02 03 become "AQID".
                        content = System.Convert.ToBase64String(binary);
                    } 
                    else if (propertyValue is System.DateTime)
                    {
                        var dateTime = new SellenorDateTime((System.DateTime)propertyValue, false);
                        content = dateTime.AsString(false, true);
                    } 
                    else if (propertyValue is bool)
                    {
                        // Written out explicitly because bool.ToString yields "True" and "False".
                        content = (bool)propertyValue ? "true" : "false";
                    }
                    else if (propertyValue is string || propertyValue is int || propertyValue is long)
                    {
                        content = propertyValue.ToString();
                    }
                    else // unknown type
                    {
                        // A single value of an unhandled kind, such as a COM object, drops the
                        // whole attribute, including the values already converted before it.
                        skipped = true;
                        break;
                    }
                    values.Add(content);
                }

                if (!skipped)
                {
                    // Assigning through the indexer overwrites, so a name that appears twice keeps
                    // only the last value list.
                    _properties[propertyName] = values;
                }
            }
        }
    }
}
