/*
 * Loads a single server, in its ToolServer4Admins shape, by the id carried in the request.
 * AddressList references of ToolDomain and ToolServer are resolved one level deep, so the server's
 * administrator address lists come back loaded.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant.Commands;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Data;
using Gemini;
using MediatR;
using TC;
using OBDALIA.Poco;

public class GetServerAdminsByServerCommand : IRequest<ToolServer4Admins>
{
    /// <summary>
    /// The id is passed straight to GetSingle. If it is left unset, it stays 0 and is sent as 0.
    /// </summary>
    public long ServerId { get; set; }
}

public class GetServerAdminsByServerCommandHandler : IRequestHandler<GetServerAdminsByServerCommand, ToolServer4Admins>
{
    private readonly IControllerServices<ToolServer4Admins, ToolServer> _toolServer4AdminService;

    public GetServerAdminsByServerCommandHandler(IControllerServices<ToolServer4Admins, ToolServer> toolServer4AdminService)
    {
        _toolServer4AdminService = toolServer4AdminService;
    }

    /// <inheritdoc />
    public Task<ToolServer4Admins> Handle(GetServerAdminsByServerCommand request, CancellationToken cancellationToken)
    {
        // The result of GetSingle is returned as is, with no check here for a missing server.
        var returnValue =
            _toolServer4AdminService.GetSingle(request.ServerId,
                parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// This builds the same one-level AddressList resolution as the other administration queries,
    /// and creates a new object each time.
    /// </summary>
    private static ReferenceResolving PreloadAddressListReferences()
    {
        // Both schema keys point at this one list.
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
