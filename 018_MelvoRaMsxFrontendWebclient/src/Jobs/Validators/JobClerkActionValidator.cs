using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

using TC;
namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobClerkAction Validator class.
///</summary>
public class JobClerkActionValidator : AbstractJobValidator<JobClerkAction> {

   // Construction

///<summary>
/// Constructor.
///</summary>
public JobClerkActionValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) { }


} // JobClerkActionValidator
