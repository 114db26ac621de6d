/*
 * Describes one tenant security context as an archive entry, exposing its Data and a file name
 * that starts with "secctx" and ends in ".xml". The name uses the same parts as the tenant config
 * data entry: an optional backup id, the last modification date, the record's guid when it belongs
 * to another tenant, and a sanitized postfix.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigUpdate.WebClient;

// ReSharper disable once InconsistentNaming
namespace MelvoRa.Msx.Frontend.Webclient.SupportCollector
{
    public class TenantSecurityContextArchiveEntry : ITenantSecurityContextArchiveEntry
    {
        private readonly GuidExtractor _guidExtractor;
        private readonly PostfixExtractor _postfixExtractor;

        /// <summary>
        /// tenantId must be non-blank, and securityContext and both extractors must be non-null.
        /// </summary>
        public TenantSecurityContextArchiveEntry(string tenantId, ObjAccess.SecurityContext securityContext, GuidExtractor guidExtractor, PostfixExtractor postfixExtractor)
        {
            if (string.IsNullOrWhiteSpace(tenantId))
            {
                throw new System.ArgumentException("Value cannot be null or whitespace.", nameof(tenantId));
            }

            TenantId = tenantId;
            SecurityContext = securityContext ?? throw new System.ArgumentNullException(nameof(securityContext));
            _guidExtractor = guidExtractor ?? throw new System.ArgumentNullException(nameof(guidExtractor));
            _postfixExtractor = postfixExtractor ?? throw new System.ArgumentNullException(nameof(postfixExtractor));
        }

        public ObjAccess.SecurityContext SecurityContext { get; }

        public string TenantId { get; }

        /// <summary>
        /// True when a non-blank backup id can be extracted from UniqueId.
        /// </summary>
        public bool IsBackup => !string.IsNullOrWhiteSpace(_guidExtractor.ExtractBackupId(SecurityContext.UniqueId));

        public string Data => SecurityContext.Data;

        /// <summary>
        /// Recomputed on each read, so the extractors run again every time. For a non-backup
        /// context of the current tenant without a postfix, the name is "secctx-" plus the date
        /// text plus ".xml".
        /// </summary>
        public string FileName
        {
            get
            {
                var stringBuilder = new StringBuilder("secctx");

                if (IsBackup)
                {
                    stringBuilder.Append("b-").Append(_guidExtractor.ExtractBackupId(SecurityContext.UniqueId));
                }

                stringBuilder.Append('-').Append(SecurityContext.LastModDate.AsString());

                foreach (var appendix in GetFileNameAppendix())
                {
                    stringBuilder.Append('-').Append(appendix);
                }

                stringBuilder.Append(".xml");

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// Adds the context's guid, or "unknown_id" if none is found, only when it differs from the
        /// tenant's. A non-blank postfix follows, with characters invalid in file names replaced by
        /// '_'.
        /// </summary>
        private IEnumerable<string> GetFileNameAppendix()
        {
            var result = new List<string>();

            if (!IsFromCurrentTenant())
            {
                var id = _guidExtractor.Extract(SecurityContext.UniqueId);

                result.Add(id == string.Empty ? "unknown_id" : id);
            }

            var postfix = _postfixExtractor.Extract(SecurityContext);

            if (!string.IsNullOrWhiteSpace(postfix))
            {
                var normalizedPostfix = System.IO.Path.GetInvalidFileNameChars()
                                                      .Aggregate(postfix, (current, invalidChar) => current.Replace(invalidChar, '_'));

                result.Add(normalizedPostfix);
            }

            return result;
        }

        /// <summary>
        /// Case-insensitive comparison of the guids extracted from the context id and from the
        /// tenant id.
        /// </summary>
        private bool IsFromCurrentTenant()
        {
            var configDataId = _guidExtractor.Extract(SecurityContext.UniqueId);

            return string.Equals(_guidExtractor.Extract(TenantId), configDataId, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
