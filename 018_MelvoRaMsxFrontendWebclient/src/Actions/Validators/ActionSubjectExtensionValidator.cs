/*
 * Validates a subject-extension action: its extension type must pass TC.Root.ValidateExtensionType
 * and its extension text must not be empty.
 */
using FluentValidation;
using FluentValidation.Results;

namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    // This class defines validation rules for the 'ActionSubjectExtension' object.
    internal class ActionSubjectExtensionValidator : AbstractValidator<TC.ActionSubjectExtension>
    {
        public ActionSubjectExtensionValidator()
        {
            // Level always cascade
            ClassLevelCascadeMode = CascadeMode.Continue;

            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.SubjectExtensionType).Must(TC.Root.ValidateExtensionType).WithMessage(x => $"[{x.ID}] SubjectExtensionType must be set to a valid value.");
            // Unlike the copy-to-mailbox rule, this requires the text regardless of
            // SubjectExtensionType, even when that type is 0.
            RuleFor(x => x.SubjectExtension).NotEmpty().WithMessage(x => $"[{x.ID}] SubjectExtension must be set.");
        }
    }
}
