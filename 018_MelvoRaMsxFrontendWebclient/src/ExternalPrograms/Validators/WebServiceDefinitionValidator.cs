/*
 * FluentValidation rules for a web service definition. Each message is prefixed with the
 * definition's ID, so errors from several definitions can be told apart.
 */
using FluentValidation;
using MelvoRa.Gemini;

using TC;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms.Validators
{
    public class WebServiceDefinitionValidator : AbstractValidator<WebServiceDefinition>
    {
        private const long ProxySettingCustom = 3;

        public WebServiceDefinitionValidator()
        {
            // Every property rule runs even after another one fails, but within a single rule the
            // first failing check ends that rule.
            ClassLevelCascadeMode = CascadeMode.Continue;
            RuleLevelCascadeMode = CascadeMode.Stop;

            RuleFor(x => x.ServerName)
                .NotEmpty()
                .WithMessage(x => $"[{x.ID}] '{nameof(x.ServerName)}' cannot be empty");

            // WithMessage attaches only to the upper-bound check, so a negative port fails the
            // first check and gets FluentValidation's default message.
            RuleFor(x => x.ServerPort)
                .GreaterThanOrEqualTo(0)
                .LessThanOrEqualTo(ushort.MaxValue)
                .WithMessage(x => $"[{x.ID}] '{nameof(x.ServerPort)}' must be between 0 and {ushort.MaxValue}");

            RuleFor(x => x.ServerUserName)
                .NotEmpty()
                .When(x => !string.IsNullOrEmpty(x.ServerUserPassword))
                .WithMessage(x => $"[{x.ID}] '{nameof(x.ServerUserName)}' cannot be empty when '{nameof(x.ServerUserPassword)}' is set");

            RuleFor(x => x.ProxySetting)
                .Must(Root.ValidateProxySettings)
                .WithMessage(x => $"[{x.ID}] '{nameof(x.ProxySetting)}' has invalid value");

            // Proxy has to be non-null only when ProxySetting equals the custom value 3. With any
            // other setting it may be null.
            RuleFor(x => x.Proxy)
                .NotNull()
                .When(x => x.ProxySetting == ProxySettingCustom)
                .WithMessage(x => $"[{x.ID}] '{nameof(x.Proxy)}' cannot be null when '{nameof(x.ProxySetting)}' is set to Custom");
        }
    }
}
