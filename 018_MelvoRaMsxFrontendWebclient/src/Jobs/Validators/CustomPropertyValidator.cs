/*
 * Declares only cascade settings and no rules, so every CustomProperty passes validation.
 */
using FluentValidation;
using global::TC;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

internal class CustomPropertyValidator : AbstractValidator<CustomProperty>
{
    public CustomPropertyValidator()
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;
    }
}
