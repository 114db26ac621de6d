/*
 * Serves a read-only endpoint that summarises per-user license records by license name, counting
 * how many are good, in warning or bad, and how many licenses the installed license grants.
 * GetStatus opens the user-license database and tallies each record into a LicenseStatus keyed by
 * license name. SetAvailableLicenses then fills in available counts from the main and additional
 * licenses that GetLicenses loads. GetLicenses reads them over remoting for a single-token user,
 * or from tenant config data for a tenant user. Errors while loading licenses are logged rather
 * than thrown, so the tallies are still returned.
 */
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Licensing;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using static ObjAccess.Root;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using TNT;
using System.Text;
using WebClient.Filters;
using WebClient.Filters.Auth;


namespace WebClient.Controllers.Monitor
{

	[WCAuthorizeTenantOnly]
	[RoutePrefix("api/tellavel/monitor/userlicense")]
	public class UserLicenseStatusController : System.Web.Http.ApiController
	{
		private const string SwaggerDisplayName = "User licensing status";
		private const string PermissionClass = "Perm_UserLicensing";
		private const string PermissionMonitor = "Monitor";
		/// <summary>
		/// Keys of the dictionary GetLicenses returns; SetAvailableLicenses reads only the main and
		/// additional entries.
		/// </summary>
		private const long MainLicenseNumber = 1;
		private const long OemLicenseNumber = 2;
		private const long AdditionalLicenseNumber = 3;
		/// <summary>
		/// Passed as the application identifier to ConfigData.CreateForTenant when loading a
		/// tenant's license data.
		/// </summary>
		private const string LicenseAppIdentifier = "-lic";
		#region Data

			#region Services

				private readonly ILogger<UserLicenseStatusController> _logger;
				private readonly ILicenseStringsService _licenseStringsService;
				private readonly ICurrentUserService _currentUserService;
				private readonly IRemotingClientFactory _remotingClientFactory;
				private readonly ITenantReaderService _tenantService;
				/// <summary>
				/// Resolved only when GetStatus opens the database.
				/// </summary>
				private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
				private readonly IUserLicenseDatabase _userLicenseDatabase;
				private readonly ILicenseEvaluator _licenseEvaluator;

			#endregion

			#region Configuration

				private readonly WebClientConfiguration _webClientConfiguration;

			#endregion

		#endregion



		#region Constructors

		public UserLicenseStatusController(
				ILogger<UserLicenseStatusController> logger,
				ILicenseStringsService licenseStringsService,
				ICurrentUserService currentUserService,
				IRemotingClientFactory remotingClientFactory,
				ITenantReaderService tenantService,
				Lazy<IDatabaseConfiguration> databaseConfiguration,
				IOptionsMonitor<WebClientConfiguration> webClientConfiguration,
				IUserLicenseDatabase userLicenseDatabase,
				ILicenseEvaluator licenseEvaluator)
		{
			_logger = logger;
			_licenseStringsService = licenseStringsService;
			_currentUserService = currentUserService;
			_remotingClientFactory = remotingClientFactory;
			_tenantService = tenantService;
			_databaseConfiguration = databaseConfiguration;
			_userLicenseDatabase = userLicenseDatabase;
			_licenseEvaluator = licenseEvaluator;

			// CurrentValue is read once, so this instance does not see configuration changes made
			// after construction.
			_webClientConfiguration = webClientConfiguration.CurrentValue;
		}
		#endregion



		#region API

			#region Read

