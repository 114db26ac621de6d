/*
 * Defines two generic validator bases that only set cascade modes and add no rules of their own.
 */
using FluentValidation;
using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators
{
    /// <summary>
    /// Repeats the cascade settings of its base for the FPSlamaAtta type.
    /// </summary>
    class FpSlamaAttaBaseValidator<T> : FpSlamaBaseValidator<T> where T : FPSlamaAtta
    {
        public FpSlamaAttaBaseValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
        }
    }

    class FpSlamaBaseValidator<T> : AbstractValidator<T> where T : FPSlama
    {
        public FpSlamaBaseValidator()
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
        }
    }
}
