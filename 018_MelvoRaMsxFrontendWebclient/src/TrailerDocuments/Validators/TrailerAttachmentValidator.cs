/*
 * Checks trailer attachments with rules that apply to every attachment, plus rule sets chosen by
 * runtime type. The name-uniqueness message uses the ID of the conflicting attachment, captured
 * into other by the Must call. Every rule chain stops at its first failure, while the separate
 * rules all run.
 */
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;
using System;
using TC;
using static TC.Root;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments.Validators
{
    public class TrailerAttachmentValidator : AbstractValidator<TrailerAtta>
    {
        public TrailerAttachmentValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode  = CascadeMode.Stop;

            TrailerAtta other = null;
            RuleFor(x => x)
                .Must(x => x.HasUniqueName(TrailerAtta.MemberSchema.DisplayName, out other))
                    .WithMessage(x => $"Display name '{x.DisplayName}' is used in {other.ID} already");
            RuleFor(x => x.DisplayName)
                .NotNull()
                .NotEmpty();

            // This is an exact type comparison, so a subclass of TrailerAttaBinary does not get
            // the Data rule.
            When(
                x => typeof(TrailerAttaBinary) == x.GetType(),
                    ValidateBinary);
            // Subclasses match too; TrailerAttaVCard gets its rules through the nested check
            // inside ValidateText.
            When(
                x => x is TrailerAttaText,
                    ValidateText);
        }

        private void ValidateBinary()
        {
            RuleFor(x => ((TrailerAttaBinary)x).Data)
                .NotNull()
                .NotEmpty();
        }

        private void ValidateText()
        {
            // The enum values are cast to Int64 to match the stored AttachmentType, and only
            // Custom and VCard pass.
            RuleFor(x => ((TrailerAttaText)x).AttachmentType)
                .Must(at => at == (Int64) TrailerAttaType.Custom  ||
                            at == (Int64) TrailerAttaType.VCard)
                .WithMessage($"Only types {TrailerAttaType.Custom} and {TrailerAttaType.VCard} are allowed");

            RuleFor(x => ((TrailerAttaText)x).Data)
                .NotNull()
                .NotEmpty();

            // A QR code image is required only when HasQRCodeImage is true.
            When(
                x => ((TrailerAttaText)x).HasQRCodeImage,
                    ValidateQRCode);

            When(
                x => typeof(TrailerAttaVCard) == x.GetType(),
                    ValidateVCard);
        }

        private void ValidateQRCode()
        {
            RuleFor(x => ((TrailerAttaText)x).QRCodeImage)
                .NotNull();
        }

        /// <summary>
        /// A VCard must have exactly the VCard type, so a VCard marked Custom passes the text rule
        /// but fails here. The field list must be non-empty, and each field is then checked by
        /// VCardFieldValidator.
        /// </summary>
        private void ValidateVCard()
        {
            RuleFor(x => ((TrailerAttaVCard)x).AttachmentType)
                .Equal((Int64) TrailerAttaType.VCard)
                .WithMessage($"Only type {TrailerAttaType.VCard} is allowed");

            RuleFor(x => ((TrailerAttaVCard)x).Data)
                .NotNull()
                .NotEmpty();

            RuleFor(x => ((TrailerAttaVCard)x).VCardFields)
                .NotNull()
                .NotEmpty();
            RuleForEach(x => ((TrailerAttaVCard)x).VCardFields)
                .SetValidator(new VCardFieldValidator());
        }
    }
}
