/*
 * Base for tenant validators that applies nested validators to a tenant's Azure directory
 * connection and user request settings.
 */
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

public abstract class AbstractTenantValidator<T> : AbstractValidator<T>, ITenantValidator<T> where T : Tenant
{
    protected AbstractTenantValidator()
    {
        // Each rule runs only when its section is set, so a null section passes.
        RuleFor(tenant => tenant.DirectoryAzure).SetValidator(new DirectoryConnectionAzureValidator()).When(tenant => tenant.DirectoryAzure != null);
        RuleFor(tenant => tenant.UserRequestSettings).SetValidator(new UserRequestSettingsValidator()).When(tenant => tenant.UserRequestSettings != null);
    }
}
