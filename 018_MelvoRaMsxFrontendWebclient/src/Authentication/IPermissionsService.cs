using System.Collections.Generic;

using NEGre = MelvoRa.Gemini;
using NEOA = ObjAccess;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
    /// <summary>
    /// Permission lookup and checks. Several overloads take either a user or a ready permission
    /// list, so a caller can load the permissions once and check them many times.
    /// </summary>
    public interface IPermissionsService
    {
        IEnumerable<NEOA.Permission> GetPermissions(User user);
        /// <summary>
        /// ignoreIfForeign is passed through to the check.
        /// </summary>
        IEnumerable<NEOA.Permission> GetPermissions(User user, ICollection<NEOA.Role> roles, bool ignoreIfForeign);
        /// <summary>
        /// Returns the permission of the user for one schema.
        /// </summary>
        NEOA.Permission GetPermission(NEGre.SellenorRFLSchema schema, User user);
        /// <summary>
        /// Provides specific permissions for users who do not provide an email address and are therefore not mailbox enabled.
        /// </summary>
        /// <returns></returns>
        List<NEOA.Permission> GetNoEmailPermissions();
        /// <summary>
        /// Provides the default permissions for users logged in directly without group membership. This may be hardcoded application specific logic.
        /// </summary>
        /// <returns></returns>
        IEnumerable<NEOA.Poco.Permission> GetDefaultPermissions();
        /// <summary>
        /// Provides the personal permissions, which have not been revoked specifically
        /// </summary>
        /// <returns></returns>
        IEnumerable<NEOA.Poco.Permission> GetPersonalPermissions();
        /// <summary>
        /// Provides permissions for the user based upon the email address of the user.
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        IEnumerable<NEOA.Poco.Permission> GetUserPermissionsByIdentifier(string userId);
        /// <summary>
        /// Provides permissions for the user based upon the login name of the user.
        /// </summary>
        /// <param name="userLoginName"></param>
        /// <returns></returns>
        IEnumerable<NEOA.Poco.Permission> GetUserPermissionsByLogin(string userLoginName);
        /// <summary>
        /// Returns true if the passed in schema represents an access right and provides
        /// the permission schema in one go.
        /// Otherwise the reference schema represents an permission type and it's returned
        /// in permissionSchema. Return value will be false in this case.
        /// </summary>
        /// <param name="targetSchema"></param>
        /// <param name="permissonSchema"></param>
        /// <returns></returns>
        bool GetPermissionSchema(NEGre.SellenorRFLSchema targetSchema, out NEGre.SellenorRFLSchema permissonSchema);
        /// <summary>
        /// The check is made against a target schema, which may be an access right or a permission
        /// type.
        /// </summary>
        bool IsAllowedByTagetSchema(IEnumerable<NEOA.Permission> permissions, NEGre.SellenorRFLSchema targetSchema, NEGre.SellenorRFLSchemaElement schemaElement);
        bool IsAllowedByTagetSchema(User user, NEGre.SellenorRFLSchema targetSchema, NEGre.SellenorRFLSchemaElement schemaElement);
        /// <summary>
        /// Checks permission on the given schema element.
        /// </summary>
        bool IsAllowed(User user, NEGre.SellenorRFLSchema schema, NEGre.SellenorRFLSchemaElement schemaElement);
        bool IsAllowed(IEnumerable<NEOA.Permission> permissons, NEGre.SellenorRFLSchema schema, NEGre.SellenorRFLSchemaElement schemaElement);
        /// <summary>
        /// Works like GetPermissionSchema but starts from an access right schema.
        /// </summary>
        bool GetPermissionSchemaByAccessRight(NEGre.SellenorRFLSchema accessRightSchema, out NEGre.SellenorRFLSchema permissonSchema);
    }
}
