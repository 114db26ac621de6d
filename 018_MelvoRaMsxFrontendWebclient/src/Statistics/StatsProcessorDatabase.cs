/*
 * Serves statistics reports and lookup lists by running stored procedures and distinct-value
 * queries against a statistics database. Each public report method builds a ReportParameters from
 * its dates, scale, filter and a sort element and hands it to GetReport. GetReport picks the
 * procedure name, binds its parameters and streams rows into a Collector that maps columns onto
 * new items by name. It then wraps them in the nested StatisticsItemsList, which, for a time
 * scale, fills gaps so every series has one item per time bucket. The lookup methods use other row
 * collectors and append their sorted results to caller-supplied lists. Every database call opens
 * its own connection through OpenDatabase and disposes it, and every public method measures its
 * own duration and reports it to MethodTimeLogger.
 */
using DBSchema;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using MelvoRa.Msx.Frontend.Webclient.Statistics;
using MethodTimer;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static DBSchema.Root;
using static MelvoRa.Gemini.SellenorDBSort;

namespace MelvoRa.Msx.Frontend.Webclient.Statistics;

public class StatsProcessorDatabase : IStatisticsProcessor
{
    private readonly ILogger<StatsProcessorDatabase> _logger;
    /// <summary>
    /// Identifies the configuration that OpenDatabase resolves on each call; no connection is held
    /// open between calls.
    /// </summary>
    private readonly DatabaseConnection _connection;

    public StatsProcessorDatabase(ILogger<StatsProcessorDatabase> logger, DatabaseConnection connection)
    {
        _logger = logger;
        _connection = connection;
    }

    #region IStatisticsProcessor Members

