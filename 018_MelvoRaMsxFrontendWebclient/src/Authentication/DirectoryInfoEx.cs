/*
 * Extends the same forwarding pattern to the extended directory settings, adding the Azure secret,
 * identifier field and group search depth plus the AD root user and group lists. Every interface
 * property reads and writes the base member of the same name and keeps no state of its own, so the
 * settings object can be handed to code typed against any of the four interfaces.
 */
using System.Collections.Generic;
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Implements IDirectoryInfoAzure and IDirectoryInfo again here, so the Azure and display
    /// members are forwarded just as in DirectoryInfo.
    /// </summary>
    public class DirectoryInfoEx : MelvoRa.Msx.Frontend.Serializing.DirectoryInfoEx, IDirectoryInfoAzureEx, IDirectoryInfoAzure, IDirectoryInfo, IDirectoryInfoADEx
    {
        string IDirectoryInfoAzureEx.AzureClientSecretKey
        {
            get { return base.AzureClientSecretKey; }
            set { base.AzureClientSecretKey = value; }
        }

        string IDirectoryInfoAzureEx.AzureIdentifierLDIFField
        {
            get { return base.AzureIdentifierLDIFField; }
            set { base.AzureIdentifierLDIFField = value; }
        }

        /// <summary>
        /// A null depth passes through unchanged in both directions.
        /// </summary>
        int? IDirectoryInfoAzureEx.AzureGroupSearchDepth
        {
            get { return base.AzureGroupSearchDepth; }
            set { base.AzureGroupSearchDepth = value; }
        }

        string IDirectoryInfoAzure.AzureTenant
        {
            get { return base.AzureTenant; }
            set { base.AzureTenant = value; }
        }

        string IDirectoryInfoAzure.AzureTenantId
        {
            get { return base.AzureTenantId; }
            set { base.AzureTenantId = value; }
        }

        string IDirectoryInfoAzure.AzureClientId
        {
            get { return base.AzureClientId; }
            set { base.AzureClientId = value; }
        }

        string IDirectoryInfoAzure.AzurePSClientId
        {
            get { return base.AzurePSClientId; }
            set { base.AzurePSClientId = value; }
        }

        bool IDirectoryInfoAzure.RequestConsent
        {
            get { return base.RequestConsent; }
            set { base.RequestConsent = value; }
        }

        /// <summary>
        /// The getter hands back whatever list the base member holds, and the setter replaces it
        /// with the given list.
        /// </summary>
        List<string> IDirectoryInfoADEx.ADRootUsers
        {
            get { return base.ADRootUsers; }
            set { base.ADRootUsers = value; }
        }

        List<string> IDirectoryInfoADEx.ADRootGroups
        {
            get { return base.ADRootGroups; }
            set { base.ADRootGroups = value; }
        }

        string IDirectoryInfo.DisplayName
        {
            get { return base.DisplayName; }
            set { base.DisplayName = value; }
        }

        string IDirectoryInfo.DirectoryTypeName
        {
            get { return base.DirectoryTypeName; }
            set { base.DirectoryTypeName = value; }
        }
    }
}
