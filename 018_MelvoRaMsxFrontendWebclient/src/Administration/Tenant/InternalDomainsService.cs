/*
 * Reads and writes the internal domain names stored on the single tool domain record through a
 * generic controller service. The work runs synchronously, and each result is wrapped in a
 * completed task. Get and Set both request resolved address-list references. Set rejects a null
 * payload or an empty internal domain list with a bad-request error before anything is written.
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
public class InternalDomainsService : IInternalDomainsService
{
  private readonly IControllerServices<ToolDomain4InternalDomains, TC.ToolDomain> _toolDomainService;

  public InternalDomainsService(IControllerServices<ToolDomain4InternalDomains, TC.ToolDomain> toolDomainService)
  {
    _toolDomainService = toolDomainService;
  }

  /// <inheritdoc />
  public Task<ToolDomain4InternalDomains> Get(CancellationToken cancellationToken = new CancellationToken())
  {
    // GetAll returns the domain entities, and only the first one is used, so at least one must
    // exist or the indexing fails.
    var resultList = _toolDomainService.GetAll(parameters => parameters.ReferenceResolving = PreloadAddressListReferences());
    return Task.FromResult(resultList.Entities[0]);  //always exactly 1 resultList
  }

  /// <inheritdoc />
  public Task<ToolDomain4InternalDomains> Set(ToolDomain4InternalDomains domain, CancellationToken cancellationToken)
  {
    // A null domain is checked before Count is read so that no null is dereferenced, and an empty
    // list is refused so that all internal domains can never be removed.
    if (domain == null || domain.InternalDomains.Count == 0)
    {
      throw new ExceptionBadRequest("No internal domain(s) given to set in configuration.");
    }

    // UpdateSingleInstance takes no id, since the update targets the one domain record.
    return Task.FromResult(_toolDomainService.UpdateSingleInstance(domain, parameters => parameters.ReferenceResolving = PreloadAddressListReferences()));
  }

  /// <summary>
  /// Preload references to <see cref="TC.AddressList"/> objects
  /// This allows answers from services to include the printable addresses for given <see cref="TC.AddressList"/> references
  /// </summary>
  private static ReferenceResolving PreloadAddressListReferences()
  {
    // The same list instance serves as the value for both schema keys.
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
