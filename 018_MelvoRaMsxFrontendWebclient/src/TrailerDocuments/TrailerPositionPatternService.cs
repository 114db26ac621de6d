/*
 * Handles list, read, create, update and delete of trailer position patterns by passing each call
 * to a controller service: one works on the read poco and one on the edit poco. Every method does
 * its work synchronously and returns a finished task, and no method reads its cancellation token.
 * For tenant users, reads and updates register callbacks that prepare master patterns for
 * override. Negative IDs are special: updates first call SetForNegativeId on them, and deleting
 * them is refused.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    public class TrailerPositionPatternService : ITrailerPositionPatternService
    {
        private readonly IControllerServices<TrailerPositionPatternEdit, TC.TrailerPositionPattern> _trailerPositionEditServices;
        private readonly ICurrentUserService _currentUserService;
        private readonly IControllerServices<TrailerPositionPattern, TC.TrailerPositionPattern> _trailerPositionServices;

        public TrailerPositionPatternService(IControllerServices<TrailerPositionPattern, TC.TrailerPositionPattern> trailerPositionServices,
            IControllerServices<TrailerPositionPatternEdit, TC.TrailerPositionPattern> trailerPositionEditServices,
            ICurrentUserService currentUserService)
        {
            _trailerPositionServices = trailerPositionServices;
            _trailerPositionEditServices = trailerPositionEditServices;
            _currentUserService = currentUserService;
        }

        /// <summary>
        /// Listing runs in three steps. The filter becomes a database selector, the loaded entities
        /// are narrowed by the search string in memory, and only then are they sorted and paged
        /// with the helper's sort key. Because paging comes last, totals count only entities that
        /// passed the in-memory search. A null request falls back to a default filter.
        /// </summary>
        public Task<SellenorListTotal<TrailerPositionPattern>> GetAllAsync(PagedTrailerPositionPatternRequest request = null, CancellationToken cancellationToken = default)
        {
            var filter = request?.Filter ?? new TrailerPositionPatternFilter();
            var selector = filter.ApplySelector();

            var patterns = _trailerPositionServices.GetFiltered(selector);
            // If the service returns no result, the null-conditional access passes null on, and
            // FilterAfter turns that into an empty sequence.
            var entities = filter.FilterAfter(patterns?.Entities);
            var result = request.ApplyPaging(TrailerPositionPatternHelper.GetSortingString, entities);
            return Task.FromResult(result);
        }

        public Task<TrailerPositionPattern> GetAsync(Int64 id, OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default)
        {
            // Only tenant users get the BeforePocoFill callback, which prepares the poco for
            // override with the given options. Other users receive the poco as filled, without
            // that step.
            var result = _trailerPositionServices.GetSingle(id, (parameters) =>
            {
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) => GetBeforePocoFillCallback(poco, overrideOptions);
                }
            });
            return Task.FromResult(result);
        }

        private static void GetBeforePocoFillCallback(PocoEntity poco, OverrideOption? overrideOptions)
        {
            // A poco of any other type is left as it is.
            if (poco is not TrailerPositionPattern pocoEntity) return;

            pocoEntity.PrepareForOverride(overrideOptions);
        }

        public Task<TrailerPositionPattern> CreateAsync(TrailerPositionPattern positionPattern, CancellationToken cancellationToken = default)
        {
            // After export, the new display name is checked against existing entities with no ID
            // to exclude. CreateAccessRights is switched off for this create.
            var result = _trailerPositionServices.CreateSingle(positionPattern, parameters =>
            {
                parameters.AfterEntityExport = trailerDocument =>
                {
                    trailerDocument.DBContext.CheckForExistingEntity(new SellenorDBField(TC.TrailerPositionPattern.MemberSchema.DisplayName, trailerDocument.DisplayName));
                };
                parameters.CreateAccessRights = false;
            });
            return Task.FromResult(result);
        }

        public Task<TrailerPositionPatternEdit> UpdateAsync(Int64 id, TrailerPositionPatternEdit positionPattern, CancellationToken cancellationToken = default)
        {
            // A negative ID has SetForNegativeId applied to the incoming poco before the update
            // runs.
            if (id < 0)
            {
                positionPattern.SetForNegativeId();
            }
            var result = _trailerPositionEditServices.UpdateSingle(id, positionPattern, parameters =>
            {
                if (_currentUserService.IsTenant())
                {
                    parameters.AfterLoad = (tpp) => UpdateAfterLoadCallback(tpp, positionPattern);
                }

                parameters.AfterEntityExport = (trailerDocument) =>
                {
                    // Unlike in CreateAsync, the duplicate-name check here also receives the
                    // entity's own ObjectID.
                    trailerDocument.DBContext.CheckForExistingEntity(new SellenorDBField(TC.TrailerPositionPattern.MemberSchema.DisplayName, trailerDocument.DisplayName), trailerDocument.ObjectID);
                };
            });
            return Task.FromResult(result);
        }

        /// <summary>
        /// Non-master entities are left alone. For a master entity the poco is always prepared for
        /// override. Only when the entity allows override is a new override object built from the
        /// poco's values and attached. Its constructor gets true when the entity has no override
        /// yet.
        /// </summary>
        private static void UpdateAfterLoadCallback(TC.TrailerPositionPattern entity, TrailerPositionPatternEdit poco)
        {
            if (!entity.IsMasterEntity()) return;
            poco.PrepareForOverride();
            if (!entity.AllowOverride) return;
            var newOverride = new TrailerPositionPatternOverride(entity.Override == null);
            newOverride.Import(poco);
            poco.Override = newOverride;
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<Int64> ids, CancellationToken cancellationToken = default)
        {
            var result = _trailerPositionServices.DeleteMulti(ids, parameters =>
            {
                // Patterns with a negative ObjectID are always denied in a bulk delete. This
                // matches DeleteAsync for a single ID, which rejects a negative ID with a
                // bad-request exception.
                parameters.AlwaysDenyAccess = (pattern) => pattern.ObjectID < 0;
            });
            return Task.FromResult(result);
        }

        public Task DeleteAsync(Int64 id, CancellationToken cancellationToken = default)
        {
            if (id < 0)
            {
                throw new ExceptionBadRequest("Trailer position pattern with negative id can not be deleted!");
            }
            _trailerPositionServices.DeleteSingle(id);
            return Task.CompletedTask;
        }

        public Task<TrailerPositionPattern> GetTemplateAsync(CancellationToken cancellationToken = default)
        {
            // The template is a newly created entity, passed with a null argument and filled into
            // an empty poco with the flag set to true.
            var template = TC.Poco.Services.CreateEntity<TC.TrailerPositionPattern>(null);
            var poco = new TrailerPositionPattern();
            poco.Fill(template, true);
            return Task.FromResult(poco);
        }
    }
}
