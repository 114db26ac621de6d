namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{ // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using FluentValidation;
    using Microsoft.Extensions.Options;
    using TC;

    /// <summary>
    /// Antivirus external program does not include anything. Custom command related validations are
    /// imported from <see cref="ExternalProgramValidator{T}"/> base class.
    /// </summary>
    /// <typeparam name="T">entity type</typeparam>
    internal class EpAntivirusValidator<T> : ExternalProgramValidator<T> where T : EPAntivirus, new()
    {

        /// <summary>
        /// Each property rule stops at its first failure, but all rules are still evaluated, so
        /// errors for several properties are collected together.
        /// </summary>
        public EpAntivirusValidator(IOptionsMonitor<WebClientConfiguration> wcCfg) : base(wcCfg)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;
        }
    }
} // global::MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
