using MelvoRa.Msx.Directory;

namespace MelvoRa.Msx.Directory.LDIF
{
    internal interface IAccessDirectoryInternal : IAccessDirectory
    {
        /// <summary>
        /// Adds a lookup that returns the base User type.
        /// </summary>
        MelvoRa.Msx.Directory.User GetInternalUserByIdentifier(string identifier, IAdditionalParameters p);
    }
}
