using MelvoRa.Msx.Frontend.Serializing;
using System.Net.Http;

namespace MelvoRa.Msx.Frontend.Webclient.TrailerDocuments
{
    /// <summary>
    /// Service exporting the rows of one trailer data source as a downloadable file. Both methods
    /// take the data source id plus a request carrying grid state, headers and column settings, and
    /// return the file as an HTTP response.
    /// </summary>
    public interface ITrailerDataSourceService
    {
        /// <summary>
        /// Exports TrailerDataSource data to excel.
        /// </summary>
        /// <param name="id">the data source id</param>
        /// <param name="req">a request DTO with grid state, headers and column settings</param>
        HttpResponseMessage ExportExcel(long id, TrailerDataSourceExportRequest req);

        /// <summary>
        /// Exports TrailerDataSource data to a csv file.
        /// </summary>
        /// <param name="id">the data source id</param>
        /// <param name="req">a request DTO with grid state, headers and column settings</param>
        HttpResponseMessage ExportCsv(long id, TrailerDataSourceExportRequest req);
    }
}
