/*
 * Checks park options only when Enabled: the target must pass Root.ValidateInjectionTarget, and
 * either a non-zero Delay (when UseDelay is set) or at least one resend timeframe is required.
 */
using TC;
using FluentValidation;
using FluentValidation.Validators;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public class ParkOptionsValidator : AbstractValidator<ParkOptions>
    {
        public ParkOptionsValidator()
        {
            this.When(x => x.Enabled, () =>
            {
                ConfigureParkOptionsRules();
            });                
        }

        private void ConfigureParkOptionsRules()
        {
            RuleFor(x => x.Target).Must(Root.ValidateInjectionTarget);

            // The two branches exclude each other: with UseDelay set the timeframes are not
            // checked, and without it Delay is ignored.
            this.When(x => x.UseDelay, () =>
            {
                CheckDelay();
            }).Otherwise(() =>
            {
                CheckTimeframes();
            });
        }

        private void CheckDelay()
        {
            RuleFor(x => x.Delay).Must(x => x != MelvoRa.Cymerel.SellenorDuration.Zero);
        }

        private void CheckTimeframes()
        {
            RuleFor(x => x.ResendTimeframes.Items.Count).Must(x => x != 0);
        }
    }
}
