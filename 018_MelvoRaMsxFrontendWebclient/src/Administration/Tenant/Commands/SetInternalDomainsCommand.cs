/*
 * Replaces the internal domain list of the tool domain and returns the stored
 * ToolDomain4InternalDomains. A request with no domain, or with an empty InternalDomains
 * collection, is rejected with a bad-request exception before the update starts. The update uses
 * the same one-level AddressList resolution as the matching read, so the result has its address
 * lists loaded.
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

public class SetInternalDomainsCommand : IRequest<ToolDomain4InternalDomains>
{
    /// <summary>
    /// This is the full view to store; its InternalDomains must contain at least one entry.
    /// </summary>
    public ToolDomain4InternalDomains Domain { get; set; }
}

public class SetInternalDomainsCommandHandler : IRequestHandler<SetInternalDomainsCommand, ToolDomain4InternalDomains>
{
    private readonly IControllerServices<ToolDomain4InternalDomains, ToolDomain> _toolDomain4InternalDomainsService;

    public SetInternalDomainsCommandHandler(
        IControllerServices<ToolDomain4InternalDomains, ToolDomain> toolDomain4InternalDomainsService)
    {
        _toolDomain4InternalDomainsService = toolDomain4InternalDomainsService;
    }

    /// <inheritdoc />
    public Task<ToolDomain4InternalDomains> Handle(SetInternalDomainsCommand request, CancellationToken cancellationToken)
    {
        // The ?? 0 turns a missing domain into a count of 0. For example, null or zero entries
        // throw ExceptionBadRequest, and one entry lets the update run.
        if ((request.Domain?.InternalDomains.Count ?? 0) == 0)
            throw new ExceptionBadRequest("No internal domain(s) given to set in configuration.");
        // The updated instance from the service is what the caller receives.
        var returnValue = _toolDomain4InternalDomainsService.UpdateSingleInstance(request.Domain,
            parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// A new one-level reference setup is made each time; both schema keys share the list created
    /// below.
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
