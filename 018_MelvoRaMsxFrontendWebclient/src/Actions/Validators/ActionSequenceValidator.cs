using FluentValidation;
using FluentValidation.Results;

namespace MelvoRa.Msx.Frontend.Webclient.Actions.Validators
{
    // This class defines validation rules for the 'ActionSequence' object.
    internal class ActionSequenceValidator : AbstractValidator<TC.ActionSequence>
    {
        public ActionSequenceValidator()
        {
            // Level always cascade
            ClassLevelCascadeMode = CascadeMode.Continue;

            RuleLevelCascadeMode = CascadeMode.Stop;
            /*
             * Polymorph validation, which does not work when enables in a RuleFor() context. 
             */
            RuleForEach(x => x.Action)
                .Where(a => a.Active)
                .SetInheritanceValidator(v =>
            {
                // Each active action is matched to the validator for its runtime type; an action
                // of a type not listed here is not checked by its own rules.
                v.Add(new ActionCopyToLocation2Validator());
                v.Add(new ActionCopyToLocationValidator());
                v.Add(new ActionCopyToMailboxValidator());
                v.Add(new ActionSubjectExtensionValidator());
            });
        }
    }
}
