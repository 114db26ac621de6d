/*
 * Returns every server in its ToolServer4Admins shape through a filtered read. The selector
 * carries only a sort node on the server Name member and no filter condition. AddressList
 * references of ToolDomain and ToolServer are resolved one level deep, so each server arrives with
 * its administrator address lists.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant.Commands;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Data;
using Gemini;
using Gemini.Poco;
using MediatR;
using TC;
using OBDALIA.Poco;

public class GetServerAdminsCommand : IRequest<SellenorList<ToolServer4Admins>> { }

public class GetServerAdminsCommandHandler : IRequestHandler<GetServerAdminsCommand, SellenorList<ToolServer4Admins>>
{
    private readonly IControllerServices<ToolServer4Admins, ToolServer> _toolServerService;

    public GetServerAdminsCommandHandler(IControllerServices<ToolServer4Admins, ToolServer> toolServerService)
    {
        _toolServerService = toolServerService;
    }

    /// <inheritdoc />
    public Task<SellenorList<ToolServer4Admins>> Handle(GetServerAdminsCommand request, CancellationToken cancellationToken)
    {
        // A new selector is built for each request, so sort nodes never pile up between calls.
        SellenorDBSelector selector = SortServers();

        // The filtered result list is returned unchanged, with no paging or post-processing here.
        var returnValue = _toolServerService.GetFiltered(selector,
            parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// The selector holds a single sort node on Name, and the true flag is passed to
    /// SellenorDBSort.S as given.
    /// </summary>
    private SellenorDBSelector SortServers()
    {
        var selector = new SellenorDBSelector(true);
        selector.AddNode(SellenorDBSort.S(ToolServer.MemberSchema.Name, true));
        return selector;
    }

    /// <summary>
    /// This creates a fresh one-level reference setup per request, as the other server and domain
    /// commands do.
    /// </summary>
    private static ReferenceResolving PreloadAddressListReferences()
    {
        // The same list instance backs both the ToolDomain and the ToolServer keys.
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
