/*
 * Serves read-only HTTP endpoints under api/gbs/location for LocationBase records; the whole
 * controller is marked obsolete in favour of the quarantine API. List and single lookups go
 * through ILocationBaseService with QuarantineController.VisibleQuarantineTypes as the type
 * filter, and their results are passed to Protect with the injected IDataProtector. Further
 * endpoints return change logs for matching location classes via IChangeLogService, plus
 * database-connection and notification-template references. Every action requires the
 * Perm_LocationBase View permission.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using Microsoft.Extensions.Options;
using Swashbuckle.Swagger.Annotations;
using TC.Poco;
using WebClient.Filters;
using WebClient.Filters.Auth;
using Perm_LocationBase = ObjAccess.Perm_LocationBase;

namespace WebClient.Controllers.Config;

[WCAuthorizeConfig]
[RoutePrefix("api/gbs/location")]
[Obsolete("Use api/gbs/quarantine instead")]
public class LocationBaseController : ApiController
{
	readonly ILocationBaseService _locationBaseService;
	readonly IDataProtector _dataProtector;
	readonly WebClientConfiguration _webClientConfiguration;
	readonly IChangeLogService _changeLogService;
	/// <summary>
	/// Passed to ChangeLog.Import to turn the service's change-log entries into the returned
	/// ObjAccess.Poco.ChangeLog objects.
	/// </summary>
	readonly PocoEntity.ChangeLogConversionFunctions _changeLogConversionFunctions;

	/// <summary>
	/// This class-name pattern is handed to GetChangeLogByClassnamePattern, so change logs are
	/// gathered by class name rather than by a single record id.
	/// </summary>
	const string classnamePattern = "TC-FileSystemLocation*";

	public LocationBaseController(PocoEntity.ChangeLogConversionFunctions changeLogConversionFunctions, IChangeLogService changeLogService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration, ILocationBaseService locationBaseService, IDataProtector dataProtector)
	{
		_locationBaseService = locationBaseService ?? throw new ArgumentNullException(nameof(locationBaseService));
		_dataProtector = dataProtector;
		// CurrentValue is read only once here, so a controller instance keeps the configuration as
		// it was at construction; because Web API creates a controller per request, each request
		// sees the value current when it began.
		_webClientConfiguration = webClientConfiguration.CurrentValue;
		_changeLogService = changeLogService;
		_changeLogConversionFunctions = changeLogConversionFunctions;
	}

	/// <summary>
	/// The authorization action name GetChangelogsForLocations differs from the method name, so
	/// permission checks see that name rather than GetChangelogsByClassnamePattern.
	/// </summary>
	[WCActionAuthorize("GetChangelogsForLocations", "Perm_LocationBase", Permission = nameof(Perm_LocationBase.View))]
	[Route("changelogs")]
	[HttpGet]
	[CacheConfigLoad]
	public IEnumerable<ObjAccess.Poco.ChangeLog> GetChangelogsByClassnamePattern(long limit = 0)
	{
		// limit, with its default of 0, is passed to the service unchanged, together with the
		// Perm_LocationBase class schema.
		return ObjAccess.Poco.ChangeLog.Import(_changeLogService.GetChangeLogByClassnamePattern(classnamePattern, Perm_LocationBase.ClassSchema, limit, null), _changeLogConversionFunctions);
	}

	[WCActionAuthorize(nameof(GetAll), "Perm_LocationBase", Permission = nameof(Perm_LocationBase.View))]
	[Route("")]
	[HttpGet]
	[SwaggerOperation(null, Tags = ["Locations"])]
	[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [Perm_LocationBase:View]")]
	[CacheConfigLoad]
	public async Task<SellenorList<LocationBase>> GetAll(bool includeReferences = false, CancellationToken cancellationToken = default)
	{
		// Passes the same quarantine type filter that QuarantineController exposes, so both
		// controllers query with one shared type set; includeReferences is forwarded untouched.
		SellenorList<LocationBase> sellenorList = await _locationBaseService.GetAllAsync(QuarantineController.VisibleQuarantineTypes, includeReferences, cancellationToken);
		sellenorList?.Protect(_dataProtector);
		return sellenorList!;
	}

	/// <summary>
	/// Unlike the literal changelogs, databases and notifications routes, {id} has no type
	/// constraint; attribute routing ranks literal segments first, so those paths still reach their
	/// own actions.
	/// </summary>
	[WCActionAuthorize(nameof(GetSingle), "Perm_LocationBase", Permission = nameof(Perm_LocationBase.View))]
	[Route("{id}")]
	[HttpGet]
	[SwaggerOperation(null, Tags = ["Locations"])]
	[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [Perm_LocationBase:View]")]
	[SwaggerResponse(HttpStatusCode.NotFound, "Requested location was not found")]
	[CacheConfigLoad]
	public async Task<LocationBase> GetSingle(long id, CancellationToken cancellationToken)
	{
		// A location that is not found is returned as null, and Protect is skipped for it.
		LocationBase? location = await _locationBaseService.GetAsync(id, QuarantineController.VisibleQuarantineTypes, cancellationToken);
		location?.Protect(_dataProtector);
		return location!;
	}

	[WCActionAuthorize(nameof(GetDBConnections), "Perm_LocationBase", Permission = nameof(Perm_LocationBase.View))]
	[Route("databases")]
	[HttpGet]
	[SwaggerOperation(null, Tags = ["Locations"])]
	[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access locations [Perm_LocationBase:View]")]
	[CacheConfigLoad]
	public async Task<IEnumerable<DBConnection.ReferenceObject>> GetDBConnections()
	{
		// The database connections come back as reference objects and are returned without any
		// Protect call.
		return await _locationBaseService.GetDbConnectionsAsync();
	}

	[WCActionAuthorize(nameof(GetNotificationTemplates), "Perm_LocationBase", Permission = nameof(Perm_LocationBase.View))]
	[Route("notifications")]
	[HttpGet]
	[SwaggerOperation(null, Tags = ["Locations"])]
	[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access notification templates [Perm_LocationBase:View]")]
	[Obsolete("Use api/gbs/quarantine/notification/quarantine")]
	[CacheConfigLoad]
	public async Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplates()
	{
		// Quarantine notification templates are read from the location service; the Obsolete
		// attribute points callers to the quarantine endpoint instead.
		return await _locationBaseService.GetNotificationTemplatesQuarantineAsync();
	}
}
