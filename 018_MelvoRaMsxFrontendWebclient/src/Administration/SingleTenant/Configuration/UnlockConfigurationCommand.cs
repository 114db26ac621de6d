/*
 * Declares a data-free request to unlock the configuration, answered with a bool.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant.Configuration;

using MediatR;

public class UnlockConfigurationCommand : IRequest<bool> { }
