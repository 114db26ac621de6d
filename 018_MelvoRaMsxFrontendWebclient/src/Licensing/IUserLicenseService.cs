using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Serializing;

namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    /// <summary>
    /// Service that provides access to per user licenses
    /// </summary>
    public interface IUserLicenseService
    {
        /// <summary>
        /// Gets available license strings
        /// </summary>
        IEnumerable<LicenseString> GetLicenseStrings();
        
        /// <summary>
        /// Gets a list of user licenses
        /// </summary>
        /// <param name="req">Request with filter options</param>
        List<PerUserLicense> GetAll(RequestFiltered req);
        
        /// <summary>
        /// Add new user license
        /// </summary>
        /// <param name="req">Request with users and values</param>
        PerUserLicenseList Add(RequestResetLicense req);
        
        /// <summary>
        /// Update user license
        /// </summary>
        /// <param name="req">Request with users and values</param>
        PerUserLicenseList Update(RequestResetLicense req);
        
        /// <summary>
        /// Delete multiple licenses
        /// </summary>
        /// <param name="req">Request containing list of users and the license</param>
        long DeleteMulti(RequestRemoveLicense req);
        
        /// <summary>
        /// Delete multiple licenses
        /// </summary>
        /// <param name="req">Request containing list of users and the license</param>
        long DeleteAll(RequestByLicenses req);

        /// <summary>
        /// Export per user licenses as csv containing columns "Username","Orclass","Configuration","API"
        /// </summary>
        /// <param name="filter">Request containing list of filters</param>
        Task<HttpResponseMessage> ExportCsv(RequestFiltered filter);
        
        /// <summary>
        /// Import per user licenses as csv having columns "Username","Orclass","Configuration","API"
        /// </summary>
        /// <param name="request">Request for import that contains multipart mimetype http request with csv file</param>
        /// <param name="redirectUri">Url that is pre-fixed with an integer Id pointing to the updated entities</param>
        /// <param name="revokeNonExisting">If tenant users should be removed when they are missing in the user license string</param>
        ///     <param name="verbose">Show every user that is affected by import, else only the summary</param>
        /// <param name="waittimeInSeconds">Time in seconds until asynchronous response is returned.<br/>
        /// 500 = wait always, 0 = return directly (no wait), else wait for given seconds. Default is max. 5 minutes</param>
        Task<HttpResponseMessage> ImportCsv(HttpRequestMessage request, string redirectUri, bool revokeNonExisting = false, bool verbose = false, int waittimeInSeconds = -1);
    }
}
