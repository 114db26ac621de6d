/*
 * Requires a timeframe condition's ActiveTimes to hold at least one item; an empty Items
 * collection fails with a message saying it needs to be set.
 */
using FluentValidation;
using MelvoRa.Cymerel.Timer;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndTimeframeValidator : AbstractConditionValidator<TC.CndTimeframe>
    {
        public CndTimeframeValidator()
        {
            RuleFor(x => x.ActiveTimes);

            RuleFor(x => x.ActiveTimes)
                .Must(s => s.Items.Count != 0)
                    .WithMessage("{PropertyName} needs to be set");
        }
    }
}
