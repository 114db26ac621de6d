using System.Collections.Generic;
using System.Diagnostics;
using TNT;
#nullable enable

namespace MelvoRa.Msx.Frontend.Webclient.Directories;

/// <summary>
/// Represents directory initialization parameters for a tenant.
/// </summary>
[DebuggerDisplay("{_directoryType,nq} directory for TENANT {TenantId,nq}")]
internal class DirectoryInitParametersTenant : DirectoryInitParameters
{

    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryInitParametersTenant"/> class using directory connection for Active Directory.
    /// </summary>
    /// <param name="directoryConnection">Parameters for AD directory service.</param>
    internal DirectoryInitParametersTenant(string tenantId, DirectoryConnectionAD directoryConnection, IEnumerable<string> mefSearchPath) : this(tenantId, mefSearchPath)
    {
        // Each constructor fills only the properties of its own directory type; the others keep
        // their default values.
        var connection = directoryConnection;

        // A single ADServer, when not blank, is placed first and the ADServers list follows, so
        // the single server is tried or listed first. Example: ADServer "a" and ADServers
        // ["b","c"] give ["a","b","c"]; a blank ADServer gives ["b","c"].
        var adServers = string.IsNullOrWhiteSpace(connection.ADServer) ? new List<string>() : new List<string> { connection.ADServer };
        var adAccountForestServers = string.IsNullOrWhiteSpace(connection.ADAccountForestServer) ? new List<string>() : new List<string> { connection.ADAccountForestServer };
        adServers.AddRange(connection.ADServers);
        adAccountForestServers.AddRange(connection.ADAccountForestServers);

        _directoryType = "AD";

        // The tenant connection has one filter and one root, so the group and user variants
        // receive the same value.
        this.ADFilterGroup = connection.ADFilter;
        this.ADFilterUser = connection.ADFilter;
        // The depth is clamped to int.MaxValue before the cast, so a larger source value becomes
        // int.MaxValue instead of wrapping to a negative number.
        this.ADGroupSearchDepth = connection.ADGroupSearchDepth > int.MaxValue ? int.MaxValue : (int)connection.ADGroupSearchDepth;
        this.ADPassword = connection.ADPassword;
        this.ADRootGroup = connection.ADRoot;
        this.ADRootUser = connection.ADRoot;
        this.ADServers = adServers;
        this.ADUser = connection.ADUser;
        this.LdapOverSsl = connection.LdapOverSsl;
        this.UseADAccountForest = connection.UseADAccountForest;
        this.ADAccountForestFilterGroup = connection.ADAccountForestFilter;
        this.ADAccountForestFilterUser = connection.ADAccountForestFilter;
        this.ADAccountForestGroupSearchDepth = connection.ADAccountForestGroupSearchDepth > int.MaxValue ? int.MaxValue : (int)connection.ADAccountForestGroupSearchDepth;
        this.ADAccountForestPassword = connection.ADAccountForestPassword;
        this.ADAccountForestRootGroup = connection.ADAccountForestRoot;
        this.ADAccountForestRootUser = connection.ADAccountForestRoot;
        this.ADAccountForestServers = adAccountForestServers;
        this.ADAccountForestUser = connection.ADAccountForestUser;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryInitParametersTenant"/> class using directory connection for Azure.
    /// </summary>
    /// <param name="directoryConnection">Parameters for Azure directory service.</param>
    internal DirectoryInitParametersTenant(string tenantId, DirectoryConnectionAzure directoryConnection,  IEnumerable<string> mefSearchPath, string? consentAppId, string? consentAppSecretKey) : this(tenantId, mefSearchPath)
    {
        var connection = directoryConnection;

        _directoryType = "Azure";

        // With consent, the application-wide consent credentials replace the tenant's own client
        // id and secret; these may be null when the configuration lacks them.
        if (connection.UseConsent)
        {
            ClientId = consentAppId;
            ClientSecretKey = consentAppSecretKey;
        }
        else
        {
            ClientId = connection.ClientId;
            ClientSecretKey = connection.ClientSecretKey;
        }

        // Tenant Azure connections carry no timeout, so zero is stored.
        ClientTimeout = 0;      // Not available for Azure
        PSClientId = connection.PSClientId;
        AzureTenantId = connection.TenantId;
        LDIFFilename = connection.LDIFFilename;
        AzureIdentifierLDIFField = connection.AzureIdentifierLDIFField;
        AzureGroupSearchDepth = connection.AzureGroupSearchDepth > int.MaxValue ? int.MaxValue : (int)connection.AzureGroupSearchDepth;
        // Instances built from consent credentials are marked as not cacheable, and ByTenantId
        // then skips storing them in the request cache.
        this.AllowCaching = !connection.UseConsent;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DirectoryInitParametersTenant"/> class using directory connection for LDIF.
    /// </summary>
    /// <param name="directoryConnection">Parameters for LDIF directory service.</param>
    internal DirectoryInitParametersTenant(string tenantId, DirectoryConnectionLDIF directoryConnection, IEnumerable<string> mefSearchPath) : this(tenantId, mefSearchPath)
    {
        // Only Filename is set for LDIF; LDIFFilename stays null here.
        _directoryType = "LDIF";
        Filename = directoryConnection.Filename;
    }

    /// <summary>
    /// Shared base for the public constructors: every tenant instance gets TokenType.Tenant and the
    /// configured MEF search path.
    /// </summary>
    DirectoryInitParametersTenant(string tenantId, IEnumerable<string> mefSearchPath)
    {
        SearchPath = mefSearchPath;
        TenantId = tenantId;
        TenantType = ObjAccess.Root.TokenType.Tenant;
    }

    /// <summary>
    /// Gets the LDIF file name.
    /// </summary>
    public override string? Filename { get; }

    /// <summary>
    /// Gets the type of the directory service.
    /// </summary>
    public override string DirectoryType => _directoryType;
    /// <summary>
    /// Hidden from the debugger view because DirectoryType already shows the same value.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    readonly string _directoryType;

    /// <summary>
    /// Filter to search for information within a directory tree.
    /// </summary>
    public override string? ADFilterGroup { get; }

    /// <summary>
    /// Filter to search for information within a directory tree.
    /// </summary>
    public override string? ADFilterUser { get; }

    /// <summary>
    /// Declaration of the search depth in the Tree.
    /// </summary>
    public override int ADGroupSearchDepth { get; }

    /// <summary>
    /// The password for access to the directory server.
    /// </summary>
    public override string? ADPassword { get; }

    /// <summary>
    /// The root to define the search area.
    /// </summary>
    public override string? ADRootGroup { get; }

    /// <summary>
    /// The root to define the search area.
    /// </summary>
    public override string? ADRootUser { get; }

    /// <summary>
    /// The name of the directory servers.
    /// </summary>
    public override List<string> ADServers { get; }

    /// <summary>
    /// Ldap over ssl.
    /// </summary>
    public override bool LdapOverSsl { get; }

    /// <summary>
    /// The user for access to the directory server.
    /// </summary>
    public override string? ADUser { get; }

    /// <summary>
    /// Filter to search for information within a directory tree.
    /// </summary>
    public override string? ADAccountForestFilterGroup { get; }

    /// <summary>
    /// Filter to search for information within a directory tree.
    /// </summary>
    public override string? ADAccountForestFilterUser { get; }

    /// <summary>
    /// Declaration of the search depth in the Tree.
    /// </summary>
    public override int ADAccountForestGroupSearchDepth { get; }

    /// <summary>
    /// The password for access to the accountforest directory server.
    /// </summary>
    public override string? ADAccountForestPassword { get; }

    /// <summary>
    /// The root to define the search area.
    /// </summary>
    public override string? ADAccountForestRootGroup { get; }

    /// <summary>
    /// The root to define the search area.
    /// </summary>
    public override string? ADAccountForestRootUser { get; }

    /// <summary>
    /// The name of the AccountForest directory servers.
    /// </summary>
    public override List<string> ADAccountForestServers { get; }

    /// <summary>
    /// The user for access to the AccountForest directory server.
    /// </summary>
    public override string? ADAccountForestUser { get; }

    /// <summary>
    /// Use the AccountForst directory servers.
    /// </summary>
    public override bool UseADAccountForest { get; }

    /// <summary>
    /// Gets the client identifier.
    /// </summary>
    public override string? ClientId { get; }

    /// <summary>
    /// Gets the client secret key.
    /// </summary>
    public override string? ClientSecretKey { get; }

    /// <summary>
    /// Gets the client timeout.
    /// </summary>
    public override int ClientTimeout { get; }

    /// <summary>
    /// Gets the PowerShell client identifier.
    /// </summary>
    public override string? PSClientId { get; }

    /// <summary>
    /// Gets the Azure tenant identifier.
    /// </summary>
    public override string? AzureTenantId { get; }

    /// <summary>
    /// Gets the LDIF filename.
    /// </summary>
    public override string? LDIFFilename { get; }

    /// <summary>
    /// Gets the Azure identifier LDIF field.
    /// </summary>
    public override string? AzureIdentifierLDIFField { get; }

    /// <summary>
    /// Gets the Azure group search depth.
    /// </summary>
    public override int AzureGroupSearchDepth { get; }

    /// <summary>
    /// Gets the Azure filter contacts.
    /// </summary>
    public override string? AzureFilterContacts { get; }

    /// <summary>
    /// Gets the Azure filter groups.
    /// </summary>
    public override string? AzureFilterGroups { get; }

    /// <summary>
    /// Gets the Azure filter users.
    /// </summary>
    public override string? AzureFilterUsers { get; }
}
