using MelvoRa.Msx.Frontend.Webclient.Actions.Validators;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using FluentValidation;
using global::TC;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.Jobs.Validators;

/// <summary>
/// Validates cloud blob storage jobs: action sequences, engine, container name, connection string
/// and path shapes.
/// </summary>
public class JobBridgeAzureBlobValidator : AbstractJobValidator<JobBridgeAzureBlob>
{
    public JobBridgeAzureBlobValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
    {
        ClassLevelCascadeMode = CascadeMode.Continue;
        RuleLevelCascadeMode = CascadeMode.Stop;

        RuleFor(x => x.ASJobSuccessful)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] Action sequence for job successful must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.ASJobError)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] Action sequence for job error must be set.")
            .SetValidator(new ActionSequenceValidator());

        RuleFor(x => x.Engine)
            .NotNull()
            .WithMessage(x => $"[{x.ID}] Engine must be set.");

        // With stop per rule, only the first failing check applies, but all share one message. The
        // pattern accepts the lowercase umlauts ö, ü and ä as well as a-z and digits, and also
        // accepts a single trailing hyphen, which the message rules out.
        RuleFor(x => x.BlobContainerName)
            .NotEmpty()
            .MaximumLength(63)
            .MinimumLength(3)
            .Matches(@"^([0-9a-zöüä])+(([-]{0,1}[0-9a-zöüä])+)([-]){0,1}$")
            .WithMessage(x => $"[{x.ID}] Blob container name must be between 3 and 63 characters long, can only contain lowercase letters, numbers and hyphens, must start and end with a letter or number, and cannot contain consecutive hyphens.");

        RuleFor(x => x.ConnectionString)
            .NotEmpty()
            .WithMessage(x => $"[{x.ID}] Connection string must be set.");
        RuleFor(x => x.BlobRelativePath)
            .Must(IsBlobPathValid)
            .WithMessage(x => $"[{x.ID}] Blob relative path is not valid.");
        RuleFor(x => x.BlobNameTemplate)
            .Must(IsBlobPathValid)
            .WithMessage(x => $"[{x.ID}] Blob name template is not valid.");
    }
    /// <summary>
    /// Trims the value first, so leading or trailing whitespace is ignored. It rejects a leading or
    /// trailing slash or dot, an empty segment and any dot next to a slash, e.g. "a/./b", "a//b"
    /// and "../x" fail while "in/2024/file.eml" passes. A null value is unset like an empty
    /// one and passes before Trim is called.
    /// </summary>
    private static bool IsBlobPathValid(string blobPath)
    {
        if (blobPath == null) return true;
        string trimmedPath = blobPath.Trim();
        return !trimmedPath.EndsWith("/") &&
               !trimmedPath.EndsWith(".") &&
               !trimmedPath.StartsWith("/") &&
               !trimmedPath.StartsWith(".") &&
               !trimmedPath.Contains("/.") &&
               !trimmedPath.Contains("./") &&
               !trimmedPath.Contains("//") &&
               !trimmedPath.Contains("..");
    }
}
