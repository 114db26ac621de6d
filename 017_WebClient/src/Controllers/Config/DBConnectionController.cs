/*
 * Exposes database connection configuration over HTTP: list, read, create, update, delete, fetch
 * prefilled templates and test a connection. Every action hands its work to the injected
 * connections service and returns that service's result. Each connection leaving the API is first
 * passed through Protect with the shared data protector. The test action is the one path that runs
 * Unprotect, on a connection whose password is marked encrypted, before handing it back to the
 * service. The filter attributes carry access control and config tracking: class-level config
 * authorization, per-action permission checks, cache-load markers on reads and modify markers on
 * writes.
 */
using MelvoRa.Msx.Frontend.Webclient.Contracts;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

using MelvoRa.Gemini.Poco;

using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.DatabaseConnections;

using Swashbuckle.Swagger.Annotations;

using TC.Poco;

using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Config
{
    /// <summary>
    /// WCAuthorizeConfig applies to every action below; most actions add a WCActionAuthorize check
    /// against the Perm_DBConnection class.
    /// </summary>
    [WCAuthorizeConfig]
    [RoutePrefix("api/tellavel/dbconnection")]
    public class DBConnectionController : ApiController
    {
        /// <summary>
        /// The Swagger tag groups these actions in the UI. The permission names go to
        /// WCActionAuthorize and also appear in the Forbidden response texts, so keep both in step
        /// when renaming.
        /// </summary>
        private const string SwaggerDisplayName = "Database connections";
        private const string PermissionClass = "Perm_DBConnection";
        private const string PermissionView = "View";
        private const string PermissionCreate = "Create";
        private const string PermissionEdit = "Edit";
        private const string PermissionDelete = "Delete";

        private readonly IDatabaseConnectionsService _databaseConnectionsService;
        private readonly IDataProtector _dataProtector;

        /// <summary>
        /// Only the service is required: a null one throws ArgumentNullException at construction.
        /// The protector is stored as given.
        /// </summary>
        public DBConnectionController(IDatabaseConnectionsService databaseConnectionsService, IDataProtector dataProtector)
        {
            _databaseConnectionsService = databaseConnectionsService ?? throw new ArgumentNullException(nameof(databaseConnectionsService));
            _dataProtector = dataProtector;
        }

        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetAll), PermissionClass, Permission = PermissionView)]
        [Route("")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access database connections [Perm_DBConnection:View]", Type = null)]
        public async Task<SellenorList<DBConnection>> GetAll()
        {
            // CancellationToken.None means an aborted HTTP request does not stop the service call.
            SellenorList<DBConnection> result = await _databaseConnectionsService.GetAllAsync(CancellationToken.None);
            // When the service returns null, the null-conditional skips Protect and null is
            // returned. Otherwise the whole list is protected before serialization.
            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// The long constraint means only numeric ids match, so the literal template and test
        /// routes below are never taken as ids.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(GetSingle), PermissionClass, Permission = PermissionView)]
        [Route("{id:long}")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access database connections [Perm_DBConnection:View]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Requested database connection was not found", Type = null)]
        public async Task<DBConnection> GetSingle(long id)
        {
            DBConnection result = await _databaseConnectionsService.GetAsync(id, CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(CreateSingle), PermissionClass, Permission = PermissionCreate)]
        [WCActionModifiesConfig]
        [Route("")]
        [HttpPost]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to create database connections [Perm_DBConnection:Create]", Type = null)]
        public async Task<DBConnection> CreateSingle([FromBody] DBConnection poco)
        {
            // What is protected and returned is the entity the service hands back, not the posted
            // poco.
            DBConnection result = await _databaseConnectionsService.CreateAsync(poco, CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        [WCActionAuthorize(nameof(UpdateSingle), PermissionClass, Permission = PermissionEdit)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [HttpPut]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to update database connection [Perm_DBConnection:Edit]", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Database connection to update was not found", Type = null)]
        public async Task<DBConnection> UpdateSingle(long id, [FromBody] DBConnection poco)
        {
            // The route id and the body are passed separately; how they are reconciled is up to
            // the service.
            DBConnection result = await _databaseConnectionsService.UpdateAsync(id, poco, CancellationToken.None);

            result?.Protect(_dataProtector);
            return result;
        }

        /// <summary>
        /// No verb attribute is set, so Web API infers DELETE from the method's name prefix. This
        /// action handles DELETE on the prefix with a JSON array of ids in the body.
        /// </summary>
        [WCActionAuthorize(nameof(DeleteMulti), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete database connections [Perm_DBConnection:Delete]", Type = null)]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Database connection still referenced", Type = null)]
        public async Task<HttpResponseMessage> DeleteMulti([FromBody]IEnumerable<long> ids)
        {
            DeleteMultipleResult result = await _databaseConnectionsService.DeleteAsync(ids, CancellationToken.None);
            // CreateResponseMessage turns the service's combined delete outcome into the HTTP
            // response, so the status code comes from that result rather than from this method.
            return result.CreateResponseMessage();
        }

        [WCActionAuthorize(nameof(DeleteSingle), PermissionClass, Permission = PermissionDelete)]
        [WCActionModifiesConfig]
        [Route("{id:long}")]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to delete database connections [Perm_DBConnection:Delete]", Type = null)]
        [SwaggerResponse(HttpStatusCode.Forbidden, "Database connection still referenced", Type = null)]
        [SwaggerResponse(HttpStatusCode.NotFound, "Database connection to delete was not found", Type = null)]
        public async Task DeleteSingle(long id)
        {
            // Nothing is returned on success. The documented Forbidden and NotFound cases are not
            // produced by this method itself.
            await _databaseConnectionsService.DeleteAsync(id, CancellationToken.None);
        }

        /// <summary>
        /// The template actions return a prefilled DBConnection for one database type. They carry
        /// no WCActionAuthorize, so only the class-level check applies to them.
        /// </summary>
        [CacheConfigLoad]
        [Route("template/mssqlole")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        public async Task<DBConnection> GetDatabaseConnectionTemplateMSSQLOLE()
        {
            DBConnection result = await _databaseConnectionsService.GetDatabaseConnectionTemplateMsSqlOleAsync(CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }

        [CacheConfigLoad]
        [Route("template/postgresql")]
        [HttpGet]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        public async Task<DBConnection> GetDatabaseConnectionTemplatePostgreSQL()
        {
            DBConnection result = await _databaseConnectionsService.GetDatabaseConnectionTemplatePostgreSqlAsync(CancellationToken.None);
            result?.Protect(_dataProtector);
            return result;
        }
        
        /// <summary>
        /// Access is granted through the Create and Edit permissions rather than View, since
        /// testing happens while a connection is being written.
        /// </summary>
        [CacheConfigLoad]
        [WCActionAuthorize(nameof(TestDatabaseConnection), PermissionClass, Permissions = new[] { PermissionCreate, PermissionEdit })]
        [Route("test")]
        [HttpPost]
        [SwaggerOperation(Tags = new string[] { SwaggerDisplayName })]
        public async Task TestDatabaseConnection(DBConnection poco)
        {
            // A password marked as encrypted, such as one that came back through Protect from the
            // actions above, is reversed with the same protector before the test. Otherwise the
            // poco is tested exactly as posted.
            if (poco.IsPasswordEncrypted)
            {
                poco.Unprotect(_dataProtector);
            }

            // The poco is changed in place by Unprotect and is only passed on to the service,
            // never returned to the caller.
            await _databaseConnectionsService.TestDatabaseConnectionAsync(poco, CancellationToken.None);
        }
    }
}
