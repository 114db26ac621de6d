/*
 * Copies the application's directory configuration into read-only directory initialization
 * parameters, so the global settings reach consumers in the same shape as the per-tenant ones.
 * Every value is read once in the constructor, from the configuration and from its
 * ActiveDirectoryConfiguration and EntraIdConfiguration sections. The get-only overrides cannot be
 * reassigned afterwards, so later edits to the configuration object do not reach an existing
 * instance. In this document the multi-tenant factory builds it with a fixed tenant id string and
 * the Master token type. The single-tenant factory builds it with a null tenant id and the Single
 * token type, and each factory keeps the first one it builds.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using static ObjAccess.Root;
#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <summary>
/// Represents directory initialization parameters taken from the directory configuration.
/// </summary>
[System.Diagnostics.DebuggerDisplay("{TenantType == WebClient.ObjAccess.Root.TokenType.Master ? \"MASTER Directory\" : \"SINGLE Directory\",nq}")]
internal class DirectoryInitParametersDynConf : DirectoryInitParameters
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryInitParametersDynConf"/> class using the directory configuration.
    /// </summary>
    /// <param name="directoryConfiguration">The directory configuration.</param>
    public DirectoryInitParametersDynConf(DirectoryConfiguration directoryConfiguration, string tenantId, TokenType tenantType)
    {
        // TenantId and TenantType come from the caller rather than from the configuration. The
        // debugger display keys off TenantType, showing MASTER for Master and SINGLE for any other
        // value.
        this.TenantId = tenantId;
        this.TenantType = tenantType;

        DirectoryType = directoryConfiguration.DirectoryType;
        // Filename and, further down, LDIFFilename are both taken from LdifFilename, so the LDIF
        // file name is reachable under either property.
        Filename = directoryConfiguration.LdifFilename;
        SearchPath = directoryConfiguration.MefSearchPath;

        // The tenant variant feeds one filter and one root into both the group and user slots.
        // Here the configuration supplies separate group and user filters and roots, plus a
        // separate set of account forest settings.
        ADFilterGroup = directoryConfiguration.ActiveDirectoryConfiguration.FilterGroup;
        ADFilterUser = directoryConfiguration.ActiveDirectoryConfiguration.FilterUser;
        ADGroupSearchDepth = directoryConfiguration.ActiveDirectoryConfiguration.GroupSearchDepth;
        ADPassword = directoryConfiguration.ActiveDirectoryConfiguration.Password;
        ADRootGroup = directoryConfiguration.ActiveDirectoryConfiguration.RootGroup;
        ADRootUser = directoryConfiguration.ActiveDirectoryConfiguration.RootUser;
        ADServers = directoryConfiguration.ActiveDirectoryConfiguration.Servers;
        LdapOverSsl = directoryConfiguration.ActiveDirectoryConfiguration.LdapOverSsl;
        ADUser = directoryConfiguration.ActiveDirectoryConfiguration.User;
        ADAccountForestFilterGroup = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestFilterGroup;
        ADAccountForestFilterUser = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestFilterUser;
        ADAccountForestGroupSearchDepth = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestGroupSearchDepth;
        ADAccountForestPassword = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestPassword;
        ADAccountForestRootGroup = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestRootGroup;
        ADAccountForestRootUser = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestRootUser;
        ADAccountForestServers = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestServers;
        ADAccountForestUser = directoryConfiguration.ActiveDirectoryConfiguration.AccountForestUser;
        UseADAccountForest = directoryConfiguration.ActiveDirectoryConfiguration.UseAccountForest;

        // ClientId and ClientSecretKey come straight from configuration here, without the
        // consent-app substitution done by the tenant Azure variant. The Azure contact, group and
        // user filters are set only by this class in this document.
        ClientId = directoryConfiguration.EntraIdConfiguration.ClientId;
        ClientSecretKey = directoryConfiguration.EntraIdConfiguration.ClientSecretKey;
        // ClientTimeout takes the configured value, whereas the tenant Azure variant always sets
        // it to 0.
        ClientTimeout = directoryConfiguration.EntraIdConfiguration.ClientTImeout;
        PSClientId = directoryConfiguration.EntraIdConfiguration.PowerShellClientId;
        AzureTenantId = directoryConfiguration.EntraIdConfiguration.TenantId;
        LDIFFilename = directoryConfiguration.LdifFilename;
        AzureIdentifierLDIFField = directoryConfiguration.EntraIdConfiguration.IdentifierLdifField;
        AzureGroupSearchDepth = directoryConfiguration.EntraIdConfiguration.GroupSearchDepth;
        AzureFilterContacts = directoryConfiguration.EntraIdConfiguration.FilterContacts;
        AzureFilterGroups = directoryConfiguration.EntraIdConfiguration.FilterGroups;
        AzureFilterUsers = directoryConfiguration.EntraIdConfiguration.FilterUsers;
    }

    #region IDirectoryInitParametersInternal implementations
    /// <summary>
    /// Get-only auto properties can be assigned only in the constructor, which is why the factories
    /// can hand one static copy to every request and thread.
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
    public override string ADAccountForestFilterGroup { get; }
    public override string ADAccountForestFilterUser { get; }
    public override int ADAccountForestGroupSearchDepth { get; }
    public override string ADAccountForestPassword { get; }
    public override string ADAccountForestRootGroup { get; }
    public override string ADAccountForestRootUser { get; }
    public override List<string> ADAccountForestServers { get; }
    public override string ADAccountForestUser { get; }
    public override bool UseADAccountForest { get; }
    public override string ClientId { get; }
    public override string ClientSecretKey { get; }
    public override int ClientTimeout { get; }
    public override string PSClientId { get; }
    public override string AzureTenantId { get; }
    public override string LDIFFilename { get; }
    public override string AzureIdentifierLDIFField { get; }
    public override int AzureGroupSearchDepth { get; }
    public override string AzureFilterContacts { get; }
    public override string AzureFilterGroups { get; }
    public override string AzureFilterUsers { get; }
    #endregion IDirectoryInitParametersInternal implementations

}
