/*
 * Requires a JobClerkJournal to carry a non-null RetainDatabase, besides whatever the
 * AbstractJobValidator base checks.
 */
using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Configurations;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobClerkJournal Validator class.
///</summary>
public class JobClerkJournalValidator : AbstractJobValidator<JobClerkJournal> {

   // Construction

///<summary>
/// Constructor.
///</summary>
public JobClerkJournalValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) {
      ClassLevelCascadeMode = CascadeMode.Continue;
      RuleLevelCascadeMode = CascadeMode.Stop;
      // No custom message is set, so a failure reports FluentValidation's default not-null text
      // without the bracketed job ID the other validators use.
      RuleFor(x => x.RetainDatabase).NotNull();
   } // JobClerkJournalValidator

}
