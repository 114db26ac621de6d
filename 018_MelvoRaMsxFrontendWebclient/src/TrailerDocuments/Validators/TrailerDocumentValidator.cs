/*
 * Validates a trailer document. Its display name must be unique and non-empty, and when validity
 * is limited the end date must not precede the start date, so equal dates pass.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerDocumentValidator : AbstractValidator<TC.TrailerDocument>
    {
        public TrailerDocumentValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // HasUniqueName writes this through its out argument, and the message reads it only
            // after that Must has failed.
            TC.TrailerDocument other = null;

            RuleFor(td => td)
                .Must(td =>
                {
                    return td.HasUniqueName(TC.TrailerDocument.MemberSchema.DisplayName, out other);
                })
                .WithMessage(td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {other.ID} already");

            // When LimitValidity is false, the dates are not compared at all.
            When(td => td.LimitValidity, () =>
            {
                RuleFor(td => td)
                    .Must(td => td.DateEnd >= td.DateStart)
                    .WithMessage("Validity start date must be before validity end date");
            });

            RuleFor(td => td.DisplayName)
                .NotNull()
                .NotEmpty()
                ;
        }

        private void ValidateValidity()
        {
            RuleFor(td => td)
                .Must(td => td.DateEnd >= td.DateStart)
                .WithMessage("Validity start date must be before validity end date");
        }
    }
}
