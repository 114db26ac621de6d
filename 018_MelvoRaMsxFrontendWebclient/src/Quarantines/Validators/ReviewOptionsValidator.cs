/*
 * Each notification text must be non-empty only when its matching send flag is on, while reviewers
 * are always checked by the address list validator.
 */
using MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators;
using TC;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.Validators
{
    public class ReviewOptionsValidator : AbstractValidator<ReviewOptions>
    {
        public ReviewOptionsValidator()
        {
            // With SendInsertNotification false, an empty InsertNotification passes.
            RuleFor(x => x.InsertNotification).NotEmpty().When(x => x.SendInsertNotification);
            RuleFor(x => x.BlockNotification).NotEmpty().When(x => x.SendBlockNotification);
            RuleFor(x => x.ReleaseNotification).NotEmpty().When(x => x.SendReleaseNotification);

            RuleFor(x => x.Reviewers).SetValidator(new AddressListValidator());
        }
    }
}
