using FluentValidation;

using Microsoft.Extensions.Options;

using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators;

using TC;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;


///<summary>
///TC.JobCheckServerProc Validator class.
///</summary>
public class JobCheckServerProcValidator : AbstractJobValidator<JobCheckServerProc> {

   // Construction
   public JobCheckServerProcValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) { }


} // JobCheckServerProcValidator
