/*
 * Holds the options for a processing log query: sorting, a global text search, per-field filters
 * and paging. Every property is optional; a null or blank value adds no condition when
 * ProcessingLogsService builds its selector.
 */
using System;
using System.Collections.Generic;
namespace MelvoRa.Msx.Frontend.Webclient.ProcessingLogs
{
    public class ProcessingLogsFilter
    {
        public bool? SortAscending { get; set; }
        public string? SortColumn { get; set; }
        public string? GlobalFilter { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? EndTime { get; set; }
        public string? Sender { get; set; }
        public IEnumerable<string>? Recipients { get; set; }
        public string? Subject { get; set; }
        public string? MessageId { get; set; }
        public string? ServerName { get; set; }
        public int? Limit { get; set; }
        public int? Offset { get; set; }
    }
}
