namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms
{
    /// <summary>
    /// Prepares external program pocos (crypt engines, virus scanners, key managers) for the kind
    /// of installation they are saved in.
    /// </summary>
    public static class ExternalProgramPocoMultitenantExtensions
    {
        /// <summary>
        /// Servers belong to the tenant's deployment in a multi-tenant installation, so a program
        /// is bound to no server of its own there.
        /// </summary>
        public static void ConfigureForMultitenant(this TC.Poco.ExternalProgram program)
        {
            program.UseServer = null;
            program.Server_ToolServer = null;
            program.Server_ToolServer_Ref = null;
        }

        /// <summary>
        /// A master configuration entry is shared by all tenants, so it keeps no tenant's values
        /// and no tenant's override.
        /// </summary>
        public static void ResetForMasterConfig(this TC.Poco.ExternalProgram program)
        {
            program.Tenant = null;
            program.TenantDisplayID = null;
            program.Override = null;
            program.Override_Ref = null;
        }
    }
}
