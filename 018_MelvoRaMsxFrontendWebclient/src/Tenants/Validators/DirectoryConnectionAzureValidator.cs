/*
 * Checks an Azure directory connection by validating its LDIF export config when one is present.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public class DirectoryConnectionAzureValidator : AbstractValidator<DirectoryConnectionAzure>, IDirectoryConnectionAzureValidator<DirectoryConnectionAzure>
{
    public DirectoryConnectionAzureValidator()
    {
        RuleFor(dca => dca.LdifExportConfig).SetValidator(new LdifExportConfigValidator()).When(dca => dca.LdifExportConfig != null);
    }
}
