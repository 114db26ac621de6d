/*
 * Builds directory init parameters from a DirectoryConnection poco for a connection check. The
 * schema argument picks the AD or Azure branch by comparison with the two class schemas, and any
 * other schema raises ExceptionNotImplemented. Required fields are checked first, and
 * ExceptionBadRequest is thrown when they are missing. In the AD branch, missing filters, roots,
 * server lists and flags fall back to empty strings, empty lists or false, and search depths are
 * clamped to int.MaxValue. Properties that the chosen branch does not assign keep their default
 * values.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using ExceptionNotImplemented = MelvoRa.Msx.Frontend.Webclient.Exceptions.ExceptionNotImplemented;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
    public class DirectoryInitParametersByPoco : DirectoryInitParameters
    {
        public DirectoryInitParametersByPoco(TNT.Poco.DirectoryConnection poco, SellenorRFLSchema schema,
                                             string consentAppId, string consentAppSecretKey)
        {
            // The branch is chosen by the schema argument alone, not by anything stored in the
            // poco.
            if (schema == TNT.DirectoryConnectionAD.ClassSchema)
            {
                // Missing credentials or a missing depth reject the request before any property is
                // assigned, while ADServers, ADFilter and ADRoot may be absent.
                if (string.IsNullOrEmpty(poco.ADUser) || string.IsNullOrEmpty(poco.ADPassword) || !poco.ADGroupSearchDepth.HasValue)
                {
                    throw new ExceptionBadRequest("Must supply ADUser, ADPassword and ADGroupSearchDepth for AD connection check");
                }
                DirectoryType = "AD";
                // The single ADFilter feeds both the user filter and the group filter, and ADRoot
                // feeds both roots in the same way; the account forest values below follow the
                // same pairing.
                ADFilterGroup = poco.ADFilter ?? string.Empty;
                ADFilterUser = poco.ADFilter ?? string.Empty;
                ADPassword = poco.ADPassword;
                ADRootGroup = poco.ADRoot ?? string.Empty;
                ADRootUser = poco.ADRoot ?? string.Empty;
                ADServers = poco.ADServers ?? new List<string>();
                ADUser = poco.ADUser;
                // Values above int.MaxValue are clamped, so 5000000000 becomes 2147483647, while a
                // depth of 3 is cast through unchanged as 3.
                ADGroupSearchDepth = poco.ADGroupSearchDepth.Value > int.MaxValue ? int.MaxValue : (int) poco.ADGroupSearchDepth.Value;
                LdapOverSsl = poco.LdapOverSsl ?? false;
                UseADAccountForest = poco.UseADAccountForest ?? false;
                ADAccountForestFilterGroup = poco.ADAccountForestFilter ?? string.Empty;
                ADAccountForestFilterUser = poco.ADAccountForestFilter ?? string.Empty;
                ADAccountForestPassword = poco.ADAccountForestPassword;
                ADAccountForestRootGroup = poco.ADAccountForestRoot ?? string.Empty;
                ADAccountForestRootUser = poco.ADAccountForestRoot ?? string.Empty;
                ADAccountForestServers = poco.ADAccountForestServers ?? new List<string>();
                ADAccountForestUser = poco.ADAccountForestUser;
                // The account forest depth is only set when supplied, so a missing value leaves
                // the default in place.
                if (poco.ADAccountForestGroupSearchDepth.HasValue)
                    ADAccountForestGroupSearchDepth = poco.ADAccountForestGroupSearchDepth.Value > int.MaxValue ? int.MaxValue : (int) poco.ADAccountForestGroupSearchDepth.Value;
            }
            else if (schema == TNT.DirectoryConnectionAzure.ClassSchema)
            {
                // Azure needs the poco's client id, secret, tenant and depth even when consent
                // mode will replace the credentials below, because this check runs before the
                // consent branch.
                if (string.IsNullOrEmpty(poco.ClientId) || string.IsNullOrEmpty(poco.ClientSecretKey) || string.IsNullOrEmpty(poco.TenantId) || !poco.AzureGroupSearchDepth.HasValue)
                {
                    throw new ExceptionBadRequest("Must supply ClientId, ClientSecretKey, TenantId and AzureGroupSearchDepth for AD connection check");
                }
                DirectoryType = "Azure";
                // When UseConsent is true, the consent app id and key passed to the constructor
                // replace the poco's client credentials; a null UseConsent counts as false.
                if (poco.UseConsent ?? false)
                {
                    // Consent is requested only while LastConsentedId is null, empty or
                    // whitespace; any other value turns the request off.
                    RequestConsent = string.IsNullOrWhiteSpace(poco.LastConsentedId);
                    ClientId = consentAppId;
                    ClientSecretKey = consentAppSecretKey;
                }
                else
                {
                    RequestConsent = false;
                    ClientId = poco.ClientId;
                    ClientSecretKey = poco.ClientSecretKey;
                }
                
                PSClientId = poco?.PSClientId ?? string.Empty;
                // The tenant goes into AzureTenantId only; the settable TenantId inherited from
                // the base class is not assigned here.
                AzureTenantId = poco.TenantId;
                LDIFFilename = poco?.LDIFFilename ?? string.Empty;
                AzureIdentifierLDIFField = poco?.AzureIdentifierLDIFField ?? string.Empty;
                // Clamped the same way as the AD depth.
                AzureGroupSearchDepth = poco.AzureGroupSearchDepth.Value > int.MaxValue ? int.MaxValue : (int) poco.AzureGroupSearchDepth.Value;
                // The Azure filters are copied as they are and can stay null.
                AzureFilterContacts = poco.AzureFilterContacts;
                AzureFilterGroups = poco.AzureFilterGroups;
                AzureFilterUsers = poco.AzureFilterUsers;
            }
            else
            {
                // Construction stops here for any schema other than the AD and Azure connection
                // schemas.
                throw new ExceptionNotImplemented("Directory check is not implemented for type " + schema.ClassName);
            }
        }

        /// <summary>
        /// These get-only overrides are assigned only in the constructor, so they cannot change
        /// after construction. Properties outside the chosen branch, and Filename, stay null, 0 or
        /// false.
        /// </summary>
        public override string DirectoryType { get; }
        public override string Filename { get; }
        public override string ADFilterGroup { get; }
        public override string ADFilterUser { get; }
        public override int ADGroupSearchDepth { get; }
        public override string ADPassword { get; }
        public override string ADRootGroup { get; }
        public override string ADRootUser { get; }
        public override List<string> ADServers { get; }
        public override bool LdapOverSsl { get; }
        public override string ADUser { get; }
        public override bool UseADAccountForest { get; }
        public override List<string> ADAccountForestServers { get; }
        public override string ADAccountForestUser { get; }
        public override string ADAccountForestPassword { get; }
        public override string ADAccountForestFilterUser { get; }
        public override string ADAccountForestFilterGroup { get; }
        public override string ADAccountForestRootUser { get; }
        public override string ADAccountForestRootGroup { get; }
        public override int ADAccountForestGroupSearchDepth { get; }
        public override string ClientId { get; }
        public override string ClientSecretKey { get; }
        /// <summary>
        /// No timeout is read from the poco; it is fixed at 0.
        /// </summary>
        public override int ClientTimeout => 0;
        public override string PSClientId { get; }
        public override string AzureTenantId { get; }
        public override string LDIFFilename { get; }
        public override string AzureIdentifierLDIFField { get; }
        public override int AzureGroupSearchDepth { get; }
        public override string AzureFilterContacts { get; }
        public override string AzureFilterGroups { get; }
        public override string AzureFilterUsers { get; }
    }
}
