/*
 * Rejects a job-executed condition whose Job is null; a non-null Job gets no further checks.
 */
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Conditions.Validators
{
    public class CndJobExecutedValidator : AbstractConditionValidator<TC.CndJobExecuted>
    {
        public CndJobExecutedValidator()
        {
            RuleFor(x => x.Job)
                .NotNull();
        }
    }
}
