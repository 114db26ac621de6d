/*
 * Serves create, read, update and delete for crypt channel maps by delegating to the injected
 * controller services and passing each returned object or list through Protect with the data
 * protector before wrapping it in an already completed Task. Reads build their query with
 * CreateSellenorDbSelector. Create fills in a priority when none is given. Multi-update rejects
 * priorities that repeat or that were not among the loaded values. All calls run synchronously,
 * and no method reads its cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Commons;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using TC.Poco;
using Services = TC.Poco.Services;

namespace MelvoRa.Msx.Frontend.Webclient.ExternalPrograms {

    public class GlobalCryptChannelMapService : IGlobalCryptChannelMapService {
        private readonly IControllerServices<CryptChannelMap, TC.CryptChannelMap> _controllerServices;
        private readonly IDataProtector _dataProtector;

        public GlobalCryptChannelMapService(
            IControllerServices<CryptChannelMap, TC.CryptChannelMap> controllerServices,
            IDataProtector dataProtector) {
            _controllerServices = controllerServices;
            _dataProtector = dataProtector;
        }
        

        public Task<SellenorListTotal<CryptChannelMap>> GetAllAsync(PagedCryptChannelMapRequest request = null, CancellationToken cancellationToken = default) {
            // A null request gets a fresh, empty filter so that the selector and the in-memory
            // filter steps still run.
            var filter = request?.Filter ?? new CryptChannelMapFilter();

            // Filtering happens twice: ApplySelector narrows the database query, and FilterAfter
            // narrows the loaded entities before ApplyPaging sorts them with GetSortingString and
            // pages them.
            var dbSelector = filter.ApplySelector(CreateSellenorDbSelector());
            var pocoList = _controllerServices.GetFiltered(dbSelector);
            pocoList.Protect(_dataProtector);

            return Task.FromResult(request.ApplyPaging(CryptChannelMapHelper.GetSortingString, filter.FilterAfter(pocoList.Entities)));
        }

        public Task<CryptChannelMap> GetAsync(long id, CancellationToken cancellationToken = default) {
            var poco = _controllerServices.GetSingle(CreateSellenorDbSelector(id));
            poco.Protect(_dataProtector);

            return Task.FromResult(poco);
        }

        public Task<CryptChannelMap> CreateAsync(CryptChannelMap poco, CancellationToken cancellationToken = default) {
            // The condition is true when Priority is null or 0. The new map then goes after the
            // current highest: existing priorities 3 and 7 give 8, and an empty table gives 1.
            if (!poco.Priority.HasValue || poco.Priority.HasValue && poco.Priority.Value == 0) {
                var entities = _controllerServices.GetFiltered(CreateSellenorDbSelector()).Entities;
                poco.Priority = entities.Count > 0 ? entities.Max(p => p.Priority) + 1 : 1;
            }

            // The callback sets CreateAccessRights to false for this create.
            var result = _controllerServices.CreateSingle(poco, p => p.CreateAccessRights = false);
            result.Protect(_dataProtector);

            return Task.FromResult(result);
        }

        public Task<CryptChannelMap> UpdateAsync(long id, CryptChannelMap poco, CancellationToken cancellationToken = default) {
            var result = _controllerServices.UpdateSingle(id, poco);
            result.Protect(_dataProtector);
            return Task.FromResult(result);
        }

        public Task<SellenorList<CryptChannelMap>> UpdateMultipleAsync(IEnumerable<CryptChannelMap4UpdateMultiple> items, CancellationToken cancellationToken = default) {
            // This is filled by the AfterLoadMulti callback, and the AfterAllObjects check reads
            // it. The check therefore relies on the load callback running first.
            long[] before = null;
            var result = _controllerServices.UpdateMulti(items, parameters => {
                parameters.AfterLoadMulti = enumerable => {
                    before = enumerable.Select(c => c.Priority).ToArray();
                };

                parameters.AfterAllObjects = enumerable => {
                    var array = enumerable.Select(j => j.Priority).ToArray();

                    // A repeated value makes the array longer than its set. For example, [1, 2, 2]
                    // has length 3 but only 2 distinct values, so the request is rejected.
                    if (array.Length > array.ToHashSet().Count) {
                        throw new ExceptionBadRequest("Duplicate priority value");
                    }

                    // Priorities absent from the loaded values are rejected. For example, loaded
                    // [1, 2, 3] and resulting [3, 1, 4] give [4] and the message "Using extra
                    // priority 4". Two or more values switch the word to "priorities".
                    var difference = array.Except(before).ToArray();

                    if (difference.Length > 0) {
                        var ys = difference.Length > 1 ? "ies" : "y";
                        throw new ExceptionBadRequest($"Using extra priorit{ys} {string.Join(", ", difference)}");
                    }
                };
            });

            result.Protect(_dataProtector);
            return Task.FromResult(result);
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default) {
            return Task.FromResult(_controllerServices.DeleteMulti(ids));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default) {
            _controllerServices.DeleteSingle(id);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns a new CryptChannelMap filled from a freshly created entity with Fill(entity,
        /// false), then protected like the other results. Nothing is stored.
        /// </summary>
        public Task<CryptChannelMap> GetTemplateAsync(CancellationToken cancellationToken = default) {
            var entity = Services.CreateEntity<TC.CryptChannelMap>();
            var poco = new CryptChannelMap();
            poco.Fill(entity, false);
            poco.Protect(_dataProtector);

            return Task.FromResult(poco);
        }

        /// <summary>
        /// The default id of 0, or any id that is not positive, adds no ID node, so the selector
        /// covers all rows.
        /// </summary>
        private static SellenorDBSelector CreateSellenorDbSelector(long id = 0) {
            var dbSelector = new SellenorDBSelector();
            dbSelector.AddNode(TC.CryptChannelMap.MemberSchema.Job.F(null));
            dbSelector.AddNode(TC.CryptChannelMap.MemberSchema.Priority.S());

            if (id > 0)
                dbSelector.AddNode(SellenorDBEntity.MemberSchema.ID.F(id));

            return dbSelector;
        }
    }

}
