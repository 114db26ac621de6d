/*
 * Declares FluentValidation rules for CryptChannelMap entities: KeyID and Pattern must each be
 * non-empty, and each error message starts with the entity's ID in brackets.
 */
namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{ // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
    using FluentValidation;
    using TC;

    /// <summary>
    /// This validator checks integrity of <see cref="CryptChannelMap"/> entities.
    /// </summary>
    internal class CryptChannelMapValidator : AbstractValidator<CryptChannelMap>
    {
        public CryptChannelMapValidator()
        {
            // Continue lets both property rules run, so an entity missing both values reports two
            // errors, while Stop ends a single rule chain at its first failure.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.KeyID)
                .NotEmpty()
                .WithMessage(x => $"[{x.ID}] '{nameof(CryptChannelMap.KeyID)}' cannot be empty");

            RuleFor(x => x.Pattern)
                .NotEmpty()
                .WithMessage(x => $"[{x.ID}] '{nameof(CryptChannelMap.Pattern)}' cannot be empty");
        }
    }
} // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
