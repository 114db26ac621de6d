/*
 * Presents one main configuration record as an archive item, with the XML text as Data. The file
 * name comes from the record's unique id and last modification date. The backup state and name
 * suffix are both taken from the unique id through GuidExtractor and PostfixExtractor, and they
 * are recomputed on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class MainConfigDataArchiveEntry : IMainConfigArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;

        private readonly PostfixExtractor _postfixExtractor;

        public MainConfigDataArchiveEntry(TC.ConfigData configData, GuidExtractor guidExtractor,
            PostfixExtractor postfixExtractor)
        {
            ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor;
        }

        public TC.ConfigData ConfigData { get; }

        /// <summary>
        /// A record counts as a backup only when text follows the first '+' in its unique id; a
        /// trailing '+' alone does not count.
        /// </summary>
        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));

        public string Data => ConfigData.XmlData;

        public string FileName
        {
            get
            {
                // For example, unique id "x+b1" gives configDatab-b1-<date>.xml, with no hyphen
                // between the prefix and the b marker. PostfixExtractor returns empty for backups,
                // so backups never get a suffix.
                var sb = new StringBuilder("configData");

                if (IsBackup)
                {
                    sb.Append("b-").Append(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));
                }

                sb.Append('-').Append(ConfigData.LastModDate.AsString(false, false, false));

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
            // PostfixExtractor throws ArgumentException when the unique id is blank, so FileName
            // fails for such records.
            var value = _postfixExtractor.Extract(ConfigData);

            if (!string.IsNullOrWhiteSpace(value))
            {
                // Characters that are invalid in file names become '_', so the suffix can go into
                // an entry name. The list holds at most one element.
                var safeValue = Path.GetInvalidFileNameChars().Aggregate(value,
                    (current, invalidChar) => current.Replace(invalidChar, '_'));
                list.Add(safeValue);
            }

            return list;
        }
    }
}
