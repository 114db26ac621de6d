/*
 * Lists, reads and updates the administrator settings of tool servers through a generic controller
 * service, with resolved address-list references on every call. Reads fetch either every server,
 * sorted by the Name member, or a single server chosen by its id. Writes cover a batch of servers
 * or one server. Instead of checking the input up front, both write paths register an
 * AfterEntityExport callback that throws a bad-request error naming the server whose administrator
 * pattern list is empty. Every result is computed synchronously and returned as an already
 * completed task.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;

/// <inheritdoc />
public class ServerAdminsService : IServerAdminsService
{
  private readonly IControllerServices<ToolServer4Admins, TC.ToolServer> _toolServerService;

  public ServerAdminsService(IControllerServices<ToolServer4Admins, TC.ToolServer> toolServerService)
  {
    _toolServerService = toolServerService;
  }

  /// <inheritdoc />
  public Task<SellenorList<ToolServer4Admins>> GetAll(CancellationToken cancellationToken = new CancellationToken())
  {
    // Unlike the domain services, which use GetAll, this one goes through GetFiltered so that the
    // selector's sort order is applied to the returned list.
    var resultList = _toolServerService.GetFiltered(CreateSelector(), parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
    return Task.FromResult(resultList);
  }

  /// <inheritdoc />
  public Task<ToolServer4Admins> GetByServerId(long serverId, CancellationToken cancellationToken = new CancellationToken())
  {
    // The server is looked up by its numeric id, and its address-list references are resolved in
    // the same call.
    var resultServer = _toolServerService.GetSingle(serverId, parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
    return Task.FromResult(resultServer);
  }

  /// <inheritdoc />
  public Task<SellenorList<ToolServer4Admins>> SetAll(IEnumerable<ToolServer4Admins> servers, CancellationToken cancellationToken)
  {
    var resultList = _toolServerService.UpdateMulti(servers, (@params) =>
    {
      // The check runs inside UpdateMulti for each exported entity, so an error reports the Name
      // of the server that failed rather than its position in the batch.
      @params.AfterEntityExport = (e) =>
      {
        if(e.Administrators.Patterns.Length == 0)
        {
          throw new ExceptionBadRequest($"No administrators addresses(s) given for server {e.Name} to set in configuration.");
        }
      };
      @params.ReferenceResolving = PreloadAddressListReferences();
    });

    return Task.FromResult(resultList);
  }

  /// <inheritdoc />
  public Task<ToolServer4Admins> SetByServerId(long serverId, ToolServer4Admins updatedServerData, CancellationToken cancellationToken = new CancellationToken())
  {
    var resultServer = _toolServerService.UpdateSingle(serverId, updatedServerData, @params =>
    {
      // This is the same rule as in SetAll, applied to the single updated server: a server left
      // with zero administrator patterns is refused.
      @params.AfterEntityExport = entity =>
      {
        if (entity.Administrators.Patterns.Length == 0)
        {
          throw new ExceptionBadRequest($"No administrators addresses(s) given for server {entity.Name} to set in configuration.");
        }
      };
      @params.ReferenceResolving = PreloadAddressListReferences();
    });
    return Task.FromResult(resultServer);
  }

  private static SellenorDBSelector CreateSelector()
  {
    SellenorDBSelector selector = new SellenorDBSelector(true);
    // The only node added is a sort on the server's Name member, so the selector orders the
    // results and filters nothing out.
    selector.AddNode(SellenorDBSort.S(TC.ToolServer.MemberSchema.Name, true));
    return selector;
  }
  
  /// <summary>
  /// Preload references to <see cref="TC.AddressList"/> objects
  /// This allows answers from services to include the printable addresses for given <see cref="TC.AddressList"/> references
  /// </summary>
  private static ReferenceResolving PreloadAddressListReferences()
  {
    // The domain schema is listed next to the server schema, so address lists on both kinds of
    // entity are resolved.
    var referencedSchemata = new System.Collections.Generic.List<SellenorRFLSchema>()
    {
      TC.AddressList.ClassSchema
    };

    return new ReferenceResolving()
    {
      ReferencedSchemataToAdd =
      {
        [TC.ToolDomain.ClassSchema] = referencedSchemata,
        [TC.ToolServer.ClassSchema] = referencedSchemata,
      },
      ReferenceDepth = 1
    };
  }
}
