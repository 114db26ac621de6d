/*
 * Works out a tenant's licence expiry date and whether the running web client version is covered
 * by that licence. FillExpiringDate loads the tenant's "-lic" config data and passes its text to
 * CalculateLicenseExpiringDate, which in turn calls IsVersionLicensedChecker; both results are
 * then written onto the tenant. When no licence data exists, FillByCreationDate sets the expiry
 * instead. Each call to FillExpiringDate reports its elapsed milliseconds to MethodTimeLogger.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Licensing;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MethodTimer;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants;

public sealed class LicenseExpiringDateCalculator
{
	private readonly ICollection<Tenant> _cachedTenants = new List<Tenant>();

	private readonly WebClientConfiguration _webClientConfiguration;

	private readonly ILogger _logger;

	private bool _isLoaded;

	public LicenseExpiringDateCalculator(ILogger<LicenseExpiringDateCalculator> logger, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
	{
		_logger = logger;
		// The configuration is read once here, so a VersionOverride changed later is not seen by
		// this instance.
		_webClientConfiguration = webClientConfiguration.CurrentValue;
	}

	public void CacheTenant(Tenant tenant)
	{
		_cachedTenants.Add(tenant);
	}

	public SellenorDateTime CalculateLicenseExpiringDate(string licenseData, out bool isLicensed)
	{
		License license = new License(licenseData);
		isLicensed = IsVersionLicensedChecker(license.Release);
		return license.LicenseEndDate.AsUTC();
	}

	private bool IsVersionLicensedChecker(string release)
	{
		if (string.IsNullOrWhiteSpace(release))
		{
			_logger.LogDebug("Release is empty");
			return false;
		}
		// A release of exactly "*" licenses every version.
		if (release.Equals("*"))
		{
			return true;
		}
		try
		{
			string versionOverride = _webClientConfiguration.VersionOverride;
			string releaseVersion = (string.IsNullOrWhiteSpace(versionOverride) ? Versioning.WebClientVersion : versionOverride);
			// Keeps the text before the first dot, e.g. "12.3" gives "12"; a version with no dot
			// makes Remove(-1) throw, and the catch returns false.
			int length = releaseVersion.IndexOf('.');
			string exactReleaseVersion = releaseVersion.Remove(length);
			// A semicolon list such as "11;12" matches if any entry contains "12"; otherwise only
			// the first two characters are compared, so "12.0" matches, while a one-character
			// release throws and yields false.
			return (release.Contains(';') ? release.Split(new char[1] { ';' }) : new string[1] { release.Substring(0, 2) }).Any((string s) => s.Contains(exactReleaseVersion));
		}
		catch (Exception exception)
		{
			_logger.LogDebug(exception, "Parsing releaseVersion failed");
			return false;
		}
	}

	public void FillExpiringDate(Tenant tnt)
	{
		long startTimestamp = Stopwatch.GetTimestamp();
		try
		{
			try
			{
				using MelvoRa.Msx.ConfigData.ConfigData configData = MelvoRa.Msx.ConfigData.ConfigData.CreateForTenant(tnt.Database.GetDatabaseConnection(), tnt.DisplayName, tnt.Identifier, "-lic");
				if (configData.Exists(false) && configData.Load(out var fileData, false, SellenorDuration.Zero, out var _))
				{
					tnt.ExpiringDate = CalculateLicenseExpiringDate(fileData, out var isVersionLicensed);
					tnt.IsVersionLicensed = isVersionLicensed;
					return;
				}
			}
			catch (Exception e)
			{
				// On an exception the method logs a warning and returns without the creation-date
				// fallback, so ExpiringDate keeps its earlier value.
				LogCalculateExpiringDateFromLicenseFailed(tnt, e);
				return;
			}
			// Reached only when the licence data is absent or fails to load.
			FillByCreationDate(tnt);
		}
		finally
		{
			long endingTimestamp = Stopwatch.GetTimestamp();
			long num = endingTimestamp - startTimestamp;
			double timestampToTicks = MethodTimerHelper.TimestampToTicks;
			// Converts the Stopwatch timestamp difference to TimeSpan ticks using the helper's
			// ratio.
			TimeSpan methodDuration = new TimeSpan((long)(timestampToTicks * (double)num));
			MethodTimeLogger.Log(typeof(LicenseExpiringDateCalculator).GetMethod("FillExpiringDate", new Type[1] { typeof(Tenant) }), (long)methodDuration.TotalMilliseconds);
		}
	}

	public void FillByCreationDate(Tenant tnt)
	{
		tnt.ExpiringDate = SellenorDateTime.InvalidDateTime;
		if (tnt.CreationDate != SellenorDateTime.InvalidDateTime)
		{
			// A valid creation date gives an expiry 30 days later; otherwise ExpiringDate stays
			// InvalidDateTime.
			tnt.ExpiringDate = tnt.CreationDate.AddDays(30);
		}
	}

	private void LogCalculateExpiringDateFromLicenseFailed(Tenant tnt, Exception exception)
	{
		_logger.LogWarning(exception, "Unable to calculate expiring date for tenant '{TenantDisplayName}'(ID: '{TenantId}').", tnt.DisplayName, tnt.GeminiID);
	}
}
