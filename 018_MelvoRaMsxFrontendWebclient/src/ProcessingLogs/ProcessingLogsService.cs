/*
 * Loads processing log entries from the statistics database, filtered, sorted and paged by a
 * ProcessingLogsFilter, and returns them with the total match count. GetAsync opens a new database
 * connection for each call, builds one selector from the filter, counts the matches with it and
 * loads entities only when the count is non-zero. Whether server names are visible depends on the
 * multi-tenant setting and on the current user. When they are hidden, they are blanked in the
 * results and left out of both the global search and the server name filter. Text filters become
 * LIKE patterns wrapped in wildcards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini.Serializer;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using DBSchema;
using Microsoft.Extensions.Options;
namespace MelvoRa.Msx.Frontend.Webclient.ProcessingLogs
{
    public class ProcessingLogsService : IProcessingLogsService
    {
        private readonly IDatabaseConfigurationFactory _databaseConfigurationFactory;
        private readonly ICurrentUserService _currentUserService;
        /// <summary>
        /// Read once from CurrentValue in the constructor, so this instance keeps the configuration
        /// it was created with.
        /// </summary>
        private readonly WebClientConfiguration _webClientConfiguration;
        /// <summary>
        /// Fields the global search runs over; the server name entry is dropped at query time when
        /// names are hidden.
        /// </summary>
        private static readonly List<SellenorRFLSchemaElement> GlobalFilterMembers = new()
        {
            ProcessingLog.MemberSchema.StartTime,
            ProcessingLog.MemberSchema.EndTime,
            ProcessingLog.MemberSchema.Recipients,
            ProcessingLog.MemberSchema.Sender ,
            ProcessingLog.MemberSchema.Subject,
            ProcessingLog.MemberSchema.MessageId,
            ProcessingLog.MemberSchema.ServerName
        };
        public ProcessingLogsService(
            IDatabaseConfigurationFactory databaseConfigurationFactory, 
            ICurrentUserService currentUserService,
            IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
        {
            _databaseConfigurationFactory = databaseConfigurationFactory;
            _currentUserService = currentUserService;
            _webClientConfiguration = webClientConfiguration.CurrentValue;
        }
        /// <summary>
        /// Runs synchronously and returns a completed task; the database is closed when dbAutoClose
        /// is disposed at the end of the method, after the entities have been imported into POCOs.
        /// </summary>
        public Task<SellenorListTotal<DBSchema.Poco.ProcessingLog>> GetAsync(ProcessingLogsFilter filter, CancellationToken cancellationToken = default)
        {
            using var dbAutoClose = OpenDatabase();
            var context = dbAutoClose.DB.CreateContext();
            // Server names are kept only when not multi-tenant, or for a master user or a user
            // whose owner is master; everyone else gets a null ServerName and cannot search by it.
            var showServerNames = !_webClientConfiguration.MultiTenant || _currentUserService.IsMaster() ||
                                  _currentUserService.IsUserOwnerMaster();
            var selector = CreateDbSelector(filter, showServerNames);
            // Counting first avoids a load when nothing matches; the count and the load use the
            // same selector.
            var totalCount = dbAutoClose.DB.Count(ProcessingLog.ClassSchema, selector);
            if (totalCount == 0)
            {
                return System.Threading.Tasks.Task.FromResult(SellenorListTotal<DBSchema.Poco.ProcessingLog>.Empty);
            }
            context.LoadEntities(out SellenorDBCollection<DBSchema.ProcessingLog> collection,
                selector);
            // Hidden server names are cleared on each POCO after import, so the stored value never
            // reaches the caller.
            var processingLogs = showServerNames
                ? PocoEntity.Import<DBSchema.Poco.ProcessingLog, DBSchema.ProcessingLog>(collection)
                : PocoEntity.Import<DBSchema.Poco.ProcessingLog, DBSchema.ProcessingLog>(collection,
                    new PocoEntity.ImportCallbacks<DBSchema.Poco.ProcessingLog, DBSchema.ProcessingLog>()
                    {
                        AfterImport = (entity, poco) =>
                        {
                            poco.ServerName = null;
                        }
                    });
            return System.Threading.Tasks.Task.FromResult(new SellenorListTotal<DBSchema.Poco.ProcessingLog>(totalCount, processingLogs));
        }
        /// <summary>
        /// Each call creates and opens a new database from the statistics connection string, named
        /// "Processing logs" and with LockOnLoad set; the schema is registered on its schema set
        /// before Open. The caller owns the returned auto-close wrapper.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabase> OpenDatabase()
        {
            var databaseConfiguration = _databaseConfigurationFactory.Create();
            var connectionConfig = DatabaseServices.GetConfigByConnection(databaseConfiguration.GetDatabaseConnectionStringStatistics());
            var db = SellenorDBDatabaseDBServices.CreateDB(connectionConfig);
            db.DisplayName = "Processing logs";
            db.LockOnLoad = true;
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            
            db.Open();
                
            return new SellenorDBDatabaseAutoClose<SellenorDBDatabase>(db);
        }
        /// <summary>
        /// Returns null for a blank global filter, so no bracket is added. The server name is searched
        /// only where it is shown.
        /// </summary>
        private static SellenorDBFilter.Bracket? CreateGlobalFilter(ProcessingLogsFilter filter, bool showServerNames)
        {
            if (string.IsNullOrWhiteSpace(filter.GlobalFilter))
            {
                return null;
            }
            // The raw text is not trimmed and gets wildcards on both sides, so "abc" becomes
            // "*abc*" and matches anywhere in a field.
            var preparedGlobalFilter = PrepareForLike(filter.GlobalFilter);
            // OR binding: a row matches when any listed member matches the pattern, including the
            // start and end time members.
            var globalFilter = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
            foreach (var node in GlobalFilterMembers.Where(x => showServerNames || x != ProcessingLog.MemberSchema.ServerName).Select(x => SellenorDBFilter.F(x, preparedGlobalFilter, SellenorDBFilter.Compare.LIKE)))
            {
                // Each LIKE node goes through ReplaceSearchPattern before it is added, as
                // everywhere else in this class.
                SellenorDBDatabaseDBServices.ReplaceSearchPattern(node);
                globalFilter.AddNode(node);
            }
            return globalFilter;
        }
        private static SellenorDBSelector CreateDbSelector(ProcessingLogsFilter? filter, bool showServerNames)
        {
            // A null filter gives a selector with no conditions and no sort node.
            var dbSelector = new SellenorDBSelector(true);
            if (filter == null)
            {
                return dbSelector;
            }
            var globalFilter = CreateGlobalFilter(filter, showServerNames);
            if (globalFilter != null)
            {
                // Each condition below is added as its own top-level node of the selector.
                dbSelector.AddNode(globalFilter);
            }
            if (filter.StartTime != null)
            {
                // The start time is a lower bound (GE) and the end time an upper bound (LE), each
                // applied to its own column.
                dbSelector.AddNode(SellenorDBFilter.F(ProcessingLog.MemberSchema.StartTime,
                    filter.StartTime.Value, SellenorDBFilter.Compare.GE));
            }
            if (filter.EndTime != null)
            {
                dbSelector.AddNode(SellenorDBFilter.F(ProcessingLog.MemberSchema.EndTime,
                    filter.EndTime, SellenorDBFilter.Compare.LE));
            }
            if (filter.Recipients != null && filter.Recipients.Any())
            {
                // Several recipients form an OR group: a log matches if its recipients field
                // contains any one of them.
                var totalBracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
                totalBracket.AddNodes(filter.Recipients
                    .Select(s =>
                    {
                        SellenorDBFilter.SellenorDBFilterNode node = SellenorDBFilter.F(ProcessingLog.MemberSchema.Recipients, PrepareForLike(s), SellenorDBFilter.Compare.LIKE);
                        SellenorDBDatabaseDBServices.ReplaceSearchPattern(node);
                        return node;
                    }));
                dbSelector.AddNode(totalBracket);
            }
            if (!string.IsNullOrWhiteSpace(filter.Sender))
            {
                var senderNode = SellenorDBFilter.F(ProcessingLog.MemberSchema.Sender,
                    PrepareForLike(filter.Sender), SellenorDBFilter.Compare.LIKE);
                SellenorDBDatabaseDBServices.ReplaceSearchPattern(senderNode);
                dbSelector.AddNode(senderNode);
            }
            if (!string.IsNullOrWhiteSpace(filter.Subject))
            {
                var subjectNode = SellenorDBFilter.F(ProcessingLog.MemberSchema.Subject,
                    PrepareForLike(filter.Subject), SellenorDBFilter.Compare.LIKE);
                SellenorDBDatabaseDBServices.ReplaceSearchPattern(subjectNode);
                dbSelector.AddNode(subjectNode);
            }
            if (!string.IsNullOrWhiteSpace(filter.MessageId))
            {
                var messageIdNode = SellenorDBFilter.F(ProcessingLog.MemberSchema.MessageId,
                    PrepareForLike(filter.MessageId), SellenorDBFilter.Compare.LIKE);
                SellenorDBDatabaseDBServices.ReplaceSearchPattern(messageIdNode);
                dbSelector.AddNode(messageIdNode);
            }
            // A server name search is ignored while names are hidden, so the filter cannot reveal
            // them.
            if (showServerNames && !string.IsNullOrWhiteSpace(filter.ServerName))
            {
                var serverNameNode = SellenorDBFilter.F(ProcessingLog.MemberSchema.ServerName,
                    PrepareForLike(filter.ServerName), SellenorDBFilter.Compare.LIKE);
                SellenorDBDatabaseDBServices.ReplaceSearchPattern(serverNameNode);
                dbSelector.AddNode(serverNameNode);
            }
            if (filter.Limit != null)
            {
                // Negative paging values are clamped to zero: a Limit of -5 becomes 0, and an
                // Offset of -1 becomes 0.
                dbSelector.Limit = Math.Max(filter.Limit.Value, 0);
            }
            if (filter.Offset != null)
            {
                dbSelector.Offset = Math.Max(filter.Offset.Value, 0);
            }
            // With no SortAscending the sort is descending. With no SortColumn or an unknown one
            // it falls back to the last modification date, so the default order is most recently
            // modified first.
            var sortAscending = filter.SortAscending??false;
            var sortColumn = SellenorDBEntity.MemberSchema.LastModDate;
            if (!string.IsNullOrWhiteSpace(filter.SortColumn))
            {
                // Column names are matched case-insensitively, so "subject" and "SUBJECT" both
                // sort by subject.
                if (filter.SortColumn.Equals("Subject", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.Subject;
                }
                else if (filter.SortColumn.Equals("Sender", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.Sender;
                }
                else if (filter.SortColumn.Equals("Recipients", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.Recipients;
                }
                else if (filter.SortColumn.Equals("StartTime", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.StartTime;
                }
                else if (filter.SortColumn.Equals("EndTime", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.EndTime;
                }
                else if (filter.SortColumn.Equals("MessageId", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.MessageId;
                }
                else if (filter.SortColumn.Equals("ServerName", StringComparison.OrdinalIgnoreCase))
                {
                    sortColumn = ProcessingLog.MemberSchema.ServerName;
                }
            }
            // Exactly one sort node is added, after all the filter nodes.
            dbSelector.AddNode(SellenorDBSort.S(sortColumn, sortAscending));
            return dbSelector;
        }
        /// <summary>
        /// Wraps the value in asterisks; ReplaceSearchPattern is then applied to the node built
        /// from it.
        /// </summary>
        private static string PrepareForLike(string value)
        {
            return $"*{value}*";
        }
    }
}
