/*
 * Declares async absence-policy operations. Template and create come in separate one-time and
 * periodic forms, while read, update, reorder and delete are shared. Every method accepts an
 * optional CancellationToken.
 */
using System.Collections.Generic;
using System.Threading;
using Clerk.Poco;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;

namespace MelvoRa.Msx.Frontend.Webclient.ClerkModule {

public interface IClerkPolicyService {
  System.Threading.Tasks.Task<SellenorList<PolicyAbsence>> GetAllAsync(CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> GetAsync(long id, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> GetTemplateOneTimeAsync(CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> GetTemplatePeriodicAsync(CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> CreateOneTimeAsync(PolicyAbsence policy, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> CreatePeriodicAsync(PolicyAbsence policy, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<PolicyAbsence> UpdateAsync(long id, PolicyAbsence policy, CancellationToken cancellationToken=default);
  /// <summary>
  /// Takes the policies as order items and returns the resulting list.
  /// </summary>
  System.Threading.Tasks.Task<SellenorList<PolicyAbsence4Order>> ChangeOrderAsync(IEnumerable<PolicyAbsence4Order> policies, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken=default);
  System.Threading.Tasks.Task DeleteAsync(long id, CancellationToken cancellationToken=default);
}

}
