/*
 * Serves directory searches for groups, users, contacts and group members, plus role references
 * and the caller's own e-mail addresses. Each search is a POST that takes a request object from
 * the body and fills in defaults when the object or its optional flags are missing. It then calls
 * IDirectoryServicesManager and runs Protect with the injected IDataProtector on a non-null result
 * list. Role references come from IRolesManager and are returned without Protect.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;

using Swashbuckle.Swagger.Annotations;

using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Poco.Framework.Extensions;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Roles;
using ObjAccess.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Access
{
	[WCAuthorizeAll]
	[RoutePrefix("api/tellavel/directory")]
	public class DirectoryController : ApiController
	{
		private const string OperationName = "Directory access";
		
		private readonly IDataProtector _dataProtector;
		private readonly IDirectoryServicesManager _directoryServicesManager;
		private readonly IRolesManager _rolesManager;

		public DirectoryController(IDataProtector dataProtector, IDirectoryServicesManager directoryServicesManager, IRolesManager rolesManager)
		{
			_dataProtector = dataProtector;
			_directoryServicesManager = directoryServicesManager;
			_rolesManager = rolesManager;
		}

        /// Gets all groups for a given prefix.
        [CacheConfigLoad]
        [Route("groups")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<SellenorList<DirectoryItem>> GetGroups([FromBody]RequestDirGroups request)
		{
			// Searches are POSTs with a body. A missing body becomes an empty request, so its
			// properties read as their defaults instead of throwing.
			request = request ?? new RequestDirGroups();
			// MailEnabledOnly is nullable and an omitted value becomes false; for example
			// {"Prefix":"Sa"} calls the manager with prefix "Sa", IncludeDynamic as the request
			// default, and false.
			var items = await _directoryServicesManager.GetGroups(request.Prefix, request.IncludeDynamic, request.MailEnabledOnly ?? false);
			items?.Protect(_dataProtector);
			return items;
		}

        /// Gets all users for a given prefix.
        [CacheConfigLoad]
        [Route("users")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<SellenorList<DirectoryItem>> GetUsers([FromBody]RequestDirMailEnabled request)
		{
			request = request ?? new RequestDirMailEnabled();
			// The user search applies the same null-body and MailEnabledOnly defaults as the group
			// search, but has no IncludeDynamic flag.
			var items = await _directoryServicesManager.GetUsers(request.Prefix, request.MailEnabledOnly ?? false);
			items?.Protect(_dataProtector);
			return items;
		}

        /// Gets all contacts for a given prefix.
        [CacheConfigLoad]
        [Route("contacts")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<SellenorList<DirectoryItem>> GetContacts([FromBody]RequestDirMailEnabled request)
		{
			request = request ?? new RequestDirMailEnabled();
			var items = await _directoryServicesManager.GetContacts(request.Prefix, request.MailEnabledOnly ?? false);
			items?.Protect(_dataProtector);
			return items;
		}

        /// Gets all of users from a group with given unique identifier (SID).
        [CacheConfigLoad]
        [Route("users_by_group")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<SellenorList<DirectoryItem>> GetUsersInGroupByIdentifier([FromBody]RequestDirUsersInGroup request)
		{
			request = request ?? new RequestDirUsersInGroup();
			// Unlike the other searches, MailEnabledOnly and IncludeContacts are passed through as
			// they are, with no ?? default applied here.
			var items = await _directoryServicesManager.GetUsersInGroupByIdentifier(request.Identifier, request.MailEnabledOnly, request.IncludeContacts);
			items?.Protect(_dataProtector);
			return items;
		}

        /// Lists role references for a given prefix.
        [CacheConfigLoad]
        [Route("roles")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public IEnumerable<Role.ReferenceObject> GetRoles([FromBody]RequestDirRoles request)
		{
			request = request ?? new RequestDirRoles();
			// IgnoreTemplates becomes false when the body omits it.
			return _rolesManager.GetRoleReferences(request.Prefix, request.IgnoreTemplates ?? false);
		}

        /// Gets the personal email addresses.
        [CacheConfigLoad]
        [Route("personal/email")]
		[SwaggerOperation(Tags = new[] { OperationName })]
		public async Task<IEnumerable<string>> GetPersonalEmailAddresses()
		{
			// There is no verb attribute, so the Get prefix of the method name makes this a GET on
			// personal/email, and it takes no input from the request.
			return await _directoryServicesManager.GetPersonalEmailAddresses();
		}
	}
}
