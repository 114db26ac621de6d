/*
 * Requires a TC.JobRichtextToMime to carry both its success and error action sequences, each
 * validated by ActionSequenceValidator.
 */
using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobRichtextToMimeValidator : AbstractJobValidator<TC.JobRichtextToMime>
    {
        public JobRichtextToMimeValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration):base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            // These rules have no custom message, so a null sequence reports the default NotNull
            // text without the job ID prefix.
            RuleFor(x => x.ASRichTextToMimeSuccess).NotNull()
                .SetValidator(new ActionSequenceValidator());

            RuleFor(x => x.ASRichTextToMimeError).NotNull()
                .SetValidator(new ActionSequenceValidator());


        }
    }
}
