/*
 * Validates JobTestFunction using only the ASTest and inherited job rules from
 * JobTestBaseValidator.
 */
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

public class JobTestFunctionValidator : JobTestBaseValidator<TC.JobTestFunction>
{
    public JobTestFunctionValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(
        webClientConfiguration)
    {
    }
}
