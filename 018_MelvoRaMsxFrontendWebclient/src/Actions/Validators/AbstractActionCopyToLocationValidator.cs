/*
 * Checks that a copy-to-location action has a location set, and that a subject extension and an
 * X-header name are present whenever their flags are on. Every rule runs, but each rule stops at
 * its first failure, and each message is prefixed with the action's ID.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    using FluentValidation;
    using TC;

    internal abstract class AbstractActionCopyToLocationValidator<T> : AbstractValidator<T> where T : ActionCopyToLocation
    {
        protected AbstractActionCopyToLocationValidator()
        {
            // Continue makes all three rules run, so one pass reports every problem; Stop ends a
            // single rule after its first failing check.
            this.ClassLevelCascadeMode = CascadeMode.Continue;
            this.RuleLevelCascadeMode = CascadeMode.Stop;
            this.RuleFor(x => x.ACLocation).NotNull().WithMessage(x => $"[{x.ID}] ACLocation must be set.");
            this.RuleFor(x => x.SubjectExtension).NotEmpty().When(x => x.ExtendSubject).WithMessage(x => $"[{x.ID}] SubjectExtension must be set when ExtendSubject is true.");
            this.RuleFor(x => x.XHeaderName).NotEmpty().When(x => x.AppendXHeader).WithMessage(x => $"[{x.ID}] XHeaderName must be set when AppendXHeader is true.");
        }
    }
}
