using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using ObjAccess;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Webclient.AccessRights
{
    /// <summary>
    /// Contract for resolving a user's or a role's access level to schema elements.
    /// </summary>
    public interface IAccessService
    {
        /// <summary>Gets the access level for the selected model schema (program-internal schema).
        /// The considered <see cref="Role"/>-Object will be taken from the given <paramref name="user"/> object.</summary>
        /// <returns>The maximum possible access level. If no database entries are available <see cref="Root.Access.None"/> will be returned.</returns>
        Root.Access GetAccessByModelSchema(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement);


        /// <summary>Gets the access level for the selected permission schema.
        /// The considered <see cref="Role"/>-Object will be taken from the given <paramref name="user"/> object.</summary>
        /// <returns>The maximum possible access level. If no database entries are available <see cref="Root.Access.None"/> will be returned.</returns>
        Root.Access GetAccessByPermissionSchema(User user, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement, out string forbiddenRoleName);

        /// <summary>
        /// Checks several elements at once. Null or unknown elements are ignored. When a role
        /// revokes access, forbiddenRoleName names that role and is null otherwise.
        /// </summary>
        Root.Access GetAccessByPermissionSchema(User user, SellenorRFLSchema schema, List<SellenorRFLSchemaElement> schemaElements, out string forbiddenRoleName);


        /// <summary>Gets the maxim access rights from all Permissions of the given model schema element.
        /// Note that access value of zero is returned if no Permission with the model schema element is found in db.
        /// </summary>
        /// <param name="role">Role containg the Permissions with the model schema element.</param>
        /// <param name="schema">Schema of the model with the model schema element.</param>
        /// <param name="schemaElement">The schema element containg the value of the current access right.</param>
        /// <returns>The current access right for the selected model schema element. If Permission.Access is null or Permission is null the <see cref="Root.Access.None"/> value will be returned.</returns>
        Root.Access GetAccess(Role role, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement);

        /// <summary>Gets the maxim access rights from permission for the selected schema element.
        /// Note that access value of zero is returned if Permission is null.
        /// </summary>
        /// <param name="permission">the permission to be checked</param>
        /// <param name="schemaElement">The schema element containg the value of the current access right of the Permission.</param>
        /// <returns>The current access right for the selected schema element. If Permission.Access is null or Permission is null the <see cref="Root.Access.None"/> value will be returned.</returns>
        Root.Access GetAccess(Permission permission, SellenorRFLSchemaElement schemaElement);
    }
}
