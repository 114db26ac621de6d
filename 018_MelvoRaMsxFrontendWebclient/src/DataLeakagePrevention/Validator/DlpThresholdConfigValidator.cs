/*
 * Checks a DLPThresholdConfig's ErrorThreshold and WarningThreshold against each other and against
 * the range 0 to ushort.MaxValue, and prefixes each message with the config's ID.
 */
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Validator
{
	public class DlpThresholdConfigValidator : AbstractValidator<DLPThresholdConfig>
	{
		public DlpThresholdConfigValidator()
		{
			// stop on first validation error within a rule
			ClassLevelCascadeMode = CascadeMode.Continue;
			RuleLevelCascadeMode = CascadeMode.Stop;

			// The range check runs only when WarningThreshold is 0, and the ordering check only
			// when it is above 0. For example, Warning 10 with Error 5 fails both here and in the
			// WarningThreshold rule, and both errors are reported.
			RuleFor(x => x.ErrorThreshold).GreaterThanOrEqualTo(0).LessThanOrEqualTo(ushort.MaxValue)
				.When(x => x.WarningThreshold == 0)
				.WithMessage(x => $"[{x.ID}] ErrorThreshold must be between 0 and {ushort.MaxValue}")
				.GreaterThanOrEqualTo(x => x.WarningThreshold).When(x => x.WarningThreshold > 0, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] ErrorThreshold must be greater than or equal to WarningThreshold");

			RuleFor(x => x.WarningThreshold).GreaterThanOrEqualTo(0).LessThanOrEqualTo(ushort.MaxValue)
				.When(x => x.ErrorThreshold == 0)
				.WithMessage(x => $"[{x.ID}] WarningThreshold must be between 0 and {ushort.MaxValue}")
				.LessThanOrEqualTo(x => x.ErrorThreshold).When(x => x.ErrorThreshold > 0, ApplyConditionTo.CurrentValidator).WithMessage(x => $"[{x.ID}] WarningThreshold must be less than or equal to ErrorThreshold");
		}
	}
}
