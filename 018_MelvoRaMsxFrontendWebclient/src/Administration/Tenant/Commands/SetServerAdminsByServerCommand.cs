/*
 * Updates one server, chosen by ServerId, with the administrator data in the request and returns
 * the stored result. The check for administrators is not made up front. It runs in the
 * AfterEntityExport callback, which the service calls inside UpdateSingle with the exported
 * ToolServer. An empty Administrators pattern list aborts the call with a bad-request message that
 * names the server.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant.Commands;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Data;
using Exceptions;
using Gemini;
using MediatR;
using TC;
using OBDALIA.Poco;

public class SetServerAdminsByServerCommand : IRequest<ToolServer4Admins>
{
    public long ServerId { get; set; }

    /// <summary>
    /// This holds the new data for the server that ServerId selects; it is handed to UpdateSingle
    /// as is.
    /// </summary>
    public ToolServer4Admins UpdatedServerData { get; set; }
}

public class SetServerAdminsByServerCommandHandler : IRequestHandler<SetServerAdminsByServerCommand, ToolServer4Admins>
{
    private readonly IControllerServices<ToolServer4Admins, ToolServer> _toolServerService;

    public SetServerAdminsByServerCommandHandler(IControllerServices<ToolServer4Admins, ToolServer> toolServerService)
    {
        _toolServerService = toolServerService;
    }

    /// <inheritdoc />
    public Task<ToolServer4Admins> Handle(SetServerAdminsByServerCommand request, CancellationToken cancellationToken)
    {
        var returnValue = _toolServerService.UpdateSingle(request.ServerId, request.UpdatedServerData,
            parameters =>
            {
                // The reference resolution is set before the callback, so both travel in the same
                // parameters object.
                parameters.ReferenceResolving = PreloadAddressListReferences();
                parameters.AfterEntityExport = toolServer =>
                {
                    // The cast requires Administrators to be an AddressListBase. For example, zero
                    // patterns throw ExceptionBadRequest naming the server, and three patterns
                    // pass.
                    if (((AddressListBase)toolServer.Administrators).Patterns.Length == 0)
                        throw new ExceptionBadRequest($"No administrators addresses(s) given for server {toolServer.Name} to set in configuration.");
                };
            });

        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// Builds a fresh one-level ReferenceResolving for each update, with one shared list under both
    /// keys.
    /// </summary>
    private static ReferenceResolving PreloadAddressListReferences()
    {
        var schemataToAdd = new List<SellenorRFLSchema> { AddressList.ClassSchema };
        return new ReferenceResolving
        {
            ReferencedSchemataToAdd =
            {
                // no definition of key does not work - program throw exception
                [ToolDomain.ClassSchema] = schemataToAdd,
                [ToolServer.ClassSchema] = schemataToAdd
            },
            ReferenceDepth = 1
        };
    }
}
