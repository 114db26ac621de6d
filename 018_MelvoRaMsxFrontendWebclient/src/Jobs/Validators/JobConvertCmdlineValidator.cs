/*
 * Checks a JobConvertCmdline. Both conversion action sequences and RunApplication are required and
 * validated by their own validators, and FileType is required only when UseFileType is true.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobConvertCmdline Validator class.
///</summary>
public class JobConvertCmdlineValidator : AbstractJobValidator<JobConvertCmdline>
{

    // Construction

    ///<summary>
    /// Constructor.
    ///</summary>
    public JobConvertCmdlineValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;
        RuleFor(x => x.ASConvertSuccess).NotNull().WithMessage(x => $"[{x.ID}] 'ASConvertSuccess' must be set.").SetValidator(new ActionSequenceValidator());
        RuleFor(x => x.ASConvertError).NotNull().WithMessage(x => $"[{x.ID}] 'ASConvertError' must be set.").SetValidator(new ActionSequenceValidator());
        // Only the NotNull check depends on UseFileType, and the message replaces its default
        // text. A non-null FileType is then checked by FpSlamaBaseValidator<FPSlama>.
        RuleFor(x => x.FileType).NotNull().When(x => x.UseFileType).WithMessage(x => $"[{x.ID}] 'FileType' must be set.").SetValidator(new FpSlamaBaseValidator<FPSlama>());
        // The external program validator receives the same configuration monitor this validator
        // was given, so it works from the same WebClientConfiguration source.
        RuleFor(x => x.RunApplication).NotNull().WithMessage(x => $"[{x.ID}] 'RunApplication' must be set.").SetValidator(new ExternalProgramValidator<EPRun>(webClientConfiguration));
    } // JobConvertCmdlineValidator

} // JobConvertCmdlineValidator
