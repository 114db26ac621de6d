/*
 * Works per named server. It lists mailboxes and fetches a scan report, both as raw HTTP
 * responses, and it starts a scan.
 */
using MelvoRa.Msx.Frontend.Serializing;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.SingleTenant
{
    public interface IInformationStoreService
    {

        Task<HttpResponseMessage> GetMailboxes(string server, CancellationToken cancellationToken = default);
        Task<HttpResponseMessage> GetScanReport(string server, CancellationToken cancellationToken = default);
        /// <summary>
        /// StartScan takes a from and to date window plus a since-past span and a maximum runtime,
        /// the mailboxes to rescan, and exclude, mode and type values as longs, with
        /// useDefaultSettings passed alongside them.
        /// </summary>
        Task StartScan(DateTime fromDate, DateTime toDate, IEnumerable<RequestEwsRescanMailbox> mailboxes, TimeSpan sincePast, TimeSpan maxRuntime, string scanConfiguration, string server, long itemScanExcludes, long mailboxArchiveScanExcludes, long mailboxScanExcludes, long scanMode, long scanType, bool useDefaultSettings, CancellationToken cancellationToken = default);
    }
}
