/*
 * Abstract parameter set that one object can supply through the AD, LDIF, Azure, startup and
 * tenant parameter interfaces at once. Tenant, consent, caching and search path settings are
 * settable here and some have defaults. Every connection-specific value is an abstract getter that
 * a subclass must supply.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Directories
{
    public abstract class DirectoryInitParameters : IDirectoryInitParametersAD, IDirectoryInitParameters, IDirectoryStartupParameters,
                                                    IDirectoryInitParametersLDIF, IDirectoryInitParametersAzure, ITenantParameters
    {
        public ObjAccess.Root.TokenType TenantType { get; set; }
        public string TenantId { get; set; }
        /// <summary>
        /// Virtual so a subclass may override it; DirectoryInitParametersByPoco does not override
        /// it and assigns it through this setter instead.
        /// </summary>
        public virtual bool RequestConsent { get; set; }
        /// <summary>
        /// Caching is on unless a caller switches it off.
        /// </summary>
        public bool AllowCaching { get; set; } = true;
        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated without a null check
        /// until a caller assigns null.
        /// </summary>
        public IEnumerable<string> SearchPath { get; set; } = new List<string>();

        /// <summary>
        /// The abstract members have no defaults, so each subclass decides what to return for
        /// settings that do not apply to its directory type.
        /// </summary>
        public abstract string Filename { get; }
        public abstract string DirectoryType { get; }
        public abstract List<string> ADServers { get; }
        public abstract string ADUser { get; }
        public abstract string ADPassword { get; }
        public abstract string ADFilterUser { get; }
        public abstract string ADFilterGroup { get; }
        public abstract string ADRootUser { get; }
        public abstract string ADRootGroup { get; }
        public abstract int ADGroupSearchDepth { get; }
        public abstract bool LdapOverSsl { get; }
        public abstract bool UseADAccountForest { get; }
        public abstract List<string> ADAccountForestServers { get; }
        public abstract string ADAccountForestUser { get; }
        public abstract string ADAccountForestPassword { get; }
        public abstract string ADAccountForestFilterUser { get; }
        public abstract string ADAccountForestFilterGroup { get; }
        public abstract string ADAccountForestRootUser { get; }
        public abstract string ADAccountForestRootGroup { get; }
        public abstract int ADAccountForestGroupSearchDepth { get; }
        public abstract string AzureTenantId { get; }
        public abstract string ClientId { get; }
        public abstract string ClientSecretKey { get; }
        public abstract int ClientTimeout { get; }
        public abstract string PSClientId { get; }
        public abstract string LDIFFilename { get; }
        public abstract string AzureIdentifierLDIFField { get; }
        public abstract int AzureGroupSearchDepth { get; }
        public abstract string AzureFilterUsers { get; }
        public abstract string AzureFilterContacts { get; }
        public abstract string AzureFilterGroups { get; }
    }
}