				[CacheConfigLoad]
				[WCActionAuthorize("GetStatus", PermissionClass, Permission = PermissionMonitor)]
				[HttpGet]
				[Route("status")]
				[SwaggerOperation(Tags = new[] { SwaggerDisplayName })]
				[SwaggerResponse(HttpStatusCode.Forbidden, "Not allowed to access user licensing status [" + PermissionClass + ":View]")]
				public IEnumerable<LicenseStatus> GetStatus()
				{
					// A null result passes the cast and is handled below, while a non-null
					// database of another type throws; the using closes the database when the
					// block ends.
					using (var db = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)_userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value))
					{
						if (db is null)
						{
							return [];
						}

						// Taken once so every record is judged against the same moment.
						var now = SellenorDateTime.Now;

						db.DB.CreateContext().LoadEntities<DBSchema.PerUserLicense>(out var perUserLicenses);

						var licenses = new Dictionary<string, LicenseStatus>();

						foreach (var perUserLicense in perUserLicenses)
						{
							// The first record for a name creates its entry, and DisplayName stays
							// null when the strings service has no entry; records A, A, B give A
							// two used licenses and B one.
							if (!licenses.TryGetValue(perUserLicense.LicenseName, out var licenseStatus))
							{
								licenseStatus = new LicenseStatus { LicenseName = perUserLicense.LicenseName, DisplayName = _licenseStringsService.Get(perUserLicense.LicenseName)?.DisplayName };
								licenses[perUserLicense.LicenseName] = licenseStatus;
							}

							++licenseStatus.UsedLicenses;

							// Each record lands in exactly one of Good, Bad or Warn, so per name
							// their sum equals UsedLicenses; counters never hit stay null, and
							// GetValueOrDefault turns null into 0 before incrementing.
							var status = LicenseStatus.GetStatus(perUserLicense, now, _webClientConfiguration.UserLicenseWarning);
							switch (status)
							{
								case LicenseStatus.Status.Good:
									licenseStatus.GoodLicenses = licenseStatus.GoodLicenses.GetValueOrDefault() + 1;
									break;

								case LicenseStatus.Status.Bad:
									licenseStatus.BadLicenses = licenseStatus.BadLicenses.GetValueOrDefault() + 1;
									break;

								case LicenseStatus.Status.Warn:
									licenseStatus.WarnLicenses = licenseStatus.WarnLicenses.GetValueOrDefault() + 1;
									break;

								default:
									// An unrecognised status fails the whole request rather than
									// being skipped.
									throw new ExceptionNotImplemented($"Status {status.ToString()} ({(long)status}) is unknown");
							}
						}

						var statusValues = licenses.Values;
						// Mutates the same objects the dictionary holds, so the available counts
						// appear in the returned sequence.
						SetAvailableLicenses(statusValues);

						// OrderBy is deferred and runs when the caller enumerates, after the
						// database is closed; the sort key falls back to the raw license name when
						// there is no display name.
						return statusValues.OrderBy(s => _licenseStringsService.Get(s.LicenseName)?.DisplayName ?? s.LicenseName, StringComparer.InvariantCultureIgnoreCase);
					}
				}

			#endregion


		#endregion



		#region Methods

			private void SetAvailableLicenses(IEnumerable<LicenseStatus> licenses)
			{
				try
				{
					var loadedLicenses = GetLicenses();

					loadedLicenses.TryGetValue(MainLicenseNumber, out var mainLicense);
					loadedLicenses.TryGetValue(AdditionalLicenseNumber, out var additionalLicense);

					// With neither license present, AvailableLicenses keeps its default for every
					// entry.
					if (mainLicense is null && additionalLicense is null)
					{
						return;
					}

					var license = new List<ILicense>();
					if (mainLicense is not null)
					{
						license.Add(mainLicense);
					}
					if (additionalLicense is not null)
					{
						license.Add(additionalLicense);
					}

					foreach (var licenseStatus in licenses)
					{
						// A license name may combine several features; separators from the strings
						// service split it, and empty pieces are dropped.
						var features = licenseStatus.LicenseName.Split(_licenseStringsService.LicenseSplitCharArray, StringSplitOptions.RemoveEmptyEntries);

						// Unlicensed names get an explicit 0 instead of a count query.
						if (!_licenseEvaluator.IsAnyFeatureLicensed(license, features))
						{
							licenseStatus.AvailableLicenses = 0;
						}
						else
						{
							licenseStatus.AvailableLicenses = _licenseEvaluator.GetLicenseCount(license, features);
						}
					}
				}
				catch (Exception exception)
				{
					// Only the message is logged; entries processed before the failure keep their
					// counts and the rest keep their defaults.
					_logger.LogError("Could not retrieve available license(s): {ExceptionMessage}", exception.Message);
				}
			}

			private Dictionary<long, License> GetLicenses()
			{
				var user = _currentUserService.GetCurrentUser();

				// The caller's token type decides where license data comes from.
				switch (user.TokenType)
				{
					case TokenType.Single:
						{
							// Requests license XML from the configured bridgehead under the user's
							// display name, parses it into a context and reads its single
							// LicenseData instance.
							var licenseData = Contexts.GetSingleInstance<DBSchema.LicenseData>(RemotingContextHelper.CreateContextFromXml(
									_remotingClientFactory
										.CreateRemotingClient(_webClientConfiguration.RemotingConfiguration.BridgeHead, user.DisplayName, false)
										.GetLicense(),
									DBSchema.Root.RegisterSchema,
									false),
									null
								);

							var licenses = new Dictionary<long, License>();

							// Only non-empty license blobs become entries, so a missing key means
							// that license is absent.
							if (licenseData.MainLicense.Length > 0)
							{
								licenses[MainLicenseNumber] = new License(licenseData.MainLicense);
							}
							if (licenseData.AdditionalLicense.Length > 0)
							{
								licenses[AdditionalLicenseNumber] = new License(licenseData.AdditionalLicense);
							}
							if (licenseData.OEMLicense.Length > 0)
							{
								licenses[OemLicenseNumber] = new License(licenseData.OEMLicense);
							}

							return licenses;
						}

					case TokenType.Tenant:
						{
							var tenant = _tenantService.GetTenant(user.TenantId, true, false);

							using var configData = ConfigData.CreateForTenant(tenant.Database.GetDatabaseConnection(), tenant.DisplayName, tenant.Identifier, LicenseAppIdentifier);

							// No stored license data yields an empty dictionary, which makes
							// SetAvailableLicenses return early.
							if (!configData.Exists(false))
							{
								return new Dictionary<long, License>();
							}

							// This exception is caught and logged by SetAvailableLicenses.
							if (!configData.Load(out var data, false, SellenorDuration.Zero, out var error))
							{
								throw new ExceptionServerError("Could not download license data: " + error);
							}

							// A tenant has a single license, stored as text and converted to UTF-8
							// bytes as the main license.
							return new Dictionary<long, License> { { MainLicenseNumber, new License(System.Text.Encoding.UTF8.GetBytes(data)) } };
						}
					// These token types are rejected with an error that names Tenant as the
					// expected type.
					case TokenType.Master:
					case TokenType.Config:
					case TokenType.Server:
						throw new ExceptionBadTokenType(user.TokenType, TokenType.Tenant);

					default:
						throw new ExceptionNotImplemented($"Token type '{user.TokenType.ToString()}' is not implemented");
				}
			}

		#endregion
	}
}
