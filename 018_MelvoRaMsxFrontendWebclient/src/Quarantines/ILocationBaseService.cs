/*
 * Provides asynchronous create, read, update and delete operations on quarantine location
 * definitions. It also looks up the database connections, notification templates and summary
 * columns that a location can refer to. Every location call takes a set of allowed location type
 * ids, while the reference lookups do not. All methods accept an optional cancellation token that
 * defaults to none.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Data;
using TC.Poco;
using OBDALIA.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines;

public interface ILocationBaseService
{
    /// <summary>
    /// includeReferences selects whether referenced objects are included in the returned list.
    /// </summary>
    Task<SellenorList<LocationBase>> GetAllAsync(IEnumerable<long> allowedLocationTypes, bool includeReferences, CancellationToken cancellationToken = default);

    Task<LocationBase> GetAsync(long id, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    Task<LocationBase> GetTemplateAsync(long locationType, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    Task<LocationBase> CreateAsync(LocationBase4Create location, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    Task<LocationBase> UpdateAsync(long id, LocationBase location, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a batch by id and reports the outcome as a DeleteMultipleResult; the single-id
    /// overload below returns no result value.
    /// </summary>
    Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    Task DeleteAsync(long id, IEnumerable<long> allowedLocationTypes, CancellationToken cancellationToken = default);

    Task<IEnumerable<DBConnection.ReferenceObject>> GetDbConnectionsAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesQuarantineAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesSummaryAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<NotificationTPL.ReferenceObject>> GetNotificationTemplatesUserlistAsync(CancellationToken cancellationToken = default);

    Task<LocationSummary> GetSummaryTemplateAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<string>> GetSummaryAvailableColumnsAsync(CancellationToken cancellationToken = default);

    Task<IEnumerable<string>> GetSummaryBlacklistColumnsAsync(CancellationToken cancellationToken = default);
    
    Task<IEnumerable<string>> GetSummaryWhitelistColumnsAsync(CancellationToken cancellationToken = default);
}
