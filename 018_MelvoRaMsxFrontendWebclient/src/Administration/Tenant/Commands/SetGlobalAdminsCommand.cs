/*
 * Replaces the global administrator addresses of the tool domain and returns the stored
 * ToolDomain4Admins. The request is rejected before any update if it carries no domain or no
 * addresses. The update resolves AddressList references one level deep, so the returned domain
 * includes its address lists.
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

public class SetGlobalAdminsCommand : IRequest<ToolDomain4Admins>
{
    /// <summary>
    /// This is the full domain view to store; its AdministratorAddresses must hold at least one
    /// entry.
    /// </summary>
    public ToolDomain4Admins Domain { get; set; }
}

public class SetGlobalAdminsCommandHandler : IRequestHandler<SetGlobalAdminsCommand, ToolDomain4Admins>
{
    private readonly IControllerServices<ToolDomain4Admins, ToolDomain> _toolServer4AdminsService;

    public SetGlobalAdminsCommandHandler(IControllerServices<ToolDomain4Admins, ToolDomain> toolServer4AdminsService)
    {
        _toolServer4AdminsService = toolServer4AdminsService;
    }

    /// <inheritdoc />
    public Task<ToolDomain4Admins> Handle(SetGlobalAdminsCommand request, CancellationToken cancellationToken)
    {
        // A null Domain gives a count of 0 through ?? 0. For example, a null domain or an empty
        // list throws ExceptionBadRequest, while two addresses proceed to the update.
        if ((request.Domain?.AdministratorAddresses.Count ?? 0) == 0)
            throw new ExceptionBadRequest("No administrators addresses(s) given to set in configuration.");
        // The value from UpdateSingleInstance is returned directly.
        var returnValue = _toolServer4AdminsService.UpdateSingleInstance(request.Domain,
            parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
        return Task.FromResult(returnValue);
    }

    /// <summary>
    /// This builds a new ReferenceResolving per update, with one list shared by both schema keys
    /// and depth 1.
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
