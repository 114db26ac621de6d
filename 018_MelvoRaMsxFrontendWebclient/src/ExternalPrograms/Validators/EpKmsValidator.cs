/*
 * Validates KMS program settings for enabled entries with MasterID 0. It checks the tenant, the
 * private web service and, when the PGP cache is used, the key ring. A tenant display ID rule then
 * depends on the multi-tenant flag, which is read from Configuration when validation runs.
 */
#region using Directives

#region System Namespaces

using FluentValidation;
using Microsoft.Extensions.Options;

#endregion

#region LorvaNo Namespaces

using MelvoRa.Msx.Frontend.Webclient.Configurations;
using TC;

#endregion
#endregion

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    class EpKmsValidator : ExternalProgramValidator<EPKMS>
    {
        public EpKmsValidator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                RuleFor(x => x.Tenant).NotEmpty().WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.Tenant) }' cannot be null");
                // A null WebServicePrivate fails NotNull, and with StopOnFirstFailure the nested
                // WebServiceDefinitionValidator is then not run.
                RuleFor(x => x.WebServicePrivate).NotNull().WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.WebServicePrivate) }' cannot be null").SetValidator(new WebServiceDefinitionValidator());
                // The When covers only NotNull, so a non-null KeyRing is still checked by
                // PgpExeOptionsValidator even when UsePgpCache is false.
                RuleFor(x => x.KeyRing).NotNull().When(x => x.UsePgpCache).WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.KeyRing) }' cannot be null when '{ nameof(EPKMS.UsePgpCache) }' is set").SetValidator(new PgpExeOptionsValidator());

                // This condition is evaluated on each validation call, not when the validator is
                // built.
                When(x => Configuration.MultiTenant,
                    () =>
                    {
                        RuleFor(x => x.UseWinCert).Equal(false).WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.UseWinCert) }' must be false when '{ nameof(Configuration.MultiTenant) }' is set");
                        RuleFor(x => x.TenantDisplayID).Empty().WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.TenantDisplayID) }' must be null when '{ nameof(Configuration.MultiTenant) }' is set");
                    }).Otherwise(() =>
                    {
                        // For example, with a single tenant, UseWinCert true and an empty
                        // TenantDisplayID fail; with UseWinCert false the ID may stay empty.
                        RuleFor(x => x.TenantDisplayID).NotEmpty().When(x => !Configuration.MultiTenant && x.UseWinCert).WithMessage(x => $"[{ x.ID }] '{ nameof(EPKMS.TenantDisplayID) }' cannot be null when '{ nameof(EPKMS.UseWinCert) }' is set and '{ nameof(Configuration.MultiTenant) }' is not set");
                    });
            });
        }
    }
}
