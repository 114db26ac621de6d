namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Encupsulates details in a given role definition.
    /// E.g. A Version 1.7 SG role definition defines if a user has access
    /// to data, at all. A Gemini.ObjAccess.Role does not know about this
    /// addtional property.
    /// </summary>
    public interface IRoleDefinition
    {
        /// <summary>
        /// Applies the role-level access flag that an ObjAccess role does not carry.
        /// </summary>
        bool AllowAccess(User user);
    }
}
