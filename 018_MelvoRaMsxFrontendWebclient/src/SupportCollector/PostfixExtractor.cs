/*
 * Returns whatever follows the GUID in a unique id, with known type markers removed, so that the
 * rest can be appended to a file name. It returns empty for backup ids, for ids without a GUID and
 * for ids that end at the GUID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class PostfixExtractor
    {
        private readonly GuidExtractor _guidExtractor;

        /// <summary>
        /// The markers are removed in list order with ordinal, case-sensitive Replace, which
        /// removes every occurrence; an uppercase "-WRK" stays in the result.
        /// </summary>
        private readonly IEnumerable<string> _typeExtensions = new List<string>
        {
            "-lic",
            "-wrk", // Working copy
            "-clk",
            "-ldf",
            "-oac"
        };

        public PostfixExtractor(GuidExtractor guidExtractor)
        {
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
        }

        public string Extract(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(value));
            }

            // Backup ids get no suffix at all, even when text follows the GUID.
            var backupId = _guidExtractor.ExtractBackupId(value);
            if (!string.IsNullOrWhiteSpace(backupId))
            {
                return string.Empty;
            }

            var id = _guidExtractor.Extract(value);
            if (string.IsNullOrWhiteSpace(id))
            {
                return string.Empty;
            }

            var idPos = value.IndexOf(id, StringComparison.CurrentCultureIgnoreCase);

            // Nothing after the GUID means no suffix; the +1 makes a GUID that ends the string
            // return empty.
            if (idPos == -1 || idPos + id.Length + 1 > value.Length)
            {
                return string.Empty;
            }

            // For example, "srv-<guid>-wrk-x" leaves "-wrk-x", which becomes "-x"; the leading
            // hyphen is kept.
            return _typeExtensions.Aggregate(value.Substring(idPos + id.Length),
                (current, typeExtension) => current.Replace(typeExtension, ""));
        }
    }
}
