using MelvoRa.Gemini;


namespace MelvoRa.Msx.ConfigUpdate.WebClient
{
    /// <summary>
    /// Some constants needed for the update
    /// </summary>
    public static class UpdateConstants
    {
        /// <summary>
        /// All tables in tenant configuration
        /// </summary>
        public static readonly SellenorRFLSchema[] TableSchemasTnt = new[]
        {
            TNT.Config.ClassSchema,
            TNT.ConfigLimits.ClassSchema,
            TNT.DatabaseConnectionTenant.ClassSchema,
            TNT.DirectoryConnectionAD.ClassSchema,
            TNT.DirectoryConnectionAzure.ClassSchema,
            TNT.KMSServer.ClassSchema,
            TNT.KMSTenant.ClassSchema,
            TNT.LdifCustomProperty.ClassSchema,
            TNT.LdifExportConfig.ClassSchema,
            TNT.LdifRegexReplaceAction.ClassSchema,
            TNT.Server.ClassSchema,
            TNT.ServerDeploymentState.ClassSchema,
            TNT.SmtpConnection.ClassSchema,
            TNT.Tenant.ClassSchema,
            TNT.UserRequestSettings.ClassSchema,
        };

        /// <summary>
        /// All tables in object access configuration
        /// </summary>
        public static readonly SellenorRFLSchema[] TableSchemasOac = new[]
        {
            ObjAccess.AccessRight.ClassSchema,
            ObjAccess.DirectoryItem.ClassSchema,
            ObjAccess.Permission.ClassSchema,
            ObjAccess.Role.ClassSchema,
            ObjAccess.MN_Roles_Groups.ClassSchema,
            ObjAccess.MN_Roles_Users.ClassSchema
        };
    }
}
