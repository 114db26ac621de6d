/*
 * Validates PDF crypt settings: an enabled entry with MasterID 0 that allows signing must have a
 * signing source, either KeyManager or WinCertStore.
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
    class EpPdfCrypt2Validator : ExternalProgramValidator<EPPdfCrypt2>
    {
        public EpPdfCrypt2Validator(IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : base(webClientConfiguration)
        {
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.StopOnFirstFailure;

            When(x => x.Enabled && x.MasterID == 0, () =>
            {
                // Without AllowSigning, no signing source is required.
                When(x => x.AllowSigning, ValidateKeyManagerOrWinCertStore);
            });
        }

        /// <summary>
        /// The two rules mirror each other, so setting either property passes both. If both are
        /// null, both rules fail and two messages are reported, one per property. Having both set
        /// is accepted.
        /// </summary>
        void ValidateKeyManagerOrWinCertStore()
        {
            RuleFor(x => x.KeyManager).NotNull().When(x => x.WinCertStore == null).WithMessage(x => $"[{ x.ID }] '{ nameof(EPPdfCrypt2.KeyManager) }' must be set when '{ nameof(EPPdfCrypt2.AllowSigning) }' is set & '{ nameof(EPPdfCrypt2.WinCertStore) }' is not set");
            RuleFor(x => x.WinCertStore).NotNull().When(x => x.KeyManager == null).WithMessage(x => $"[{ x.ID }] '{ nameof(EPPdfCrypt2.WinCertStore) }' must be set when '{ nameof(EPPdfCrypt2.AllowSigning) }' is set & '{ nameof(EPPdfCrypt2.KeyManager) }' is not set");
        }
    }
}
