/*
 * Validates a PDF image entry: its display name must be unique, attachment name and reference must
 * be non-empty, and the image format must pass TC.Root.ValidateTrailerImageFormat. Continue at
 * class level reports failures from every rule, while Stop ends each rule at its first failed
 * check.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Validation;

namespace MelvoRa.Msx.Frontend.Webclient.PdfCrypt.Validators;

public class PdfCryptImageValidator : AbstractValidator<TC.PdfCrypt2Image>
{
    public PdfCryptImageValidator()
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // displayName
        TC.PdfCrypt2Image existing = null!;
        RuleFor(x => x)
            .Must(x => x.HasUniqueName(TC.PdfCrypt2Image.MemberSchema.DisplayName, out existing))
            .WithMessage(td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {existing.ID} already");

        // Required sub object(s)
        RuleFor(x => x.AttachmentName)
            .NotEmpty()
            .WithMessage(x => $"[{x.ID}] AttachmentName must not be empty");
        RuleFor(x => x.Reference)
            .NotEmpty()
            .WithMessage(x => $"[{x.ID}] Reference must not be empty");

        // Image Format
        RuleFor(x => x.ImageFormat)
            .Must(TC.Root.ValidateTrailerImageFormat)
            .WithMessage(x => $"[{x.ID}] Invalid image format value {x.ImageFormat}");
    }
}
