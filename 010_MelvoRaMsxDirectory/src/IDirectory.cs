/*
 * Combines all the directory roles (access, login, text resolving, token and identity checks) into
 * one IDirectory, and adds a display name, a type name, info filling and two setup calls. Each
 * directory kind has its own parameter interface. The LDIF kind names a file. The AD kind names
 * servers, credentials, filters, roots and search depth, with an optional second account forest.
 * The Azure kind names a tenant, a client and filters. Every kind also brings a search path and a
 * directory type.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Directory
{
    public interface IDirectory : IAccessDirectory, ILoginDirectory, ITextResolverProvider, ITokenValidator, IIdentityValidator
    {
        string DisplayName { get; }
        string DirectoryTypeName { get; }

        /// <summary>
        /// Both fill methods write into a caller-supplied IDirectoryInfo rather than returning a
        /// new one; FillDirectoryInfoEx is the variant for the extended info interfaces.
        /// </summary>
        void FillDirectoryInfo(IDirectoryInfo info);
        void FillDirectoryInfoEx(IDirectoryInfo info);

        void Startup(DirectoryStartupParameters p);
        /// <summary>
        /// Returns an IDirectory, so callers use the returned instance and not the receiver.
        /// </summary>
        IDirectory Init(IDirectoryInitParameters p);
    }

    public interface IDirectoryStartupParameters
    {
        IEnumerable<string> SearchPath { get; }
        string DirectoryType { get; }
    }

    /// <summary>
    /// Empty marker that all kind-specific parameter sets share, so Init accepts any of them.
    /// </summary>
    public interface IDirectoryInitParameters
    {
    }

    public interface IDirectoryInitParametersLDIF : IDirectoryInitParameters, IDirectoryStartupParameters
    {
        string Filename { get; }
    }

    public interface IDirectoryInitParametersAD : IDirectoryInitParameters, IDirectoryStartupParameters
    {
        List<string> ADServers { get; }
        string ADUser { get; }
        string ADPassword { get; }
        string ADFilterUser { get; }
        string ADFilterGroup { get; }
        string ADRootUser { get; }
        string ADRootGroup { get; }
        /// <summary>
        /// Paired with ADAccountForestGroupSearchDepth below, which holds the separate depth for
        /// the account forest.
        /// </summary>
        int ADGroupSearchDepth { get; }
        bool LdapOverSsl { get; }

        //Account forest
        bool UseADAccountForest { get; }
        List<string> ADAccountForestServers { get; }
        string ADAccountForestUser { get; }
        string ADAccountForestPassword { get; }
        string ADAccountForestFilterUser { get; }
        string ADAccountForestFilterGroup { get; }
        string ADAccountForestRootUser { get; }
        string ADAccountForestRootGroup { get; }
        int ADAccountForestGroupSearchDepth { get; }
    }

    public interface IDirectoryInitParametersAzure : IDirectoryInitParameters, IDirectoryStartupParameters
    {
        string AzureTenantId { get; }
        string ClientId { get; }
        string ClientSecretKey { get; }
        int ClientTimeout { get; }
        bool RequestConsent { get; }
        string PSClientId { get; }
        string LDIFFilename { get; }
        string AzureIdentifierLDIFField { get; }
        int AzureGroupSearchDepth { get; }
        string AzureFilterUsers { get; }
        string AzureFilterContacts { get; }
        string AzureFilterGroups { get; }
    }
}
