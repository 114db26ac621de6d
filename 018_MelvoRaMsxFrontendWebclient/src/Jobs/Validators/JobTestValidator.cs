/*
 * Validates JobTest with exactly the rules of JobTestBaseValidator and adds nothing of its own.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobTestValidator : JobTestBaseValidator<TC.JobTest>
{
    public JobTestValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
    }
}
