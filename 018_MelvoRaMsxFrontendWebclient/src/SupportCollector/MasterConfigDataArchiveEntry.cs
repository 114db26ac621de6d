/*
 * Presents one master configuration record as an archive item. MasterId, which is "mc-" plus the
 * GUID in the unique id, chooses the configs subfolder. FileName joins a deployed or work prefix,
 * an optional backup id, the last modification date and a cleaned suffix. Every part is recomputed
 * from ConfigData.UniqueId on each access, and FileName throws unless the id starts with "mc-".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class MasterConfigDataArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;

        private readonly PostfixExtractor _postfixExtractor;

        public MasterConfigDataArchiveEntry(TC.ConfigData configData, GuidExtractor guidExtractor,
            PostfixExtractor postfixExtractor)
        {
            ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
        }

        public TC.ConfigData ConfigData { get; }

        /// <summary>
        /// If no GUID is found, the result is just "mc-", so all such records share one folder.
        /// </summary>
        public string MasterId => $"mc-{_guidExtractor.Extract(ConfigData.UniqueId.Trim())}";

        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));

        public string Data => ConfigData.XmlData;

        public string FileName
        {
            get
            {
                var sb = new StringBuilder(GetFileNamePrefix());

                if (IsBackup)
                {
                    // For example, "mc-<guid>+b1" gives deployedb-b1-<date>.xml, with no hyphen
                    // between the prefix and the b marker.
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

        private MasterConfigDataTypes GetConfigDataType()
        {
            // Only trailing whitespace is removed, so a leading space fails the case-sensitive
            // "mc-" test and makes FileName throw.
            var uniqueId = ConfigData.UniqueId.TrimEnd();

            if (uniqueId.StartsWith("mc-"))
            {
                // The "-wrk" search covers the whole id, including any backup text after the '+'.
                if (!uniqueId.Contains("-wrk"))
                {
                    return MasterConfigDataTypes.Deployed;
                }

                return MasterConfigDataTypes.Working;
            }

            throw new Exception("Unknown config type.");
        }

        private IEnumerable<string> GetFileNameAppendix()
        {
            var list = new List<string>();
            // For example, "mc-<guid>-abc" yields "-abc", so the name ends in
            // deployed-<date>--abc.xml. "mc-<guid>-wrk" yields nothing, because -wrk is stripped.
            var value = _postfixExtractor.Extract(ConfigData);

            if (!string.IsNullOrWhiteSpace(value))
            {
                var safeValue = Path.GetInvalidFileNameChars().Aggregate(value,
                    (current, invalidChar) => current.Replace(invalidChar, '_'));
                list.Add(safeValue);
            }

            return list;
        }

        private string GetFileNamePrefix()
        {
            // GetConfigDataType returns only these two values, so the default branch throws only
            // if it ever returns another member.
            switch (GetConfigDataType())
            {
                case MasterConfigDataTypes.Deployed:
                    return "deployed";
                case MasterConfigDataTypes.Working:
                    return "work";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
