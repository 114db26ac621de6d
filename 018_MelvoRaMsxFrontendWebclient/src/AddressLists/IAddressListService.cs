/*
 * Declares an asynchronous create, read, update and delete contract for named address lists, and
 * every method takes an optional cancellation token.
 */
using MelvoRa.Gemini.Poco;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TC.Poco;

namespace MelvoRa.Msx.Frontend.Webclient.AddressLists
{
    public interface IAddressListService
    {
        /// <summary>
        /// Only the two read methods accept an optional OverrideOption, which defaults to null.
        /// </summary>
        Task<SellenorList<AddressListNamed>> GetAllAsync(OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default);

        Task<AddressListNamed> GetAsync(long id, OverrideOption? overrideOptions = null, CancellationToken cancellationToken = default);

        Task<AddressListNamed> CreateAsync(AddressListNamed addressList, CancellationToken cancellationToken = default);

        Task<AddressListNamed> UpdateAsync(long id, AddressListNamed addressList, CancellationToken cancellationToken = default);

        /// <summary>
        /// The batch delete returns a Data.DeleteMultipleResult, while the single-id overload
        /// returns a plain Task.
        /// </summary>
        Task<Data.DeleteMultipleResult> DeleteAsync(IEnumerable<long> ids, CancellationToken cancellationToken = default);

        Task DeleteAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns AddressListBase reference objects rather than full named lists.
        /// </summary>
        Task<IEnumerable<AddressListBase.ReferenceObject>> GetTemplateAsync(CancellationToken cancellationToken = default);
    }
}
