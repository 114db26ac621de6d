using FluentValidation;
using MelvoRa.Gemini;

namespace MelvoRa.Msx.Frontend.Webclient.Configurations.Validation
{
    /// <summary>Validates a whole master configuration context.</summary>
    public interface IMasterConfigurationValidator : IValidator<SellenorDBContext> { }

    /// <summary>Validates a whole server configuration context.</summary>
    public interface IServerConfigurationValidator : IValidator<SellenorDBContext> { }

    /// <summary>Validates a whole single-tenant configuration context.</summary>
    public interface ISingleConfigurationValidator : IValidator<SellenorDBContext> { }

    /// <summary>Validates a whole tenant configuration context.</summary>
    public interface ITenantConfigurationValidator : IValidator<SellenorDBContext> { }
}
