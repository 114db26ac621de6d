using System;

using MelvoRa.Gemini;
using MelvoRa.Msx.ConfigData;
using FluentValidation;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

/// <summary>
/// xml file structure validator: ALL-style
/// </summary>
public class ServerConfigurationValidator : AbstractValidator<SellenorDBContext>, IServerConfigurationValidator
{
	readonly ILogger<ServerConfigurationValidator> _logger;

	readonly IOptionsMonitor<ReferenceVersionConfiguration> _referenceVersionConfiguration;

	/// <summary>
	/// Read on each access through the options monitor, so a changed server reference version takes
	/// effect without a restart.
	/// </summary>
	Version ReferenceVersion => _referenceVersionConfiguration.CurrentValue.ServerReferenceVersion;

	public ServerConfigurationValidator(
		ILogger<ServerConfigurationValidator> logger,
		IOptionsMonitor<ReferenceVersionConfiguration> referenceVersionConfiguration)
	{
		// Step 1: Set cascade mode for the entire validator
		ClassLevelCascadeMode = CascadeMode.Continue;

		// Step 2: Set cascade mode for each rule level
		RuleLevelCascadeMode = CascadeMode.Stop;

		_logger = logger;

		_referenceVersionConfiguration = referenceVersionConfiguration;
	} // ctor

	/// <summary>
	/// Never throws: any failure reading the version tag is logged as a warning and yields version
	/// 0.0.0.0.
	/// </summary>
	Version ReadVersionFromValueFromContext(SellenorDBContext ctx)
	{
		try
		{
			return ConfigTagServices.ReadConfigTagAsVersion(ctx, TC.Root.ConfigTagKey.Version);
		}
		catch (Exception e)
		{
			_logger.LogWarning(e, "Failed to read server configuration version.");

			// Zero is the lowest possible version, so an unreadable version compares below any
			// reference version.
			return new Version(0, 0, 0, 0);
		} // catch
	}  // ReadVersionFromValueFromContext
} // class ServerConfigurationValidator
