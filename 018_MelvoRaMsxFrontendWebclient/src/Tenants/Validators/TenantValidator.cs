using System.Linq.Expressions;
using FluentValidation;
using TNT;

namespace MelvoRa.Msx.Frontend.Webclient.Tenants.Validators;

/// <summary>
/// Tenant rules all come from the base class; this adds none.
/// </summary>
public class TenantValidator: AbstractTenantValidator<Tenant>
{
    public TenantValidator()
        : base()
    {
    }
}
