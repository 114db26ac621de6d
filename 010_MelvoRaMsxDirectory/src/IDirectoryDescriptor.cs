/*
 * Info interfaces that IDirectory.FillDirectoryInfo and FillDirectoryInfoEx write into. The base
 * interface carries a display name and a type name. The AD extension adds lists of user and group
 * roots. The Azure interface adds tenant, client and consent settings. The Azure Ex interface adds
 * the secret, the LDIF identifier field and a nullable group search depth.
 */
using System.Collections.Generic;

namespace MelvoRa.Msx.Directory
{
    public interface IDirectoryInfo
    {
        string DisplayName { get; set; }
        string DirectoryTypeName { get; set; }
    }

    public interface IDirectoryInfoADEx : IDirectoryInfo
    {
        List<string> ADRootUsers { get; set; }
        List<string> ADRootGroups { get; set; }

    }
    public interface IDirectoryInfoAzure : IDirectoryInfo
    {
        string AzureTenant { get; set; }
        string AzureTenantId { get; set; }
        string AzureClientId { get; set; }
        string AzurePSClientId { get; set; }
        bool RequestConsent { get; set; }
    }

    public interface IDirectoryInfoAzureEx : IDirectoryInfoAzure, IDirectoryInfo
    {
        string AzureClientSecretKey { get; set; }
        string AzureIdentifierLDIFField { get; set; }
        int? AzureGroupSearchDepth { get; set; }
    }
}
