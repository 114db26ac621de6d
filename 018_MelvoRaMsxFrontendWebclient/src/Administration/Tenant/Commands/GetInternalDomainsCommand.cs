/*
 * Reads the tool domain in its ToolDomain4InternalDomains shape and returns the first entity of
 * the result. AddressList references from ToolDomain and ToolServer are resolved one level deep.
 * It has the same reference setup as the global administrators query, only with a different view
 * type.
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

public class GetInternalDomainsCommand : IRequest<ToolDomain4InternalDomains> { }

public class GetInternalDomainsCommandHandler : IRequestHandler<GetInternalDomainsCommand, ToolDomain4InternalDomains>
{
    private readonly IControllerServices<ToolDomain4InternalDomains, ToolDomain> _toolDomainService;

    public GetInternalDomainsCommandHandler(IControllerServices<ToolDomain4InternalDomains, ToolDomain> toolDomainService)
    {
        _toolDomainService = toolDomainService;
    }

    /// <inheritdoc />
    public Task<ToolDomain4InternalDomains> Handle(GetInternalDomainsCommand request, CancellationToken cancellationToken)
    {
        // Only Entities[0] is used, so the handler relies on GetAll returning at least one domain,
        // and any others are dropped.
        var returnValue =
            _toolDomainService
                .GetAll(parameters => parameters.ReferenceResolving = PreloadAddressListReferences())
                .Entities[0];
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// A fresh ReferenceResolving is made for each read. ReferenceDepth 1 stops resolution after
    /// the direct references.
    /// </summary>
    private static ReferenceResolving PreloadAddressListReferences()
    {
        // The same list object is registered under both ToolDomain and ToolServer.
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
