using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using FluentValidation;
using MelvoRa.Gemini.Tenant.Extensions;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Data;
using Microsoft.Extensions.Options;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

/// <summary>
/// Beside the rules of the base class, a tenant needs a name, and its login domains (which lead a user's sign-in to
/// the tenant) are no other tenant's, unless the setting MultiTenant/AllowSameLoginDomain allows it.
/// </summary>
public class TenantValidator: AbstractTenantValidator<Tenant>
{
    private readonly ITransactionFactory _transactionFactory;

    public TenantValidator(IOptionsMonitor<MultiTenantConfiguration> multiTenantConfiguration, ITransactionFactory transactionFactory)
        : base()
    {
        _transactionFactory = transactionFactory;
        RuleFor(tenant => tenant.DisplayName).NotEmpty();
        RuleFor(tenant => tenant.LoginDomains)
            .Must((tenant, domains) => multiTenantConfiguration.CurrentValue.AllowSameLoginDomain || !OtherTenants(tenant).Any(other => domains.Any(other.IsLoginDomain)))
            .WithMessage("A login domain of the tenant is a login domain of another tenant.");
    }

    private List<Tenant> OtherTenants(Tenant tenant)
    {
        using var readonlyContext = _transactionFactory.CreateReadonlyContextTNT();
        readonlyContext.Context.LoadEntities(out MelvoRa.Gemini.SellenorDBCollection<Tenant> tenants);
        return tenants.Where(other => other.ObjectID != tenant.ObjectID).ToList();
    }
}
