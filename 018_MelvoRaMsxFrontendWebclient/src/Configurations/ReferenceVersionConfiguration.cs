/*
 * Holds the master, server and tenant reference versions as System.Version values.
 */
using System;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations
{
    public class ReferenceVersionConfiguration
    {
        public Version MasterReferenceVersion { get; set; }
        public Version ServerReferenceVersion { get; set; }
        public Version TenantReferenceVersion { get; set; }
    }
}
