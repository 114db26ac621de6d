/*
 * Describes one tenant config data record as an archive entry: its XML text as Data, plus a file
 * name built from the record's identifier. The type is read from suffixes of UniqueId and chooses
 * both the name prefix and the extension. GuidExtractor supplies backup ids and guids for the
 * name, and PostfixExtractor supplies an optional suffix. FileName is recomputed on every read and
 * throws for identifiers without "tnt-".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.WebClient;

namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class TenantConfigDataArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;
        private readonly PostfixExtractor _postfixExtractor;

        /// <summary>
        /// tenantId must be non-blank. It is compared by guid with the record's UniqueId to decide
        /// whether the file name gets the record's own guid.
        /// </summary>
        public TenantConfigDataArchiveEntry(string tenantId, TC.ConfigData configData, GuidExtractor guidExtractor, PostfixExtractor postfixExtractor)
        {
            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }

            TenantId = tenantId;
            ConfigData = configData ?? throw new ArgumentNullException(nameof(configData));
            _guidExtractor = guidExtractor ?? throw new ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor ?? throw new ArgumentNullException(nameof(postfixExtractor));
        }

        public TC.ConfigData ConfigData { get; }

        public string TenantId { get; }

        /// <summary>
        /// A record counts as a backup when the extractor finds a non-blank backup id in its
        /// UniqueId.
        /// </summary>
        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));

        public string Data => ConfigData.XmlData;

        /// <summary>
        /// Layout: prefix, an optional "b-" plus backup id, then "-" and LastModDate, each appendix
        /// after a "-", and finally the extension. For example, a deployed, non-backup record of
        /// the current tenant with no postfix yields "deployed-" followed by its date text and
        /// ".xml". A license from another tenant gets "-" plus that tenant's guid before ".lic".
        /// </summary>
        public string FileName
        {
            get
            {
                var stringBuilder = new StringBuilder();

                var fileNamePrefix = GetFileNamePrefix();
                stringBuilder.Append(fileNamePrefix);

                if (IsBackup)
                {
                    stringBuilder.Append("b-").Append(_guidExtractor.ExtractBackupId(ConfigData.UniqueId));
                }

                stringBuilder.Append('-').Append(ConfigData.LastModDate.AsString());

                foreach (var appendix in GetFileNameAppendix())
                {
                    stringBuilder.Append('-').Append(appendix);
                }

                var fileNameExtension = GetFileNameExtension();
                stringBuilder.Append(fileNameExtension);

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Check order matters: "-wrk" anywhere in the id wins over the suffix checks, so an id
        /// that contains "-wrk" and ends in "-lic" is still a working copy. Trailing whitespace is
        /// trimmed first so EndsWith sees the real suffix. Ids matching no suffix count as
        /// deployed, while ids without "tnt-" throw.
        /// </summary>
        private TenantConfigDataType GetConfigDataType()
        {
            var uniqueId = ConfigData.UniqueId.TrimEnd();
            if (!uniqueId.Contains("tnt-"))
            {
                throw new Exception("Unsupported type");
            }

            if (uniqueId.Contains("-wrk")) return TenantConfigDataType.WorkingCopy;
            if (uniqueId.EndsWith("-clk")) return TenantConfigDataType.Clerk;
            if (uniqueId.EndsWith("-lic")) return TenantConfigDataType.License;
            if (uniqueId.EndsWith("-ldf")) return TenantConfigDataType.Ldif;
            if (uniqueId.EndsWith("-oac")) return TenantConfigDataType.ObjectAccess;

            return TenantConfigDataType.Deployed;
        }

        /// <summary>
        /// The record's guid is appended only for records not belonging to this tenant, or
        /// "unknown_id" when no guid can be extracted. A non-blank postfix follows, with every
        /// character invalid in file names replaced by '_'.
        /// </summary>
        private IEnumerable<string> GetFileNameAppendix()
        {
            var result = new List<string>();

            if (!IsFromCurrentTenant())
            {
                var id = _guidExtractor.Extract(ConfigData.UniqueId);

                result.Add(id == string.Empty ? "unknown_id" : id);
            }

            var postfix = _postfixExtractor.Extract(ConfigData);

            if (!string.IsNullOrWhiteSpace(postfix))
            {
                var normalizedPostfix = System.IO.Path.GetInvalidFileNameChars()
                                                      .Aggregate(postfix, (current, invalidChar) => current.Replace(invalidChar, '_'));

                result.Add(normalizedPostfix);
            }

            return result;
        }

        /// <summary>
        /// Compares the guids extracted from both ids ignoring case, so differing letter case or
        /// extra text around the guid still matches.
        /// </summary>
        private bool IsFromCurrentTenant()
        {
            var configDataId = _guidExtractor.Extract(ConfigData.UniqueId);

            return string.Equals(_guidExtractor.Extract(TenantId), configDataId, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This switch and the one in GetFileNameExtension map the same type values; a type missing
        /// from either reaches the default branch and throws.
        /// </summary>
        private string GetFileNamePrefix()
        {
            switch (GetConfigDataType())
            {
                case TenantConfigDataType.Deployed:
                    return "deployed";
                case TenantConfigDataType.WorkingCopy:
                    return "work";
                case TenantConfigDataType.License:
                    return "license";
                case TenantConfigDataType.Clerk:
                    return "clerk";
                case TenantConfigDataType.Ldif:
                    return "ldif";
                case TenantConfigDataType.ObjectAccess:
                    return "oac";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private string GetFileNameExtension()
        {
            switch (GetConfigDataType())
            {
                case TenantConfigDataType.Deployed:
                    return ".xml";
                case TenantConfigDataType.WorkingCopy:
                    return ".xml";
                case TenantConfigDataType.License:
                    return ".lic";
                case TenantConfigDataType.Clerk:
                    return ".xml";
                case TenantConfigDataType.Ldif:
                    return ".ldf";
                case TenantConfigDataType.ObjectAccess:
                    return ".xml";
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
