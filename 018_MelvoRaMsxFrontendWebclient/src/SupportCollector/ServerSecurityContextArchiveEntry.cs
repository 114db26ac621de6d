/*
 * Presents one server security context as an archive item. ServerId, which is "srv-" plus the GUID
 * from the unique id, chooses the server subfolder. FileName joins secctx, an optional backup id,
 * the last modification date and a cleaned suffix. Nothing checks that the id starts with "srv-",
 * and there is no deployed or work prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MelvoRa.Cymerel;
using ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class ServerSecurityContextArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;

        private readonly PostfixExtractor _postfixExtractor;

        public ServerSecurityContextArchiveEntry(SecurityContext securityContext, GuidExtractor guidExtractor,
            PostfixExtractor postfixExtractor)
        {
            SecurityContext = securityContext ?? throw new ArgumentNullException(nameof(securityContext));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
        }

        public SecurityContext SecurityContext { get; }

        /// <summary>
        /// The id is trimmed before matching; with no GUID, the result is the bare "srv-".
        /// </summary>
        public string ServerId => $"srv-{_guidExtractor.Extract(SecurityContext.UniqueId.Trim())}";

        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(SecurityContext.UniqueId));

        public string Data => SecurityContext.Data;

        public string FileName
        {
            get
            {
                var sb = new StringBuilder("secctx");

                if (IsBackup)
                {
                    // For example, "srv-<guid>+b1" gives secctxb-b1-<date>.xml. A trailing '+'
                    // alone adds no marker.
                    sb.Append("b-").Append(_guidExtractor.ExtractBackupId(SecurityContext.UniqueId));
                }

                sb.Append('-').Append(SecurityContext.LastModDate.AsString(false, false, false));

                foreach (var fileNameAppendix in GetFileNameAppendix())
                {
                    sb.Append('-').Append(fileNameAppendix);
                }

                sb.Append(".xml");
                return sb.ToString();
            }
        }

        private IEnumerable<string> GetFileNameAppendix()
        {
            var list = new List<string>();
            // Backups give an empty suffix because PostfixExtractor returns early. A blank unique
            // id throws ArgumentException.
            var value = _postfixExtractor.Extract(SecurityContext);

            if (!string.IsNullOrWhiteSpace(value))
            {
                // Replacing invalid characters with '_' keeps the suffix usable as part of the
                // entry name.
                var safeValue = Path.GetInvalidFileNameChars().Aggregate(value,
                    (current, invalidChar) => current.Replace(invalidChar, '_'));
                list.Add(safeValue);
            }

            return list;
        }
    }
}
