/*
 * Validates a JobJournaling: the recipient list must be set and valid, and the recipient X-header
 * name is required only when the job uses it.
 */
using TC;
using MelvoRa.Msx.Frontend.Webclient.AddressLists.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Fingerprints.Validators;
using FluentValidation;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobJournalingValidator : AbstractJobValidator<JobJournaling>
    {
        public JobJournalingValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;


            RuleFor(x => x.RecipientList).NotNull().SetValidator(new AddressListValidator());


            // When UseXHeaderRec is false, the name may be null or empty; when it is true, a null
            // name reports only the NotNull failure because of Stop.
            When(x => x.UseXHeaderRec, () => { RuleFor(x => x.EnvelopeRecXHeaderName).NotNull().NotEmpty(); });

        }
    }
}
