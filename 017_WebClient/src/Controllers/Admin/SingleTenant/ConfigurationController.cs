/*
 * Lets a single-tenant administrator lock, inspect, download, upload and unlock the configuration.
 * Every action is a thin pass-through to IConfigurationService with CancellationToken.None. Only
 * the locked-by lookup adds a step, running Protect with the injected IDataProtector on the
 * returned DirectoryItem. Each action carries a WCActionAuthorize on Perm_ConfigData: Edit for
 * lock, unlock and upload, and View for locked_by and download. The Swagger metadata lists 412
 * Precondition Failed on lock, download, unlock and upload when someone else holds the lock, so
 * these calls are framed around a lock held by the caller.
 */
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant;
using ObjAccess.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;

namespace WebClient.Controllers.Admin.SingleTenant
{
	[WCAuthorizeSingleTenantOnly]
	[RoutePrefix("api/tellavel/configuration")]
	public class ConfigurationController : ApiController
	{
		private readonly IConfigurationService _configurationService;
		private readonly IDataProtector _dataProtector;

		public ConfigurationController(IConfigurationService configurationService,
			IDataProtector dataProtector)
		{
			_configurationService = configurationService;
			_dataProtector = dataProtector;
		}

		/// Lock configuration for editing
		[WCActionAuthorize("LockConfiguration", "Perm_ConfigData", Permission = "Edit")]
		[Route("lock")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { "Single Tenant - Configuration" })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to lock configuration [Perm_ConfigData:Edit]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
		public async Task<bool> LockConfiguration([FromUri] bool steal = false)
		{
			// steal is read from the query string and is false unless given, as in
			// lock?steal=true. It is handed straight to the service, which decides what taking
			// over an existing lock means.
			return await _configurationService.Lock(steal, CancellationToken.None);
		}

		/// Check if configuration is locked, either by current user or some one else
		[WCActionAuthorize("LockedBy", "Perm_ConfigData", Permission = "View")]
		[Route("locked_by")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { "Single Tenant - Configuration" })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to check for configuration lock [Perm_ConfigData:View]")]
		public async Task<DirectoryItem> LockedByConfiguration()
		{
			var lockedBy = await _configurationService.GetLockedBy(CancellationToken.None);
			// A null DirectoryItem skips Protect and is returned as null.
			lockedBy?.Protect(_dataProtector);
			return lockedBy;
		}

		/// Download current configuration
        [WCActionAuthorize("DownloadConfiguration", "Perm_ConfigData", Permission = "View")]
		[Route("download")]
		[HttpGet]
		[SwaggerOperation(Tags = new[] { "Single Tenant - Configuration" })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to download configuration [Perm_ConfigData:View]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
		public async Task<HttpResponseMessage> DownloadConfiguration()
		{
			// The service builds the whole HttpResponseMessage, so Web API sends it as it is,
			// headers and content included, without content negotiation.
			return await _configurationService.Download(CancellationToken.None);
		}

        /// <summary>
        /// Releases the current lock of the configuration.
        /// </summary>
		[WCActionAuthorize("UnlockConfiguration", "Perm_ConfigData", Permission = "Edit")]
		[Route("unlock")]
		[HttpPost]
		[SwaggerOperation(Tags = new[] { "Single Tenant - Configuration" })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to unlock configuration [Perm_ConfigData:Edit]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
		public async Task<bool> UnlockConfiguration()
		{
			return await _configurationService.Unlock(CancellationToken.None);
		}

		/// Upload configuration
        [WCActionAuthorize("UploadConfiguration", "Perm_ConfigData", Permission = "Edit")]
		[Route("upload")]
		[HttpPut]
		[SwaggerOperation(Tags = new[] { "Single Tenant - Configuration" })]
		[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to upload configuration [Perm_ConfigData:Edit]")]
		[SwaggerResponse(HttpStatusCode.PreconditionFailed, "Configuration is locked by someone else")]
		public async Task UploadConfiguration([FromBody] UploadConfigurationRequest request)
		{
			// A missing body passes null Data to the service rather than failing here.
			await _configurationService.Upload(request?.Data, CancellationToken.None);
		}
	}
}
