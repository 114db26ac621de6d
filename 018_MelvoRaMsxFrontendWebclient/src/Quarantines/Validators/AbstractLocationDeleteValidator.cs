/*
 * Refuses to delete a location that is still referenced: its ACCopyToLocation collection must be
 * empty and SafeJob unset, and the messages name the location and the reference count.
 */
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public abstract class AbstractLocationDeleteValidator<T> : AbstractValidator<T>, ILocationDeleteValidator<T> where T : LocationBase
    {
        protected AbstractLocationDeleteValidator()
        {
            RuleFor(x => x.ACCopyToLocation).Empty().WithMessage(x => $"Could not delete location '{x.DisplayName}'. It is used in {x.ACCopyToLocation.Count} job action(s)");
            RuleFor(x => x.SafeJob).Empty().WithMessage(x => $"Could not delete location '{x.DisplayName}'. It is used in a safe job");
        }
    }
}
