/*
 * Reads and writes the administrator addresses held on the single tool domain record through a
 * generic controller service. Get and Set both pass the same reference-resolving settings, so
 * address-list references come back resolved in the result. Set refuses a null domain or an empty
 * administrator list with a bad-request error before any update starts.
 */
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tenant;

/// <inheritdoc />
public class GlobalAdminsService : IGlobalAdminsService
{
  private readonly IControllerServices<ToolDomain4Admins, TC.ToolDomain> _toolDomainService;

  public GlobalAdminsService(IControllerServices<ToolDomain4Admins, TC.ToolDomain> toolDomainService)
  {
    _toolDomainService = toolDomainService;
  }

  /// <inheritdoc />
  public Task<ToolDomain4Admins> Get(CancellationToken cancellationToken = new CancellationToken())
  {
    // GetAll loads every domain entity with address lists resolved, but only the first one is
    // returned, so this depends on the list holding at least one entry.
    var resultList = _toolDomainService.GetAll(parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
    return Task.FromResult(resultList.Entities[0]); //always exactly 1 resultList
  }

  /// <inheritdoc />
  public Task<ToolDomain4Admins> Set(ToolDomain4Admins domain, CancellationToken cancellationToken)
  {
    // The null test comes first so that the short-circuit keeps a null domain from being
    // dereferenced; an empty list is also refused, so administrators can never be cleared
    // entirely.
    if (domain == null || domain.AdministratorAddresses.Count == 0)
    {
      throw new ExceptionBadRequest("No administrators addresses(s) given to set in configuration.");
    }

    return Task.FromResult(_toolDomainService.UpdateSingleInstance(domain, parameters => parameters.ReferenceResolving = PreloadAddressListReferences()));
  }

  /// <summary>
  /// Preload references to <see cref="TC.AddressList"/> objects
  /// This allows answers from services to include the printable addresses for given <see cref="TC.AddressList"/> references
  /// </summary>
  private static ReferenceResolving PreloadAddressListReferences()
  {
    // One list instance is built here and reused as the value for both the ToolDomain and
    // ToolServer keys below.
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
