/*
 * Fills the single sign-on user cache by loading the cacheable users of every provisioned Active
 * Directory tenant. InitializeCache returns at once unless the directory configuration is Active
 * Directory and both caching and preloading are enabled. Otherwise it processes the tenants in
 * parallel, opens each tenant's directory and adds its users one by one. A directory error in one
 * tenant is logged and does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelvoRa.Gemini;
using MelvoRa.Gemini.Tenant.Extensions;
using MelvoRa.Msx.Directory;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Tenants;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Authentication
{
	public class ActiveDirectorySingleSignOnCacheInitializer
	{
		private readonly IActiveDirectorySingleSignOnCache _cache;
		private readonly ActiveDirectorySingleSignOnCacheOptions _cacheOptions;
		private readonly IDirectoryInitParametersFactory _directoryInitParametersFactory;
		private readonly ILogger<ActiveDirectorySingleSignOnCacheInitializer> _logger;
		private readonly ITenantReaderService _tenantService;
		private readonly WebClientConfiguration _webClientConfiguration;

		public ActiveDirectorySingleSignOnCacheInitializer(
			ILogger<ActiveDirectorySingleSignOnCacheInitializer> logger
			, IActiveDirectorySingleSignOnCache cache
			, ITenantReaderService tenantService
			, IDirectoryInitParametersFactory directoryInitParametersFactory
			, IOptionsMonitor<WebClientConfiguration> webclientConfiguration
			, IOptionsMonitor<ActiveDirectorySingleSignOnCacheOptions> cacheOptions
		)
		{
			_logger = logger;
			_cache = cache;
			_tenantService = tenantService;
			_directoryInitParametersFactory = directoryInitParametersFactory;
			// Both option sets are read once here, so RunPrecaching reflects the values at
			// construction.
			_webClientConfiguration = webclientConfiguration.CurrentValue;
			_cacheOptions = cacheOptions.CurrentValue;
		}

		private bool RunPrecaching => _webClientConfiguration.DirectoryConfiguration.IsActiveDirectory &&
									  _cacheOptions.Enabled &&
									  _cacheOptions.PreloadCacheEnabled;

		public void InitializeCache()
		{
			if (!RunPrecaching)
			{
				return;
			}

			using var scope = _logger.BeginScope(new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Context", "SSO Precaching") });
			_logger.LogInformation("Start Active Directory SSO precaching...");

			var adTenants = _tenantService.GetProvisionedTenants().FilterActiveDirectoryTenants().ToList();

			_logger.LogInformation("Found {TenantCount} tenants for precaching.", adTenants.Count);
			// Tenants run concurrently, so AddUser is called on the shared cache from several
			// threads. If the users across all tenants exceed SizeLimit, the cache does not keep
			// them all.
			System.Threading.Tasks.Parallel.ForEach(adTenants, tenant =>
				{
					using var subScope = _logger.BeginScope(new List<KeyValuePair<string, object>> {
						new KeyValuePair<string, object>("TenantDisplayname", tenant.DisplayName),
						new KeyValuePair<string, object>("TenantId", tenant.Identifier)
					});
					try
					{
						_logger.LogInformation("Precaching users for tenant {TenantDisplayName}", tenant.DisplayName);
						var directoryInitParameters = _directoryInitParametersFactory.ByTenant(tenant);
						var adDirectory = DirectoryServices.GetDirectory(directoryInitParameters);
						foreach (var user in adDirectory.GetUsersForCache(null, _webClientConfiguration.MultiTenant))
						{
							_cache.AddUser(user);
						}
					}
					catch (MelvoRa.Msx.Directory.Exception dirEx)
					{
						_logger.LogError(dirEx, "Precaching failed for tenant '{TenantDisplayname}'('{TenantId}')!", tenant.DisplayName, tenant.Identifier);
					}
				}
			);

			// This is logged after every tenant has finished, including the ones that failed and
			// were logged, because Parallel.ForEach blocks until all iterations complete.
			_logger.LogInformation("Completed Active Directory SSO precaching.");
		}
	}
}
