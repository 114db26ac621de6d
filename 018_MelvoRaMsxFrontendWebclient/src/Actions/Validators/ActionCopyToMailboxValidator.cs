/*
 * Validates a copy-to-mailbox action, and each failure message starts with the action's ID in
 * brackets. The rules run independently of each other, so one validation can report several
 * problems at once.
 */
using FluentValidation;
using FluentValidation.Results;

namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    // This class defines validation rules for the 'ActionCopyToMailbox' object.
    internal class ActionCopyToMailboxValidator : AbstractValidator<TC.ActionCopyToMailbox>
    {
        public ActionCopyToMailboxValidator()
        {
            // Level always cascade
            ClassLevelCascadeMode = CascadeMode.Continue;

            RuleLevelCascadeMode = CascadeMode.Stop;

            // The folder name is required only when UseCustomFolder is true; otherwise this rule
            // is skipped.
            RuleFor(x => x.CustomFolderName).NotEmpty()
                .When(x => x.UseCustomFolder == true).WithMessage(x => $"[{x.ID}] CustomFolderName must be set when UseCustomFolder is true.");

            RuleFor(x => x.SubjectExtensionType).Must(TC.Root.ValidateExtensionType).WithMessage(x => $"[{x.ID}] SubjectExtensionType must be set to a valid value.");

            // This rule is skipped when SubjectExtensionType is 0, so the extension text may stay
            // empty in that case.
            RuleFor(x => x.SubjectExtension).NotEmpty()
                .When(x => x.SubjectExtensionType != 0L).WithMessage(x => $"[{x.ID}] SubjectExtension must be set when SubjectExtensionType is not None.");
        }
    }
}
