/*
 * Serves named address lists to the web client by handing each request to a generic controller
 * service, which loads, fills, exports and deletes TC.AddressListGlobal entities. Each method
 * configures its call through a parameters callback that sets the access right to check and hooks
 * that run at fixed points: before a result object is filled, after an entity is loaded or
 * exported, and before a delete. For tenant users the hooks prepare lists for override, so reading
 * and editing a master list go through the tenant's override. Name uniqueness and nesting
 * references are checked in hooks that throw when the rule is broken.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Data;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.GeminiFramework;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.AddressLists
{
    /// <summary>
    /// Named address lists are stored as TC.AddressListGlobal. Wraps the synchronous controller
    /// services in Tasks; the cancellation tokens are not observed.
    /// </summary>
    public class AddressListService : IAddressListService
    {
        /// <summary>
        /// Decides on each call whether the tenant-only override hooks are installed.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        private readonly IControllerServices<AddressListNamed, TC.AddressListGlobal> _addressListService;

        public AddressListService(ICurrentUserService currentUserService,
            IControllerServices<AddressListNamed, TC.AddressListGlobal> addressListService)
        {
            _currentUserService = currentUserService;
            _addressListService = addressListService;
        }

        /// <summary>
        /// For a tenant, each result object is prepared for override with the given options before
        /// it is filled; the as cast skips objects that are not AddressListNamed. The hook captures
        /// overrideOptions, which may be null.
        /// </summary>
        public Task<SellenorList<AddressListNamed>> GetAllAsync(OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_addressListService.GetAll(parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) => (poco as AddressListNamed)?.PrepareForOverride(overrideOptions);
                }
            }));
        }

        /// <summary>
        /// Same view right and tenant hook as GetAllAsync, for one id.
        /// </summary>
        public Task<AddressListNamed> GetAsync(long id, OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_addressListService.GetSingle(id, parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightViewable.MemberSchema.View;
                if (_currentUserService.IsTenant())
                {
                    parameters.BeforePocoFill = (entity, poco) => (poco as AddressListNamed)?.PrepareForOverride(overrideOptions);
                }
            }));
        }

        /// <summary>
        /// DisplayName must be unique among the address lists.
        /// </summary>
        public Task<AddressListNamed> CreateAsync(AddressListNamed addressList, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_addressListService.CreateSingle(addressList, parameters =>
            {
                // Runs after the request object has been exported into the new entity, so the
                // check sees the final DisplayName; no id is excluded because the entity is new.
                parameters.AfterEntityExport = list =>
                    list.DBContext.CheckForExistingEntity(new SellenorDBField(TC.AddressListNamed.MemberSchema.DisplayName, list.DisplayName));
            }));
        }

        /// <summary>
        /// A tenant updating a master list writes only into its override.
        /// </summary>
        public Task<AddressListNamed> UpdateAsync(long id, AddressListNamed addressList, CancellationToken cancellationToken = default)
        {
            return Task.FromResult(_addressListService.UpdateSingle(id, addressList, parameters =>
            {
                parameters.AccessRight = ObjAccess.AccessRightEditable.MemberSchema.Edit;
                if (_currentUserService.IsTenant())
                {
                    // The master check needs the stored entity, so it waits until the entity is
                    // loaded; only a master list turns the incoming object into an override, while
                    // a tenant's own list is updated directly.
                    parameters.AfterLoad = list =>
                    {
                        if (list.IsMasterEntity())
                        {
                            // Prepares the request object, not the loaded entity, and with no
                            // options, before it is exported onto the entity.
                            addressList.PrepareForOverride();
                        }
                    };
                }

                // Passing the list's own ObjectID keeps the unchanged name of the list being
                // edited from counting as a duplicate.
                parameters.AfterEntityExport = list =>
                    list.DBContext.CheckForExistingEntity(new SellenorDBField(TC.AddressListNamed.MemberSchema.DisplayName, list.DisplayName), list.ObjectID);
            }));
        }

        public Task<DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default)
        {
            // Each list is checked by CheckReferences before it is removed, and the outcome comes
            // back as a DeleteMultipleResult.
            return Task.FromResult(_addressListService.DeleteMulti(ids, parameters =>
            {
                parameters.BeforeDelete = CheckReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            }));
        }

        public Task DeleteAsync(long id, CancellationToken cancellationToken = default)
        {
            // No result is returned; the delete finishes synchronously before the completed task
            // is handed back.
            _addressListService.DeleteSingle(id, parameters =>
            {
                parameters.BeforeDelete = CheckReferences;
                parameters.AccessRight = ObjAccess.AccessRightRemovable.MemberSchema.Delete;
            });
            return Task.CompletedTask;
        }

        public Task<IEnumerable<AddressListBase.ReferenceObject>> GetTemplateAsync(CancellationToken cancellationToken = default)
        {
            // No access right is set here. Select is deferred, so the reference objects are built
            // only when the caller enumerates the result.
            return Task.FromResult(_addressListService.GetFiltered(new SellenorDBSelector(true))
                .Entities
                .Select(poco => poco.AsReferenceObject()));
        }

        /// <summary>
        /// A list still nested in another list cannot be deleted.
        /// </summary>
        private static void CheckReferences(TC.AddressListGlobal list)
        {
            // References from both normal and override parents count. Example: 2 parent lists and
            // 1 override parent give 3, and the message says the list is still used in 3 address
            // list(s).
            var parents = list.ParentList.Count + list.ParentListOverride.Count;
            if (parents != 0)
            {
                throw new ExceptionPreconditionFailed(
                    $"Could not delete address list '{list.DisplayName}'. It is still used in {parents} address list(s)");
            }
        }
    }
}
