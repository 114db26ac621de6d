/*
 * Requires a PDF template's display name to be unique; the clashing template is captured into a
 * local that the Must predicate writes and the error message then reads for its ID.
 */
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Validation;

namespace MelvoRa.Msx.Frontend.Webclient.PdfCrypt.Validators;

public class PdfCryptTemplateValidator : AbstractValidator<TC.PdfCrypt2Tpl>
{
    public PdfCryptTemplateValidator()
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // displayName
        TC.PdfCrypt2Tpl existing = null!;
        RuleFor(x => x)
            .Must(x => x.HasUniqueName(TC.PdfCrypt2Tpl.MemberSchema.DisplayName, out existing))
            .WithMessage(td => $"[{td.ID}] Display name '{td.DisplayName}' is used in {existing.ID} already");
    }
}
