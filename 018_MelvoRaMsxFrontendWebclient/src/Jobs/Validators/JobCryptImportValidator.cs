/*
 * Checks a TC.JobCryptImport job using only the shared crypt rules and cascade settings from
 * JobCryptValidator, adding none of its own.
 */
using Microsoft.Extensions.Options;
using FluentValidation;
using MelvoRa.Msx.Frontend.Webclient.Configurations;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators
{
    public class JobCryptImportValidator : JobCryptValidator<TC.JobCryptImport>
    {
        public JobCryptImportValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration) { }
    }
}
