/*
 * Validates a word list: the display name must be unique among non-template lists and present, the
 * weight must be above zero, and the patterns must be present.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Validation;
using FluentValidation;

namespace MelvoRa.Msx.Frontend.Webclient.WordLists.Validators
{
    public class WordListValidator : AbstractValidator<TC.WordList>
    {
        public WordListValidator()
        {
            {
                // Continue reports every failing rule; Stop ends a chain such as
                // NotNull().NotEmpty() at its first failure.
                ClassLevelCascadeMode = CascadeMode.Continue;
                RuleLevelCascadeMode = CascadeMode.Stop;
                // The out argument in Must fills this variable; the message is only built after a
                // failed check, when it is non-null.
                TC.WordList? blocker = null;
                RuleFor(wl => wl)
                   .Must(wl => wl.HasUniqueName(TC.WordList.MemberSchema.DisplayName, out blocker))
                   .WithMessage(wl => $"[{wl.ID}] Display name '{wl.DisplayName}' is used in {blocker.ID} already");
            }

            {
                RuleFor(wl => wl.DisplayName)
                    .NotNull()
                    .NotEmpty();

                RuleFor(wl => wl.Weight)
                    .GreaterThan(0);

                RuleFor(wl => wl.Patterns)
                    .NotNull()
                    .NotEmpty();
            }


        }
    }
}
