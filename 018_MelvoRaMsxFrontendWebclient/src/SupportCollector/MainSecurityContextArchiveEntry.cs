/*
 * Presents the main security context as an archive item, with its Data string as content. The file
 * name is built from secctx, an optional b marker, the last modification date and a suffix taken
 * from the trimmed unique id. Invalid file name characters in the suffix are replaced by '_'.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class MainSecurityContextArchiveEntry
    {
        private readonly PostfixExtractor _postfixExtractor;

        public MainSecurityContextArchiveEntry(ObjAccess.SecurityContext securityContext, PostfixExtractor postfixExtractor)
        {
            _postfixExtractor =
                postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
            SecurityContext = securityContext ?? throw new ArgumentNullException(nameof(securityContext));
        }

        public ObjAccess.SecurityContext SecurityContext { get; }

        /// <summary>
        /// Unlike the other entry types, any '+' counts here, even a trailing one, and the backup
        /// id itself is not written into the name.
        /// </summary>
        public bool IsBackup => SecurityContext.UniqueId.Trim().Contains("+");

        public string Data => SecurityContext.Data;

        public string FileName
        {
            get
            {
                // For example, id "x+b1" gives secctxb-<date>.xml. A trailing '+' also adds the b
                // marker, but PostfixExtractor then finds no backup id and may still add a suffix
                // if a GUID is present.
                var sb = new StringBuilder("secctx");

                if (IsBackup)
                {
                    sb.Append("b");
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
            // The extension method trims the unique id before extraction. A blank id throws
            // ArgumentException here, so FileName fails.
            var value = _postfixExtractor.Extract(SecurityContext);

            if (!string.IsNullOrWhiteSpace(value))
            {
                var safeValue = Path.GetInvalidFileNameChars().Aggregate(value,
                    (current, invalidChar) => current.Replace(invalidChar, '_'));
                list.Add(safeValue);
            }

            return list;
        }
    }
}
