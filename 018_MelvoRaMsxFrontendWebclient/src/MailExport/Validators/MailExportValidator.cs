namespace MelvoRa.Msx.Frontend.Webclient.MailExport.Validators;

using global::FluentValidation;

/// <summary>
/// <see cref="AbstractValidator{T}" /> for <see cref="TC.MailExport" />.
/// </summary>
internal class MailExportValidator
    : AbstractValidator<TC.MailExport>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="MailExportValidator" /> class.
    /// </summary>
    public MailExportValidator()
    {
        // All rules run and every message is collected; each rule chain stops at its first failing
        // check.
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        // Valid ExportTnefMail value if ExportMail is true
        RuleFor(x => x.ExportTnefMail)
            .NotNull()
            .Must( TC.Root.ValidateBridgeWriteTnefMail )
            .When( x=> x.ExportMail )
            .WithMessage(x => $"[{x.ID}] ExportTnefMail must be set to a valid value when ExportMail is true.");

        // Valid ExportBody value
        RuleFor( x => x.ExportBody )
            .Must( TC.Root.ValidateBridgeWriteBody )
            .WithMessage( x => $"[{x.ID}] ExportBody must be set to a valid value." );

        // Valid ExportBodyExcerpt value
        RuleFor( x => x.ExportBodyExcerpt )
            .Must( TC.Root.ValidateBridgeWriteBodyExcerpt )
            .WithMessage( x => $"[{x.ID}] ExportBodyExcerpt must be set to a valid value." );
    }
}
