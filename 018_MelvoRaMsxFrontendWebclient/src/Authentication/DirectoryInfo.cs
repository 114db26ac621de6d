/*
 * Exposes the serializable directory settings of the base class through the Azure and general
 * directory interfaces. Each explicit implementation forwards its get and set straight to the base
 * member of the same name, so a value written through an interface reference reads back the same
 * through the class, and the reverse.
 */
using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Explicit implementations are reachable only through an interface-typed reference.
    /// </summary>
    public class DirectoryInfo : MelvoRa.Msx.Frontend.Serializing.DirectoryInfo, IDirectoryInfoAzure, IDirectoryInfo
    {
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
