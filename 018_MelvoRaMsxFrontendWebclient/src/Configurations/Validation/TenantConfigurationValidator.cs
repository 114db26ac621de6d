using System;

using MelvoRa.Msx.ConfigData;
using MelvoRa.Gemini;

using FluentValidation;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// xml file structure validator: ALL-style
/// </summary>
public class TenantConfigurationValidator : AbstractConfigurationValidator, ITenantConfigurationValidator
{
	private readonly ILogger<TenantConfigurationValidator> _logger;

	private readonly IOptionsMonitor<ReferenceVersionConfiguration> _referenceVersionConfiguration;

	/// <summary>
	/// Read on each access through the options monitor, so a changed tenant reference version takes
	/// effect without a restart.
	/// </summary>
	private Version ReferenceVersion => _referenceVersionConfiguration.CurrentValue.TenantReferenceVersion;

	/// <summary>
	/// ctor
	/// </summary>
	public TenantConfigurationValidator(
		ILogger<TenantConfigurationValidator> logger,
		IOptionsMonitor<WebClientConfiguration> wcCfg,
		IOptionsMonitor<ReferenceVersionConfiguration> referenceVersionConfiguration) : base(wcCfg)
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Stop;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Continue;

		_logger = logger;

		_referenceVersionConfiguration = referenceVersionConfiguration;
	} // ctor

	/// <summary>
	/// Never throws: any failure reading the version tag is logged as a warning and yields version
	/// 0.0.0.0.
	/// </summary>
	private Version ReadVersionFromValueFromContext(SellenorDBContext ctx)
	{
		try
		{
			return ConfigTagServices.ReadConfigTagAsVersion(ctx, TC.Root.ConfigTagKey.Version);
		}
		catch (Exception e)
		{
			_logger.LogWarning(e, "Failed to read tenant configuration version.");

			// Zero is the lowest possible version, so an unreadable version compares below any
			// reference version.
			return new Version(0, 0, 0, 0);
		} // catch
	}  // ReadVersionFromValueFromContext
} // class TenantConfigurationValidator
