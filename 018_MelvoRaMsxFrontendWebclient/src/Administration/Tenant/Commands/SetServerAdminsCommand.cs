/*
 * Updates several servers in one UpdateMulti call and returns the stored list. Each exported
 * ToolServer passes through the AfterEntityExport callback. In that callback, a server whose
 * Administrators address list has no patterns throws ExceptionBadRequest with that server's name.
 * The exception leaves Handle, so the caller gets no result list. AddressList references are
 * resolved one level deep for the returned servers.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant.Commands;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Data;
using Exceptions;
using Gemini;
using Gemini.Poco;
using MediatR;
using TC;
using OBDALIA.Poco;

public class SetServerAdminsCommand : IRequest<SellenorList<ToolServer4Admins>>
{
    /// <summary>
    /// The enumerable is passed straight to UpdateMulti and is not counted or checked for null
    /// here.
    /// </summary>
    public IEnumerable<ToolServer4Admins> Servers { get; set; }
}

public class SetServerAdminsCommandHandler : IRequestHandler<SetServerAdminsCommand, SellenorList<ToolServer4Admins>>
{
    private readonly IControllerServices<ToolServer4Admins, ToolServer> _toolServerService;

    public SetServerAdminsCommandHandler(IControllerServices<ToolServer4Admins, ToolServer> toolServerService)
    {
        _toolServerService = toolServerService;
    }

    /// <inheritdoc />
    public Task<SellenorList<ToolServer4Admins>> Handle(SetServerAdminsCommand request, CancellationToken cancellationToken)
    {
        var returnValue = _toolServerService.UpdateMulti(request.Servers,
                parameters =>
                {
                    // The same parameters object carries both the resolution settings and the
                    // validation callback.
                    parameters.ReferenceResolving = PreloadAddressListReferences();
                    parameters.AfterEntityExport = toolServer =>
                    {
                        // For example, among servers A with two patterns and B with none, the call
                        // fails with a message naming B.
                        if (((AddressListBase)toolServer.Administrators).Patterns.Length == 0)
                            throw new ExceptionBadRequest(
                                $"No administrators addresses(s) given for server {toolServer.Name} to set in configuration.");
                    };
                });
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// A new ReferenceResolving with depth 1 and one list shared under both keys is built on each
    /// call.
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
