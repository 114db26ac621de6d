/*
 * Declares async delegation operations: list all, own outgoing, incoming, or those of a given
 * user; read, create and update one; and delete one or many. Every method takes an optional
 * CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {


public interface IClerkDelegationsService {

  System.Threading.Tasks.Task<SellenorList<Delegation>> GetAllAsync(CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<SellenorList<Delegation>> GetMineToOthersAsync(CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<SellenorList<Delegation>> GetOthersToMeAsync(CancellationToken cancellationToken=default);
  /// <summary>
  /// These take a user's uniqueId, unlike the "mine" and "to me" forms above.
  /// </summary>
  System.Threading.Tasks.Task<SellenorList<Delegation>> GetUserToOthersAsync(string uniqueId, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<SellenorList<Delegation>> GetOthersToUserAsync(string uniqueId, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<Delegation> GetAsync(long id, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<Delegation> CreateSingleAsync(Delegation delegation, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<Delegation> UpdateSingleAsync(long id, Delegation delegation, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task DeleteAsync(long id, CancellationToken cancellationToken=default);
  /// <summary>
  /// The bulk delete overload returns a DeleteMultipleResult; the single-id form returns a bare
  /// Task.
  /// </summary>
  System.Threading.Tasks.Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken=default);
}

}
