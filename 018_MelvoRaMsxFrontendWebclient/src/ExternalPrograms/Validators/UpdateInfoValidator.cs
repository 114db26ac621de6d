/*
 * Checks update scheduling inside one block that runs only when UpdateCheck is set; with it
 * cleared, nothing is validated. Each inner condition uses ApplyConditionTo.CurrentValidator, so
 * it gates only the check just before it.
 */
using MelvoRa.Cymerel.Timer;
using FluentValidation;
using System.Linq.Expressions;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    internal class UpdateInfoValidator: AbstractValidator<TC.UpdateInfo>
    {
        public UpdateInfoValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            When(x => x.UpdateCheck, () =>
            {
                // Both bounds are inclusive: 59 and 1801 fail, while 60 and 1800 pass.
                RuleFor(x => x.UpdateTimeout).GreaterThanOrEqualTo(60).LessThanOrEqualTo(1800).WithMessage(x =>
                    $"[{x.ID}] '{nameof(TC.UpdateInfo.UpdateTimeout)}' must be between 60 and 1800 seconds when '{nameof(TC.UpdateInfo.UpdateCheck)}' is set");

                RuleFor(x => x.DownloadParameters).NotEmpty().When(x => x.DownloadUseCustomParam,
                    ApplyConditionTo.CurrentValidator).WithMessage(x =>
                    $"[{x.ID}] '{nameof(TC.UpdateInfo.DownloadParameters)}' cannot be empty when '{nameof(TC.UpdateInfo.UpdateCheck)}' & '{nameof(TC.UpdateInfo.DownloadUseCustomParam)}' is set");
                // This check is skipped when the updated program is an EPKMS instance; any other
                // program type needs a built-in download parameter.
                RuleFor(x => x.DownloadParameterBuiltIn).NotEmpty().Unless(x => x.EPUpdate is TC.EPKMS, ApplyConditionTo.CurrentValidator).WithMessage(x =>
                    $"[{x.ID}] '{nameof(TC.UpdateInfo.DownloadParameterBuiltIn)}' cannot be empty when '{nameof(TC.UpdateInfo.UpdateCheck)}' is set");

                RuleFor(x => x.UpdateTimes).NotNull().When(x => x.UseUpdateTimes, ApplyConditionTo.CurrentValidator).
                    WithMessage(x =>
                        $"[{x.ID}] '{nameof(TC.UpdateInfo.UpdateTimes)}' cannot be empty when '{nameof(TC.UpdateInfo.UseUpdateTimes)}' & '{nameof(TC.UpdateInfo.UpdateCheck)}' is set");
                // The UseUpdateTimes condition gates only the upper bound. With UseUpdateTimes
                // set, an interval of 10 still fails the lower bound of 15, while 600000 passes.
                RuleFor(x => x.UpdateInterval)
                    .GreaterThanOrEqualTo(15).LessThanOrEqualTo(521280).When(x => !x.UseUpdateTimes, ApplyConditionTo.CurrentValidator)
                    .WithMessage(x =>
                        $"[{x.ID}] '{nameof(TC.UpdateInfo.UpdateInterval)}' must be between 15 and 521280 minutes when '{nameof(TC.UpdateInfo.UpdateCheck)}' is set");
            });
        }
    }
}
