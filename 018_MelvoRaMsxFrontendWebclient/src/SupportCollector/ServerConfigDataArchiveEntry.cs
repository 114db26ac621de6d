/*
 * Presents one server configuration record as an archive item. ServerId, which is "srv-" plus the
 * GUID from the unique id, chooses the server subfolder. FileName joins a deployed or work prefix,
 * an optional backup id, the last modification date and a cleaned suffix. All parts are derived
 * from ConfigData.UniqueId on each access, and FileName throws unless the id starts with "srv-".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using MelvoRa.Cymerel;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class ServerConfigDataArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;

        private readonly PostfixExtractor _postfixExtractor;

        public ServerConfigDataArchiveEntry(TC.ConfigData configData, GuidExtractor guidExtractor,
            PostfixExtractor postfixExtractor)
        {
            ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
        }

        public TC.ConfigData ConfigData { get; }

        /// <summary>
        /// With no GUID in the id, this is the bare "srv-", so all such records share one folder.
        /// </summary>
        public string ServerId => $"srv-{_guidExtractor.Extract(ConfigData.UniqueId.Trim())}";

        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));

        public string Data => ConfigData.XmlData;

        public string FileName
        {
            get
            {
                var sb = new StringBuilder(GetFileNamePrefix());

                if (IsBackup)
                {
                    // For example, "srv-<guid>-wrk+b1" gives workb-b1-<date>.xml, where the b
                    // marker follows the prefix with no hyphen.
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

        private ServerConfigDataTypes GetConfigDataType()
        {
            // Only trailing whitespace is trimmed, so leading spaces fail the case-sensitive
            // "srv-" test. The plain Exception that follows surfaces from FileName.
            var uniqueId = ConfigData.UniqueId.TrimEnd();

            if (uniqueId.StartsWith("srv-"))
            {
                if (!uniqueId.Contains("-wrk"))
                {
                    return ServerConfigDataTypes.Deployed;
                }

                return ServerConfigDataTypes.Working;
            }

            throw new Exception("Unknown config type.");
        }

        private string GetFileNamePrefix()
        {
            // GetConfigDataType returns only these two values, so any other member throws.
            switch (GetConfigDataType())
            {
                case ServerConfigDataTypes.Deployed:
                    return "deployed";
                case ServerConfigDataTypes.Working:
                    return "work";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private IEnumerable<string> GetFileNameAppendix()
        {
            var list = new List<string>();
            // For example, "srv-<guid>-abc" yields "-abc", giving deployed-<date>--abc.xml.
            // Backups and ids that end at the GUID yield nothing.
            var value = _postfixExtractor.Extract(ConfigData);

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
