/*
 * Reads the tool domain in its ToolDomain4Admins shape and returns the first entity of the result.
 * AddressList references from ToolDomain and ToolServer are resolved one level deep, so the
 * administrator address lists arrive loaded with it.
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

public class GetGlobalAdminsCommand : IRequest<ToolDomain4Admins> { }

public class GetGlobalAdminsCommandHandler : IRequestHandler<GetGlobalAdminsCommand, ToolDomain4Admins>
{
    private readonly IControllerServices<ToolDomain4Admins, ToolDomain> _toolDomainService;

    public GetGlobalAdminsCommandHandler(IControllerServices<ToolDomain4Admins, ToolDomain> toolDomainService)
    {
        _toolDomainService = toolDomainService;
    }

    /// <inheritdoc />
    public Task<ToolDomain4Admins> Handle(GetGlobalAdminsCommand request, CancellationToken cancellationToken)
    {
        // Only Entities[0] is returned, and any further entities are ignored. The code assumes
        // that GetAll yields at least one domain.
        var returnValue =
            _toolDomainService
                .GetAll(parameters => parameters.ReferenceResolving = PreloadAddressListReferences())
                .Entities[0];
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// Builds a new ReferenceResolving on every call. Depth 1 limits resolution to references held
    /// directly by the loaded entities.
    /// </summary>
    private static ReferenceResolving PreloadAddressListReferences()
    {
        // One list instance is shared as the value for both schema keys.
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