    /// <summary>
    /// Runs the v170_QRY_ACTION procedure sorted by Time ascending. Like every public method here,
    /// it reads a Stopwatch timestamp first and logs the elapsed milliseconds in finally, so the
    /// time is logged whether the report returns or throws.
    /// </summary>
    public DBSchema.Poco.StatisticsItemsList<RPQAction> GetReport_v51_QRY_ACTION(
        SellenorDateTime startDate,
        SellenorDateTime endDate,
        int scale,
        IStatisticsFilter filter)
    {
        long start = System.Diagnostics.Stopwatch.GetTimestamp();

        try
        {
            return GetReport<RPQAction>("v170_QRY_ACTION", new ReportParameters(startDate, endDate, scale, filter, new SellenorDBSort.SellenorDBSortNode(RPQAction.MemberSchema.Time, upwards: true)));
        }
        finally
        {
            long end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            // Stopwatch ticks are converted to TimeSpan ticks by the helper's factor, and
            // TotalMilliseconds is then truncated to long for the log.
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            // The MethodInfo is looked up by name and exact parameter types, so this type array
            // must change together with the method signature, or GetMethod returns null.
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(GetReport_v51_QRY_ACTION), [typeof(SellenorDateTime), typeof(SellenorDateTime), typeof(int), typeof(IStatisticsFilter)]), (long)ts.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Uses the v170_QRY_ANALYSE procedure with ascending Time sort; GetReport_v53_QRY_ANALYSE
    /// issues the same call.
    /// </summary>
    public DBSchema.Poco.StatisticsItemsList<RPQAnalyse> GetReport_v51_QRY_ANALYSE(
        SellenorDateTime startDate,
        SellenorDateTime endDate,
        int scale,
        IStatisticsFilter filter)
    {
        long start = System.Diagnostics.Stopwatch.GetTimestamp();

        try
        {
            return GetReport<RPQAnalyse>("v170_QRY_ANALYSE", new ReportParameters(startDate, endDate, scale, filter, new SellenorDBSortNode(RPQAnalyse.MemberSchema.Time, upwards: true)));
        }
        finally
        {
            long end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(GetReport_v51_QRY_ANALYSE), [typeof(SellenorDateTime), typeof(SellenorDateTime), typeof(int), typeof(IStatisticsFilter)]), (long)ts.TotalMilliseconds);
        }
    }

    public DBSchema.Poco.StatisticsItemsList<RPQThroughput> GetReport_v51_Throughput(
        SellenorDateTime startDate,
        SellenorDateTime endDate,
        int scale,
        string server,
        int? timeOffset)
    {
        long start = System.Diagnostics.Stopwatch.GetTimestamp();

        try
        {
            // The server becomes both the series filter and, through NameServer, the choice of the
            // per-server procedure variant.
            IStatisticsFilter filter = new StaticSeriesFilter(server);
            // The initializer runs after the constructor, so the Offset set here replaces the one
            // the constructor derived from the filter: an explicit timeOffset of 90 becomes a
            // 90-minute offset, and null falls back to detection from startDate.
            var parameters = new ReportParameters(startDate, endDate, scale, filter, new SellenorDBSortNode(RPQThroughput.MemberSchema.Moment, upwards: true))
            {
                Scale = scale,
                NameServer = server,
                Offset = timeOffset.HasValue ? SellenorDuration.FromMinutes(timeOffset.Value) : AutoDetectUtcTimeOffset(startDate)
            };
            return GetReport<RPQThroughput>(reportName: "v170_Throughput", parameters: parameters);
        }
        finally
        {
            long end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(GetReport_v51_Throughput), [typeof(SellenorDateTime), typeof(SellenorDateTime), typeof(int), typeof(string), typeof(int?)]), (long)ts.TotalMilliseconds);
        }
    }

    public DBSchema.Poco.StatisticsItemsList<RPQTop10Virus> GetReport_v51_Top10Virus(
        SellenorDateTime startDate,
        SellenorDateTime endDate,
        string server)
    {
        long start = System.Diagnostics.Stopwatch.GetTimestamp();
        try
        {
            // The three-argument constructor supplies scale 0 and a NoFilter, and results come
            // back highest Count first; a non-empty server selects the _PerServer procedure.
            var parameters = new ReportParameters(startDate, endDate, sort: new SellenorDBSortNode(RPQTop10Virus.MemberSchema.Count, upwards: false))
            {
                NameServer = server,
            };
            return GetReport<RPQTop10Virus>(reportName: "v170_Top10Virus", parameters: parameters);
        }
        finally
        {
            long end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(GetReport_v51_Top10Virus), [typeof(SellenorDateTime), typeof(SellenorDateTime), typeof(string)]), (long)ts.TotalMilliseconds);
        }
    }

    public DBSchema.Poco.StatisticsItemsList<RPQAnalyse> GetReport_v53_QRY_ANALYSE(
        SellenorDateTime startDate,
        SellenorDateTime endDate,
        int scale,
        IStatisticsFilter filter)
    {
        long start = System.Diagnostics.Stopwatch.GetTimestamp();

        try
        {
            return GetReport<RPQAnalyse>("v170_QRY_ANALYSE", new ReportParameters(startDate, endDate, scale, filter, new SellenorDBSortNode(RPQAnalyse.MemberSchema.Time, upwards: true)));
        }
        finally
        {
            long end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(GetReport_v53_QRY_ANALYSE), [typeof(SellenorDateTime), typeof(SellenorDateTime), typeof(int), typeof(IStatisticsFilter)]), (long)ts.TotalMilliseconds);
        }
    }

    public int DefaultScale { get { return 1; } }

    /// <summary>
    /// Collects distinct server names from RPSSummary into a case-insensitive set and appends them,
    /// sorted, to serverNames; the caller's list is appended to, not cleared.
    /// </summary>
    public void FillServerNames(List<string> serverNames)
    {
        var start = System.Diagnostics.Stopwatch.GetTimestamp();

        try
        {
            CollectServerNames f = new CollectServerNames();
            try
            {
                SellenorDBSelector selector = new SellenorDBSelector(true);
                selector.AddNode(SellenorDBSort.S(RPSSummary.MemberSchema.NameServer, true));


                using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> connection = OpenDatabase();
                connection.DB.IterateDistinct(f, RPSSummary.ClassSchema, f.Columns, selector);
            }
            catch (Exception ex)
            {
                // A failed query is logged and not rethrown, so the method carries on with
                // whatever names were collected before the failure, possibly none.
                _logger.LogError("Error getting {ServerName} list. Reason: {ExceptionMessage}", f.Name, ex.Message);
            }

            if (f.Values.Count == 0)
            {
                _logger.LogWarning("No {ServerName} found.", f.Name);
            }
            else
            {
                _logger.LogInformation("{ValuesCount} {ServerName}(s) found.", f.Values.Count, f.Name);
            }

            // OrderBy uses the default string comparer; since the set ignores case, names that
            // differ only in case appear once, in the spelling seen first.
            serverNames.AddRange(f.Values.OrderBy(v => v));
        }
        finally
        {
            var end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(FillServerNames), [typeof(List<string>)]), (long)ts.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Reads the JobType column of RPSJob with an empty selector; CollectJobTypes drops invalid and
    /// skipped types, and the rest are appended sorted by DisplayName, with errors logged and
    /// swallowed as in FillServerNames.
    /// </summary>
    public void FillJobTypes(List<JobType> jobTypes)
    {
        var start = System.Diagnostics.Stopwatch.GetTimestamp();
        try
        {
            CollectJobTypes f = new CollectJobTypes(_logger);

            try
            {
                using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> connection = OpenDatabase();
                connection.DB.IterateDistinct(f, RPSJob.ClassSchema, f.Columns, SellenorDBSelector.EmptyDBSelector);
            }
            catch (Exception ex)
            {
                _logger.LogError("Error getting job type list. Reason: {ExceptionMessage}", ex.Message);
            }

            if (f.Values.Count == 0)
            {
                _logger.LogWarning("No job types found.");
            }
            else
            {
                _logger.LogInformation("{JobTypesCount} job type(s) found.", f.Values.Count);
            }

            jobTypes.AddRange(f.Values.OrderBy(jt => jt.DisplayName));
        }
        finally
        {
            var end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(FillJobTypes), [typeof(List<JobType>)]), (long)ts.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Derives names from FillSimpleJobs, so it shares that method's filtering and failure
    /// behaviour; its logged time includes the nested call, which logs its own time too.
    /// </summary>
    public void FillJobNames(List<string> jobNames)
    {
        var start = System.Diagnostics.Stopwatch.GetTimestamp();
        try
        {
            List<JobSimple> simpleJobs = new List<JobSimple>();

            FillSimpleJobs(simpleJobs);


            jobNames.AddRange(simpleJobs.Select(s => s.DisplayName));
        }
        finally
        {
            var end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(FillJobNames), [typeof(List<string>)]), (long)ts.TotalMilliseconds);
        }
    }

    /// <summary>
    /// Reads name and job-type columns from the v51_QRY_JOBNAMES procedure and turns each valid,
    /// non-skipped row into a JobSimple. Unlike the other Fill methods it catches nothing, so
    /// database errors reach the caller.
    /// </summary>
    public void FillSimpleJobs(List<JobSimple> jobSimples)
    {
        var start = System.Diagnostics.Stopwatch.GetTimestamp();
        try
        {
            var rows = new List<List<object>>();
            // This column order fixes row positions: index 0 is the job name and index 1 the job
            // type.
            var columns = new List<string> { RPBEJob.MemberSchema.Name.ColumnName, RPSJob.MemberSchema.JobType.ColumnName };
            ExtractMultiColumnFromReport("v51_QRY_JOBNAMES", rows, columns);

            foreach (List<object> row in rows)
            {
                // CollectColumns puts null for any requested column the result lacks, so this
                // check also drops every row when a column is missing entirely.
                if (row.Count != 2 || row[0] == null || row[1] == null)
                {
                    continue;
                }

                // The value is unboxed as int and widened to long; a boxed value of any other type
                // throws InvalidCastException.
                long jobType = (int)row[1];
                if (!TC.Root.ValidateJobTypes(jobType))
                {
                    _logger.LogDebug("Invalid job type found: {InvalidJobType}", jobType);
                    continue;
                }

                if (SkipJobType(jobType))
                {
                    continue;
                }

                // The name comes from TC.Root.JobTypes by numeric value, while the skip list
                // compares against RPQBase.JobTypeValue numbers.
                string name = Enum.GetName(typeof(TC.Root.JobTypes), (TC.Root.JobTypes)(int)jobType);

                jobSimples.Add(new JobSimple(Stringify(row[0]), new Serializing.JobType(name, jobType)));
            }
        }
        finally
        {
            var end = System.Diagnostics.Stopwatch.GetTimestamp();
            var time = end - start;
            var ts = new TimeSpan((long)(MethodTimerHelper.TimestampToTicks * time));
            MethodTimeLogger.Log(typeof(StatsProcessorDatabase).GetMethod(nameof(FillSimpleJobs), [typeof(List<JobSimple>)]), (long)ts.TotalMilliseconds);
        }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Dates are treated as local time and formatted with seconds and milliseconds. Other
    /// values use ToString, and null stays null.
    /// </summary>
    private string? Stringify(object? o)
    {
        if (o == null)
        {
            return null;
        }

        if (o is DateTime d)
        {
            var dtSrv = new SellenorDateTime(d, asLocal: true);
            return dtSrv.AsString(includeMilliseconds: true);
        }

        return o.ToString();
    }

    /// <summary>
    /// Shared by all report methods: validates the scale, chooses the procedure, binds its
    /// parameters, runs it on one connection and wraps the collected rows.
    /// </summary>
    private DBSchema.Poco.StatisticsItemsList<T> GetReport<T>(string reportName, ReportParameters parameters) where T : RPQItem, new()
    {
        Stopwatch sw = Stopwatch.StartNew();
        if (!ValidateRPQScale(parameters.Scale))
        {
            // An invalid scale is rejected before any connection is opened.
            throw new ExceptionBadRequest($"A scale of {parameters.Scale} is invalid");
        }

        // A null or empty NameServer selects the base procedure; anything else appends _PerServer,
        // so v170_Throughput with a server set runs v170_Throughput_PerServer and also receives
        // PANameServer.
        var hasServerParam = !string.IsNullOrEmpty(parameters.NameServer);
        var name = reportName;
        if (hasServerParam)
        {
            name += "_PerServer";
        }

        List<SellenorDBDatabaseProcedureParameter> sqlParameters =
        [
            new("PAStart", parameters.StartDate),
            new("PAEnd", parameters.EndDate),
            new("PAScale", parameters.Scale)
        ];

        if (hasServerParam)
        {
            sqlParameters.Add(new SellenorDBDatabaseProcedureParameter("PANameServer", parameters.NameServer));
        }

        // TotalMinutes is truncated toward zero, so an offset of 90 minutes 30 seconds binds 90
        // and one of -30.5 minutes binds -30.
        sqlParameters.Add(new SellenorDBDatabaseProcedureParameter("PAOffsetMinutes", (int)parameters.Offset.TotalMinutes));

        Collector<T> c = new Collector<T>();
        using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> connection = OpenDatabase())
        {
            // The selector carries the filter node and then the sort node built by
            // ReportParameters.
            connection.DB.IterateProcedure(c, name, sqlParameters, parameters.Selector);
        }

        // sw.Elapsed is evaluated as a constructor argument, before the base constructor runs
        // Fill, so the build time covers validation and the query but not the series expansion.
        return new StatisticsItemsList<T>(c.Values, parameters, sw.Elapsed);
    }


    /// <summary>
    /// Runs a procedure with start and end both set to the current time and scale 0, and appends
    /// one list per result row holding the requested columns in the requested order. No offset or
    /// server parameter is bound, unlike GetReport.
    /// </summary>
    private void ExtractMultiColumnFromReport(string reportName, List<List<object>> outRows, List<string> columns)
    {
        if (columns == null || columns.Count == 0)
        {
            // A null or empty column list leaves outRows untouched and opens no connection.
            _logger.LogError("Error: list of columns is empty -> return empty rows!");
            return;
        }

        List<SellenorDBDatabaseProcedureParameter> sqlParameters =
        [
            new("PAStart", SellenorDateTime.Now),
            new("PAEnd", SellenorDateTime.Now),
            new("PAScale", 0)
        ];

        using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> connection = OpenDatabase();
        CollectColumns c = new(columns);
        connection.DB.IterateProcedure(c, reportName, sqlParameters, SellenorDBSelector.EmptyDBSelector);
        outRows.AddRange(c.Rows);
    }

    /// <summary>
    /// Each call creates and opens a new database, named Statistics, from the configuration
    /// resolved for _connection; the caller owns the returned object and closes it by disposing.
    /// </summary>
    private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase()
    {
        var db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_connection));
        db.DisplayName = "Statistics";
        db.Open();
        // The database created from the connection's configuration must be a
        // SellenorDBDatabaseAutoClose, or this cast throws. Callers dispose it to close it.
        return (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)db;
    }

    #endregion

    #region Nested Classes

    /// <summary>
    /// Receives one NameServer value per row; the set ignores case, and blank or whitespace values
    /// are dropped.
    /// </summary>
    private sealed class CollectServerNames : SellenorDBIteratorSimple
    {
        public readonly HashSet<string> Values = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The schema element's name, used here only in log messages.
        /// </summary>
        public string Name => RPSSummary.MemberSchema.NameServer.Name;

        public List<SellenorRFLSchemaElement> Columns => [RPSSummary.MemberSchema.NameServer];

        public override bool ProcessRow(IEnumerable<object> row)
        {
            // The first value is cast to string, so a null stays null and is then dropped by the
            // whitespace check.
            var res = (string)row.First();
            if (string.IsNullOrWhiteSpace(res))
            {
                return true;
            }

            Values.Add(res);
            return true;
        }
    }

    /// <summary>
    /// Keeps job types in arrival order in a list and does no deduplication of its own; its rows
    /// come from IterateDistinct.
    /// </summary>
    private sealed class CollectJobTypes : SellenorDBIteratorSimple
    {
        public readonly List<JobType> Values = new List<JobType>();
        private readonly ILogger _logger;

        public CollectJobTypes(ILogger logger)
        {
            _logger = logger;
        }

        public List<SellenorRFLSchemaElement> Columns => new SellenorRFLSchemaElement[] { RPSJob.MemberSchema.JobType }.ToList();

        public override bool ProcessRow(IEnumerable<object> row)
        {
            // Unboxed as int, then widened to long; a boxed value of another type throws.
            long jobType = (int)row.First();
            if (!TC.Root.ValidateJobTypes(jobType))
            {
                _logger.LogDebug("Invalid job type found: {InvalidJobType}", jobType);
                return true;
            }

            if (SkipJobType(jobType))
            {
                return true;
            }

            string name = Enum.GetName(typeof(TC.Root.JobTypes), (TC.Root.JobTypes)(int)jobType);
            Values.Add(new JobType(name, jobType));
            return true;
        }
    }

    /// <summary>
    /// Eight job type values that are left out of every job type and job name list; comparison is
    /// by numeric value.
    /// </summary>
    private static readonly List<long> JobsToSkip = [(long)RPQBase.JobTypeValue.Undefined, (long)RPQBase.JobTypeValue.Load, (long)RPQBase.JobTypeValue.GarbageCollection, (long)RPQBase.JobTypeValue.LoadProfile, (long)RPQBase.JobTypeValue.BEACMonitor, (long)RPQBase.JobTypeValue.BEACUpdate, (long)RPQBase.JobTypeValue.Timesync, (long)RPQBase.JobTypeValue.FileDeleter];

    /// <summary>
    /// Linear search over the eight entries of JobsToSkip.
    /// </summary>
    private static bool SkipJobType(long jobtype)
    {
        if (JobsToSkip.Contains(jobtype))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds one new T per row and copies each result column whose name matches an element of T's
    /// schema. SetColumnNames must run before rows arrive, since an empty column map leaves every
    /// item at its defaults.
    /// </summary>
    private sealed class Collector<T> : SellenorDBIteratorSimple where T : RPQItem, new()
    {
        private readonly Dictionary<string, int> _columns = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
        public readonly List<T> Values = new List<T>();

        public override bool ProcessRow(IEnumerable<object> row)
        {
            T item = new T();
            Fill(row, item);
            Values.Add(item);
            return true;
        }

        public override void SetColumnNames(IEnumerable<string> columns)
        {
            _columns.Clear();
            int z = 0;
            foreach (string col in columns)
            {
                // Names match case-insensitively, and a repeated name keeps its last position: for
                // columns Time, count, COUNT, count maps to 2.
                _columns[col] = z;
                ++z;
            }
        }

        private void Fill(IEnumerable<object> row, T item)
        {
            SellenorRFLSchema? itemSchema = item.Schema;

            foreach (var names in _columns)
            {
                string name = names.Key;
                // Result columns with no matching schema element are ignored, so extra procedure
                // columns do not affect the item.
                SellenorRFLSchemaElement? se = itemSchema.SE(name);
                if (se == null)
                {
                    continue;
                }

                // The positional lookup walks the row from the start for every column; a row
                // shorter than the recorded index makes First throw.
                var obj = row.Skip(names.Value).First();
                // Null and DBNull cells are skipped, leaving that member as the new T had it.
                if (obj == null || obj is DBNull)
                {
                    continue;
                }

                se.SetData(item, obj);
            }
        }
    }

    /// <summary>
    /// Projects each row onto a fixed list of requested column names, in the order the caller gave.
    /// </summary>
    private sealed class CollectColumns : SellenorDBIteratorSimple
    {
        public List<List<object>> Rows { get; } = new List<List<object>>();

        private readonly List<string> _columnNames;
        private readonly Dictionary<string, int> _columns = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);

        public CollectColumns(List<string> columnNames)
        {
            _columnNames = columnNames;
        }

        public override bool ProcessRow(IEnumerable<object> row)
        {
            List<object> rowList = new List<object>();
            foreach (string columnName in _columnNames)
            {
                // A requested column absent from the result yields null at its position. For
                // example, requesting Name, JobType against result columns JobType, Name, Extra
                // gives the map JobType 0, Name 1, Extra 2, so each output row is the input's
                // index 1 followed by index 0.
                if (!_columns.ContainsKey(columnName))
                {
                    rowList.Add(null);
                    continue;
                }

                var obj = row.Skip(_columns[columnName]).First();
                rowList.Add(obj);
            }
            Rows.Add(rowList);
            return true;
        }

        public override void SetColumnNames(IEnumerable<string> columns)
        {
            _columns.Clear();
            int z = 0;
            foreach (string col in columns)
            {
                _columns[col] = z;
                ++z;
            }
        }
    }

    /// <summary>
    /// Carries a report's range, scale, time offset, series accessors and combined filter-and-sort
    /// selector from the public methods into GetReport and StatisticsItemsList.
    /// </summary>
    private sealed class ReportParameters
    {
        /// <summary>
        /// For reports without a scale or filter: passes scale 0 and a NoFilter.
        /// </summary>
        public ReportParameters(SellenorDateTime startDate, SellenorDateTime endDate, SellenorDBSortNode sort)
            : this(startDate, endDate, 0, new NoFilter(), sort)
        {
        }

        public ReportParameters(
            SellenorDateTime startDate,
            SellenorDateTime endDate,
            int scale,
            IStatisticsFilter filter,
            SellenorDBSortNode sort)
        {
            StartDate = startDate;
            EndDate = endDate;
            Scale = scale;
            SortSE = sort;
            // The filter's explicit offset in minutes wins; otherwise the offset is detected from
            // startDate. Callers may replace it afterwards through the internal setter.
            Offset = filter.TimeOffset.HasValue
                ? SellenorDuration.FromMinutes(filter.TimeOffset.Value)
                : AutoDetectUtcTimeOffset(startDate);

            GetSeriesValue = filter.GetSeriesValue;
            SetSeriesValue = filter.SetSeriesValue;

            // The filter node goes first, then the sort node; GetReport hands this selector to the
            // procedure iteration.
            Selector = new SellenorDBSelector(true);
            Selector.AddNode(filter.AsDBFilter().Filter);
            Selector.AddNode(sort);
        }

        /// <summary>
        /// Neither constructor sets this, so it stays null and selects the base procedure unless a
        /// caller assigns it.
        /// </summary>
        public string NameServer { get; set; }
        public SellenorDateTime StartDate { get; }

        public SellenorDateTime EndDate { get; }

        public SellenorDBSelector Selector { get; }

        public int Scale { get; set; }

        public SellenorDBSortNode SortSE { get; }

        public SellenorDuration Offset { get; internal set; }
        /// <summary>
        /// A null GetSeriesValue makes StatisticsItemsList skip gap filling.
        /// </summary>
        internal IStatisticsFilter.GetSeriesValue_Func GetSeriesValue { get; }
        internal IStatisticsFilter.SetSeriesValue_Func SetSeriesValue { get; }
    }

    /// <summary>
    /// Shares its name with the DBSchema.Poco base class, so new StatisticsItemsList in GetReport
    /// builds this nested type, which converts rows before passing them to the base.
    /// </summary>
    private sealed class StatisticsItemsList<T> : DBSchema.Poco.StatisticsItemsList<T> where T : RPQItem, new()
    {
        public StatisticsItemsList(IEnumerable<T> col, ReportParameters p, TimeSpan buildTime)
            : base(Fill(col, p), buildTime)
        {
        }

        private static IEnumerable<DBSchema.Poco.RPQItem> Fill(IEnumerable<T> col, ReportParameters p)
        {
            // Without a time scale or a series accessor, each row is converted as is, lazily on
            // enumeration.
            RPQScale scale = (RPQScale)p.Scale;
            if (scale == RPQScale.None || p.GetSeriesValue == null)
            {
                return col.Select(e =>
                {
                    DBSchema.Poco.RPQItem item = new DBSchema.Poco.RPQItem();
                    item.Fill(e, true);
                    return item;
                });
            }

            //scale is not none, we expand the rows
            var colAsDict = new Dictionary<SellenorDateTime, List<T>>();
            // Series values are deduplicated with Equals; the set's enumeration order decides the
            // order of series within each bucket.
            var diffSeries = new HashSet<object?>();
            foreach (T t in col)
            {
                diffSeries.Add(p.GetSeriesValue(t));
                // The sort element must hold a SellenorDateTime. Buckets are found by exact key match,
                // so a row whose time is not exactly a bucket start from CreateDates is dropped
                // from the output.
                p.SortSE.SchemaElement.GetData(t, out SellenorDateTime d);
                List<T> l;
                if (!colAsDict.ContainsKey(d))
                {
                    l = new();
                    colAsDict[d] = l;
                }
                else
                {
                    l = colAsDict[d];
                }

                l.Add(t);
            }

            List<T> ret = new();

            // One in-memory context is shared by all items created below.
            var rootCtx = SellenorDBDatabase.CreateMemoryContext();

            // For each bucket and each series seen anywhere in the input, the first matching row
            // is kept and later rows with the same bucket and series are left out. A missing pair
            // gets a temporary item holding only the series and bucket time. Example: series A and
            // B, buckets 10:00 and 11:00, and rows A at 10:00 and B at 11:00 give four items, two
            // of them created.
            foreach (SellenorDateTime date in CreateDates(p.StartDate, p.EndDate, scale, p.Offset))
            {
                List<T> lt = colAsDict.ContainsKey(date) ? colAsDict[date] : new();
                foreach (var seriesName in diffSeries)
                {
                    var item = lt.FirstOrDefault(i => Equals(seriesName, p.GetSeriesValue(i)));
                    if (item != null)
                    {
                        ret.Add(item);
                    }
                    else
                    {
                        T newItem = Contexts.CreateTemporaryInstance<T>(rootCtx);
                        p.SetSeriesValue(newItem, seriesName);
                        p.SortSE.SchemaElement.SetData(newItem, date);
                        ret.Add(newItem);
                    }
                }
            }

            return ret.Select(e =>
            {
                DBSchema.Poco.RPQItem item = new DBSchema.Poco.RPQItem();
                item.Fill(e, true);
                // A null series value becomes an empty SeriesName.
                item.SeriesName = p.GetSeriesValue(e)?.ToString() ?? string.Empty;
                return item;
            });
        }

        /// <summary>
        /// Yields bucket start times from start up to, but not including, end. The start is shifted
        /// by offset and truncated to the scale's boundary in that shifted clock, and each bucket
        /// is shifted back before it is yielded. Example: hourly, start 10:20, offset +60 minutes
        /// gives 11:20, truncated to 11:00, so the buckets are 10:00, 11:00 and so on; the first
        /// bucket may lie before start.
        /// </summary>
        private static IEnumerable<SellenorDateTime> CreateDates(
            SellenorDateTime start,
            SellenorDateTime end,
            RPQScale scale,
            SellenorDuration offset)
        {
            var curr = start + offset;

            switch (scale)
            {
                case RPQScale.None:
                case RPQScale.Hourly:
                default:
                    // Hourly, None and any unknown scale all truncate to the hour and step by one
                    // hour, so these scales produce hourly buckets.
                    curr = new SellenorDateTime(curr.Year, curr.Month, curr.Day, curr.Hour, 0, 0, 0, curr.IsLocalTime);
                    break;
                case RPQScale.Daily:
                    curr = new SellenorDateTime(curr.Year, curr.Month, curr.Day, 0, 0, 0, 0, curr.IsLocalTime);
                    break;
                case RPQScale.Weekly:
                    curr = new SellenorDateTime(curr.Year, curr.Month, curr.Day, 0, 0, 0, 0, false);
                    curr.ResetToStartOfWeek();
                    break;
                case RPQScale.Monthly:
                    curr = new SellenorDateTime(curr.Year, curr.Month, 1, 0, 0, 0, 0, false);
                    break;
            }

            // The comparison uses the shifted-back time, so a bucket starting exactly at end is
            // not produced.
            while (curr - offset < end)
            {
                yield return curr - offset;

                switch (scale)
                {
                    case RPQScale.None:
                    case RPQScale.Hourly:
                    default:
                        curr += SellenorDuration.FromHours(1);
                        break;
                    case RPQScale.Daily:
                        curr += SellenorDuration.FromDays(1);
                        break;
                    case RPQScale.Weekly:
                        curr += SellenorDuration.FromDays(7);
                        break;
                    case RPQScale.Monthly:
                        // Adding 31 days to a month's first day always lands inside the next month
                        // (from a 28-day month it reaches the fourth), and truncating to day 1
                        // then gives that month's first day.
                        curr += SellenorDuration.FromDays(31);
                        curr = new SellenorDateTime(curr.Year, curr.Month, 1, 0, 0, 0, 0, false);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Subtracts the UTC form of dt from midnight of dt's own calendar day, read as non-local. For
    /// a local midnight in a zone two hours ahead of UTC, the UTC value is 22:00 of the previous
    /// day, giving +2 hours. The time of day of dt also enters the difference, and a result below
    /// -12 hours is raised by 24 hours, so -14 hours becomes +10.
    /// </summary>
    private static SellenorDuration AutoDetectUtcTimeOffset(SellenorDateTime dt)
    {
        SellenorDateTime dateUtc = dt.AsUTC();
        SellenorDuration offset = new SellenorDateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0, 0, false) - dateUtc;
        if (offset < SellenorDuration.FromHours(-12))
        {
            offset += SellenorDuration.FromHours(24);
        }

        return offset;
    }

    #endregion
}
