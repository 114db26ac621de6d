/*
 * Checks a JobConvertToPDF. Both conversion action sequences and Options must be set, the
 * sequences are passed to ActionSequenceValidator, and FileType is required only when UseFileType
 * is true.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


/// <summary>
/// Validator for the <see cref="JobConvertToPDF"/> job type.
/// </summary>
public class JobConvertToPdfValidator : AbstractJobValidator<JobConvertToPDF>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="JobConvertToPdfValidator"/> class.
    /// </summary>
    /// <param name="webClientConfiguration">Web client configuration.</param>
    public JobConvertToPdfValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        // Every rule is evaluated so that all failures are collected, while each individual rule
        // stops at its first failing check.
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;
        RuleFor(x => x.ASConvertSuccess).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for successful conversions must be set.").SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.ASConvertError).NotNull().WithMessage(x => $"[{x.ID}] Action sequence for conversion errors must be set.").SetValidator(new ActionSequenceValidator());

        // No child validator follows here, unlike the other conversion jobs, so a set FileType is
        // checked only for null. When UseFileType is false, even a null FileType passes.
        RuleFor(x => x.FileType).NotNull().When(x => x.UseFileType).WithMessage(x => $"[{x.ID}] FileType must be set when UseFileType is true.");

        RuleFor(x => x.Options).NotNull().WithMessage(x => $"[{x.ID}] Options must be set.");
    }
}
