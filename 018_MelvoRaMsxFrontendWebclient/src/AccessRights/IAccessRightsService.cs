using MelvoRa.Gemini;
using ObjAccess.Poco;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.AccessRights
{
    /// <summary>
    /// Service contract for reading and maintaining access right records and for checking a user's
    /// access to a schema element by gemini id.
    /// </summary>
    public interface IAccessRightsService
    {
        /// <summary>Returns all <see cref="AccessRight"/> objects that are valid for an MSX user with the given gemini id</summary>
        /// <param name="geminiId">The gemini id of the user</param>
        /// <returns><see cref="AccessRight"/> objects</returns>
        Task<IEnumerable<AccessRight>> GetAccessRightsByGeminiIdAsync(string geminiId);

        /// <summary>Gets an <see cref="AccessRight"/> object of a permission schema loaded by the context of the permission schema name and id.</summary>
        /// <param name="id">Internal database id of the <see cref="AccessRight"/> object.</param>
        /// <returns><see cref="AccessRight"/> object</returns>
        Task<AccessRight> GetAccessRightAsync(long id);

        /// <summary>Gets an <see cref="AccessRight"/> object of a permission schema loaded by the context of the permission schema name</summary>
        /// <param name="schemaName">Name of the model schema (aka tableName)</param>
        /// <returns><see cref="AccessRight"/> object</returns>
        Task<AccessRight> GetDefaultAccessRightAsync(string schemaName);

        /// <summary>Creates <see cref="AccessRight"/> with a basic model schema</summary>
        /// <param name="schemaName">Name of the requested model schema</param>
        /// <returns><see cref="AccessRight"/> object</returns>
        Task<AccessRight> CreateAccessRightAsync(string schemaName, AccessRight accessRight);

        /// <summary>Updates selected <see cref="AccessRight"/> object</summary>
        /// <param name="id">Internal database id of the <see cref="AccessRight"/> object.</param>
        /// <returns>Changed <see cref="AccessRight"/> object</returns>
        Task<AccessRight> UpdateAccessRightAsync(long id, AccessRight accessRight);

        /// <summary>Deletes selected <see cref="AccessRight"/> object</summary>
        /// <param name="id">Internal database id of the <see cref="AccessRight"/> object.</param>
        Task DeleteAccessRight(long id);


        /// <summary>
        /// Synchronous and asynchronous forms of the same check. Each answers whether the user with
        /// the given gemini id may access the schema element.
        /// </summary>
        bool IsAccessAllowedBySchemaElement(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement);
        Task<bool> IsAccessAllowedBySchemaElementAsync(string geminiid, SellenorRFLSchema schema, SellenorRFLSchemaElement schemaElement);

    }
}
