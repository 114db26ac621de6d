using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.DataLeakagePrevention.Validator
{
	/// <summary>
	/// A collect config needs a display name, the database to collect into and the server that
	/// computes the data.
	/// </summary>
	public class DlpCollectConfigValidator : AbstractValidator<DLPCollectConfig>
	{
		public DlpCollectConfigValidator()
		{
			ClassLevelCascadeMode = CascadeMode.Continue;
			RuleLevelCascadeMode = CascadeMode.Stop;

			RuleFor(x => x.DisplayName).NotEmpty().WithMessage(x => $"[{x.ID}] DisplayName must be set.");
			RuleFor(x => x.Database).NotNull().WithMessage(x => $"[{x.ID}] Database must be set.");
			RuleFor(x => x.DLPComputationServer).NotNull().WithMessage(x => $"[{x.ID}] DLPComputationServer must be set.");
		}
	}

	/// <summary>
	/// Baseline criteria check both of their thresholds with <see cref="DlpThresholdConfigValidator"/>.
	/// </summary>
	public class DlpCritBaselineValidator<T> : AbstractValidator<T> where T : DLPCritBaseline
	{
		public DlpCritBaselineValidator()
		{
			ClassLevelCascadeMode = CascadeMode.Continue;
			RuleLevelCascadeMode = CascadeMode.Stop;

			RuleFor(x => x.DisplayName).NotEmpty().WithMessage(x => $"[{x.ID}] DisplayName must be set.");
			RuleFor(x => x.AbsoluteThreshold).SetValidator(new DlpThresholdConfigValidator());
			RuleFor(x => x.RelativeThreshold).SetValidator(new DlpThresholdConfigValidator());
		}
	}

	public class DlpCritBlMeanValidator : DlpCritBaselineValidator<DLPCritBLMean> { }

	public class DlpCritBlPerDayValidator : DlpCritBaselineValidator<DLPCritBLPerDay> { }

	/// <summary>
	/// Attachment criteria also need the fingerprint category they count.
	/// </summary>
	public class DlpCritBlMeanAttaValidator : DlpCritBaselineValidator<DLPCritBLMeanAtta>
	{
		public DlpCritBlMeanAttaValidator()
		{
			RuleFor(x => x.Category).NotNull().WithMessage(x => $"[{x.ID}] Category must be set.");
		}
	}

	public class DlpCritBlPerDayAttaValidator : DlpCritBaselineValidator<DLPCritBLPerDayAtta>
	{
		public DlpCritBlPerDayAttaValidator()
		{
			RuleFor(x => x.Category).NotNull().WithMessage(x => $"[{x.ID}] Category must be set.");
		}
	}

	/// <summary>
	/// Live data criteria need a display name.
	/// </summary>
	public class DlpCritLiveDataValidator<T> : AbstractValidator<T> where T : DLPCritLiveData
	{
		public DlpCritLiveDataValidator()
		{
			RuleFor(x => x.DisplayName).NotEmpty().WithMessage(x => $"[{x.ID}] DisplayName must be set.");
		}
	}
}
