/*
 * Validates one ToolDomain configuration entry with FluentValidation. It checks that the display
 * name is unique, that numeric limits are in range, that contact fields are filled, and that sync
 * settings have a master server. Extra restrictions apply only when the web client runs
 * multi-tenant. Every message is prefixed with the entry's ID in brackets so failures from several
 * entries can be told apart.
 */
using System;
using FluentValidation;
using Microsoft.Extensions.Options;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation;

using static MelvoRa.Msx.Frontend.Webclient.Validation.ValidatorExtensions;

internal class ToolDomainValidator : AbstractValidator<ToolDomain>
{
	/// <summary>
	/// Set once from the options monitor's current value in the constructor, so later configuration
	/// changes do not reach this instance; the multi-tenant condition below reads it on each
	/// validation.
	/// </summary>
	public WebClientConfiguration Configuration { get; }
	public ToolDomainValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
	{
		Configuration = webClientConfiguration.CurrentValue;
		// Continue lets every rule run and report; Stop ends a single rule's chain at its first
		// failure, so a negative value reports only the lower-bound message.
		ClassLevelCascadeMode = CascadeMode.Continue;
		RuleLevelCascadeMode = CascadeMode.Stop;

		// HasUniqueName fills this through its out parameter, and the message lambda reads it by
		// closure after the Must predicate has failed, so it names the entry that already uses the
		// display name.
		ToolDomain other = null;
		RuleFor(x => x)
			.Must(x => x.HasUniqueName(ToolDomain.MemberSchema.DisplayName, out other))
			.WithMessage(
				td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {other.ID} already");

		// Limited to the unsigned 16-bit range 0..65535; for example, 70000 passes the first check
		// and fails only the second.
		RuleFor(x => x.RemotingPort)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.RemotingPort)}' must be greater than or equal to 0")
			.LessThanOrEqualTo(ushort.MaxValue)
			.WithMessage(x =>
				$"[{x.ID}] '{nameof(ToolDomain.RemotingPort)}' must be less than or equal to {ushort.MaxValue}");
		RuleFor(x => x.MaxDocSizeOnDisk)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.MaxDocSizeOnDisk)}' must be greater than or equal to 0")
			.LessThanOrEqualTo(Int32.MaxValue)
			.WithMessage(x =>
				$"[{x.ID}] '{nameof(ToolDomain.MaxDocSizeOnDisk)}' must be less than or equal to {Int32.MaxValue}");
		// Accepted depth is 0..99 inclusive; 100 fails the upper-bound check.
		RuleFor(x => x.MaxExtractionDepth)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.MaxExtractionDepth)}' must be greater than or equal to 0")
			.LessThanOrEqualTo(99)
			.WithMessage(x =>
				$"[{x.ID}] '{nameof(ToolDomain.MaxExtractionDepth)}' must be less than or equal to 99");
		RuleFor(x => x.MaxTopLevelSubElements)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x =>
				$"[{x.ID}] '{nameof(ToolDomain.MaxTopLevelSubElements)}' must be greater than or equal to 0")
			.LessThanOrEqualTo(50000)
			.WithMessage(x =>
				$"[{x.ID}] '{nameof(ToolDomain.MaxTopLevelSubElements)}' must be less than or equal to 50000");
		// nameof yields only the last identifier, so this message says 'MaxAge' rather than the
		// full path.
		RuleFor(x => x.BadmailLocation.MaxAge)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.BadmailLocation.MaxAge)}' must be greater than or equal to 0")
			.LessThanOrEqualTo(90)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.BadmailLocation.MaxAge)}' must be less than or equal to 90");
		// The history limits have lower bounds only; any non-negative value is accepted.
		RuleFor(x => x.ProcHistMaxCount)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.ProcHistMaxCount)}' must be greater than or equal to 0");
		RuleFor(x => x.ProcHistMaxHours)
			.GreaterThanOrEqualTo(0)
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.ProcHistMaxHours)}' must be greater than or equal to 0");

		// NotEmpty fails on null as well as on empty values.
		RuleFor(x => x.Administrators)
			.NotEmpty()
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.Administrators)}' cannot be empty");
		RuleFor(x => x.Notifier)
			.NotEmpty()
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.Notifier)}' cannot be empty");
		RuleFor(x => x.Reply)
			.NotEmpty()
			.WithMessage(x => $"[{x.ID}] '{nameof(ToolDomain.Reply)}' cannot be empty");

		// Skipping the block when SyncConfig is null keeps the nested SyncConfig.Mode and
		// MasterServer accesses from dereferencing null.
		When(x => x.SyncConfig != null, () =>
		{
			// The When after NotNull limits that check to modes other than None, so with Mode None
			// a null MasterServer passes.
			RuleFor(x => x.SyncConfig.MasterServer)
				.NotNull()
				.When(x => x.SyncConfig.Mode != (long)TC.Root.SynchronizationMode.None)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.SyncConfig.MasterServer)}' cannot be null when '{nameof(ToolDomain.SyncConfig.Mode)}' is not 'None'");
		});

		// Evaluated at validation time, but against the configuration snapshot taken at
		// construction.
		When(x => Configuration.MultiTenant, () =>
		{
			RuleFor(x => x.AQCollector.Enabled)
				.Equal(false)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.AQCollector)}' must be disabled in multi-tenant mode");
			RuleFor(x => x.RQCollector.Enabled)
				.Equal(false)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.RQCollector)}' must be disabled in multi-tenant mode");
			RuleFor(x => x.UQCollector.Enabled)
				.Equal(false)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.UQCollector)}' must be disabled in multi-tenant mode");
			RuleFor(x => x.AllAccessPassword)
				.NotEmpty()
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.AllAccessPassword)}' cannot be empty in multi-tenant mode");
			// DBType is compared as a long against the two enum values cast to long, so only those
			// two database types pass.
			RuleFor(x => x.WhitelistDB.DBType)
				.Must(x => x == (long)Root.DatabaseType.MsSqlServerOle || x == (long)Root.DatabaseType.PostgreSql)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.WhitelistDB.DBType)}' must be either '{Root.DatabaseType.MsSqlServerOle}' (MsSqlServerOle) or '{Root.DatabaseType.PostgreSql}' (PostgreSql) in multi-tenant mode");
			RuleFor(x => x.StatisticsDB.DBType)
				.Must(x => x == (long)Root.DatabaseType.MsSqlServerOle || x == (long)Root.DatabaseType.PostgreSql)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.StatisticsDB.DBType)}' must be either '{Root.DatabaseType.MsSqlServerOle}' (MsSqlServerOle) or '{Root.DatabaseType.PostgreSql}' (PostgreSql) in multi-tenant mode");
			RuleFor(x => x.ClerkConfiguration.DBType)
				.Must(x => x == (long)Root.DatabaseType.MsSqlServerOle || x == (long)Root.DatabaseType.PostgreSql)
				.WithMessage(x =>
					$"[{x.ID}] '{nameof(ToolDomain.ClerkConfiguration.DBType)}' must be either '{Root.DatabaseType.MsSqlServerOle}' (MsSqlServerOle) or '{Root.DatabaseType.PostgreSql}' (PostgreSql) in multi-tenant mode");
		});
	}
}
