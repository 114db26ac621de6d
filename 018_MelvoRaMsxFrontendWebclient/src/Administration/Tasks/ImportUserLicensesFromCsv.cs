/*
 * Imports per-user licenses from an uploaded CSV file as a background task and writes them to the
 * licensing database in one transaction. RunTask reads rows through CsvReader and checks each row
 * in turn. It resolves the row's main user in the directory and then inserts a new license or
 * updates the matching stored one. When revoking is on, stored licenses that no CSV row matched
 * are deleted afterwards. PerUserLicenseImportReport collects every outcome and mirrors each one
 * into the task report, and its JSON form becomes the task's final data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Autofac;
using MelvoRa.Cymerel;
using MelvoRa.Cymerel.Util;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Serializing;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Directories;
using MelvoRa.Msx.Frontend.Webclient.Licensing;
using MelvoRa.Msx.Frontend.Webclient.Processing.Csv;
using MelvoRa.Msx.Frontend.Webclient.Processing.Csv.Converters;
using MelvoRa.Msx.Frontend.Webclient.Tasks;
using MelvoRa.Msx.Frontend.Webclient.Timezones;
using Newtonsoft.Json;
using DBSchema;
using ObjAccess;
using PerUserLicense = DBSchema.PerUserLicense;

namespace MelvoRa.Msx.Frontend.Webclient.Administration.Tasks
{
  /// <summary>
  /// The task runs with a clone of the requesting user taken for the task. The CSV bytes and the
  /// revoke flag are kept for RunTask.
  /// </summary>
  public class ImportUserLicensesFromCsvTask : TaskRunner
  {
    private readonly byte[] _csvFileToImport;
    private readonly bool _revokeNonExisting;

    public ImportUserLicensesFromCsvTask(
      byte[] csvFileToImport,
      bool revokeNonExisting,
      string redirectUri,
      bool verbose,
      int waittime,
      ITasksService tasksService,
      User runAsUser) 
      : base(new Parameters("ImportUserLicensesFromCsv", DBSchema.Root.TaskType.License_ImportFromCsv, redirectUri, runAsUser.CloneForTask())
        {
          Verbose = verbose,
          WaitTimeSeconds = waittime
        }, 
        tasksService)
    {
      // A null CSV fails at construction. A null runAsUser already fails earlier, inside the
      // base-constructor argument, because CloneForTask is called on it.
      _csvFileToImport = csvFileToImport ?? throw new ArgumentNullException(nameof(csvFileToImport));
      _revokeNonExisting = revokeNonExisting;
    }

    protected override void RunTask(
      Report report,
      TaskParameter taskParameter,
      ITasksService tasksService,
      IChangeLogService changeLogService,
      ILifetimeScope taskLifetimeScope)
    {
      ILicenseStringsService licenseStringsService = taskLifetimeScope.Resolve<ILicenseStringsService>();
      ITimeZoneService timeZoneService = taskLifetimeScope.Resolve<ITimeZoneService>();
      Lazy<IDatabaseConfiguration> dbConfigLazy = taskLifetimeScope.Resolve<Lazy<IDatabaseConfiguration>>();
      IDirectoryServicesManager directoryServicesManager = taskLifetimeScope.Resolve<IDirectoryServicesManager>();

      // Create the report wrapper before any work, because every later outcome, including
      // failures, is recorded through it.
      var importReport = new PerUserLicenseImportReport(report);
      importReport.SetStarted(_revokeNonExisting);

      // The in-memory context is handed only to the CSV converter, so parsed rows are kept apart
      // from the database context until AddNewLicense copies them over.
      SellenorDBContext memContext = SellenorDBDatabase.CreateMemoryContext();

      PerUserLicenseCsvEntryConverter csvConverter = new PerUserLicenseCsvEntryConverter(licenseStringsService, memContext);

      // Nesting order matters. The database outlives the transaction, the transaction outlives the
      // reader, and Commit is reached only after every row and every revocation has been processed
      // without an exception.
      using (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> autoCloseDB = OpenDatabase(dbConfigLazy.Value))
      {
        using (SellenorDBDatabaseDB.ITransaction transaction = autoCloseDB.DB.CreateTransaction(IsolationLevel.ReadCommitted))
        {
          using (CsvReader<PerUserLicense> csvReader = new CsvReader<PerUserLicense>(_csvFileToImport, csvConverter))
          {
            SellenorDBContext dbContext = autoCloseDB.DB.CreateContext();

            SellenorDBSelector emptySelector = new SellenorDBSelector(true);
            // Existing licenses are loaded once, before any row is read. Matching and revocation
            // both run against this snapshot, which is not re-queried per row, so licenses
            // inserted during this run never appear in it.
            dbContext.LoadEntities(out SellenorDBCollection<PerUserLicense> existingPerUserLicenses, emptySelector);

            var updatedOrImportedLicenses = new List<PerUserLicense>();
            // Directory lookups are cached per email for the run, so repeated rows for one user
            // query the directory only once.
            var usersCache = new Dictionary<string, DirectoryUser>();

            // The loop ends when ReadLine yields null, because the type pattern does not match
            // null.
            while (csvReader.ReadLine() is PerUserLicense licenseToImport)
            {
              // Checks run in a fixed order: license name, then time zone, then time span, then
              // email, then directory user. A row reports only the first failure it hits, tagged
              // with the reader's current line, and is skipped. The task data is pushed after
              // every failure so progress stays visible.
              if (!ValidationHelper.IsLicenseStringValid(licenseStringsService, licenseToImport))
              {
                importReport.AddFailed(ImportErrors.InvalidLicense(csvReader.CurrentLine));
                UpdateTaskData(report, tasksService);

                continue;
              }

              if (!ValidationHelper.IsTimezoneValid(timeZoneService, licenseToImport))
              {
                importReport.AddFailed(ImportErrors.UnknownTimeZone(csvReader.CurrentLine));
                UpdateTaskData(report, tasksService);

                continue;
              }

              if (!ValidationHelper.IsTimeSpanValid(licenseToImport))
              {
                importReport.AddFailed(ImportErrors.InvalidTimeSpan(csvReader.CurrentLine));
                UpdateTaskData(report, tasksService);

                continue;
              }

              if (!ValidationHelper.IsMainUserEmailValid(licenseToImport))
              {
                importReport.AddFailed(ImportErrors.MainUserEmailNotSet(csvReader.CurrentLine));
                UpdateTaskData(report, tasksService);

                continue;
              }

              bool isUserInCache = IsUserInCache(usersCache, licenseToImport);

              DirectoryUser user = isUserInCache 
                ? GetUserFromCache(usersCache, licenseToImport) 
                : GetUserFromDirectory(directoryServicesManager, licenseToImport);

              if (user is null)
              {
                importReport.AddFailed(ImportErrors.InvalidUser(csvReader.CurrentLine, licenseToImport.MainUserEmail));
                UpdateTaskData(report, tasksService);
                
                continue;
              }

              // The dictionary uses its default key comparer, but Add runs only when the
              // case-insensitive check found no key. A second spelling of the same email therefore
              // never adds a near-duplicate entry.
              if (!isUserInCache)
              {
                usersCache.Add(licenseToImport.MainUserEmail, user);
              }

              // The directory identifier always overwrites the CSV value. The display name is only
              // filled in when the CSV left it blank or whitespace.
              licenseToImport.UserIdentifier = user.DirectoryIdentifier;

              if (string.IsNullOrWhiteSpace(licenseToImport.UserDisplayName))
              {
                licenseToImport.UserDisplayName = user.DisplayName;
              }

              // An existing license matches when both its license name and its main user email are
              // equal to the row's, ignoring case.
              PerUserLicense existingLicense = GetExistingLicense(existingPerUserLicenses, licenseToImport);

              if (existingLicense is null)
              {
                AddNewLicense(report, tasksService, dbContext, licenseToImport, updatedOrImportedLicenses, licenseStringsService, importReport);
              }
              else
              {
                UpdateExistingLicense(report, tasksService, existingLicense, licenseToImport, licenseStringsService, importReport, 
                  dbContext, updatedOrImportedLicenses);
              }
            }

            // Revocation runs after all rows, because only then is the full list of matched and
            // inserted licenses known.
            if (_revokeNonExisting)
            {
              RevokeLicensesNotInCsv(report, tasksService, existingPerUserLicenses, updatedOrImportedLicenses, dbContext, 
                licenseStringsService, importReport);
            }

            transaction.Commit();
          }
        }
      }

      // Completion is recorded only after the database scope has closed. An exception anywhere
      // above therefore skips both the summary and FinishTaskData.
      importReport.SetCompleted();
      UpdateTaskData(report, tasksService);

      // Newtonsoft serializes the report's public properties, meaning the counts and read-only
      // lists. The private fields and GetReport are not part of the task data.
      string taskData = JsonConvert.SerializeObject(importReport);
      FinishTaskData(taskData, report, tasksService);
    }

    /// <summary>
    /// Every license in the loaded snapshot that was not matched by a CSV row is deleted. Each
    /// deletion is recorded as revoked, using the license's display name.
    /// </summary>
    private void RevokeLicensesNotInCsv(
      IReport report,
      ITasksService tasksService,
      IEnumerable<PerUserLicense> existingPerUserLicenses,
      IEnumerable<PerUserLicense> updatedOrImportedLicenses,
      SellenorDBContext dbContext,
      ILicenseStringsService licenseStringsService,
      PerUserLicenseImportReport importReport)
    {
      // we need to revoke all licenses that are not in the CSV file

      IEnumerable<PerUserLicense> licensesToRevoke = existingPerUserLicenses.Except(updatedOrImportedLicenses);

      foreach (PerUserLicense licenseToRevoke in licensesToRevoke)
      {
        dbContext.DeleteEntity(licenseToRevoke);

        string licenseDisplayName = licenseStringsService.Get(licenseToRevoke.LicenseName).DisplayName;
        var revoked = new RevokedLicense(licenseToRevoke.MainUserEmail, licenseDisplayName);

        importReport.AddRevoked(revoked);
        UpdateTaskData(report, tasksService);
      }
    }

    private void UpdateExistingLicense(
      IReport report,
      ITasksService tasksService,
      PerUserLicense existingLicense,
      PerUserLicense licenseToImport,
      ILicenseStringsService licenseStringsService,
      PerUserLicenseImportReport importReport,
      SellenorDBContext dbContext,
      ICollection<PerUserLicense> updatedOrImportedLicenses)
    {
      // All five fields are assigned inside the KeepValueIfUnchanged scope. IsChanged, read
      // afterwards, then decides whether the row counts as updated or unchanged.
      using (new SellenorDBEntity.KeepValueIfUnchanged(existingLicense))
      {
        existingLicense.ValidFrom = licenseToImport.ValidFrom;
        existingLicense.ValidUntil = licenseToImport.ValidUntil;
        existingLicense.UserIdentifier = licenseToImport.UserIdentifier;
        existingLicense.UserDisplayName = licenseToImport.UserDisplayName;
        existingLicense.Timezone = licenseToImport.Timezone;
      }

      string licenseDisplayName = licenseStringsService.Get(existingLicense.LicenseName).DisplayName;

      if (existingLicense.IsChanged)
      {
        importReport.AddUpdated(new UpdatedLicense(existingLicense.MainUserEmail, licenseDisplayName));
      }
      else
      {
        importReport.AddUnchanged(new UnchangedLicense(existingLicense.MainUserEmail, licenseDisplayName));
      }

      UpdateTaskData(report, tasksService);

      // UpdateEntity and the list entry happen whether or not anything changed. An unchanged
      // license still counts as matched, so revocation leaves it alone.
      dbContext.UpdateEntity(existingLicense);

      updatedOrImportedLicenses.Add(existingLicense);
    }

    private void AddNewLicense(
      IReport report,
      ITasksService tasksService,
      SellenorDBContext dbContext,
      PerUserLicense licenseToImport,
      ICollection<PerUserLicense> updatedOrImportedLicenses,
      ILicenseStringsService licenseStringsService,
      PerUserLicenseImportReport importReport)
    {
      // The parsed row belongs to the reader's side, so a copy made in the database context is
      // what gets written and tracked. The copy, not the original row, goes into the matched list.
      var copiedLicense = dbContext.CopyToContext(licenseToImport);

      dbContext.UpdateEntity(copiedLicense);

      updatedOrImportedLicenses.Add(copiedLicense);

      string licenseDisplayName = licenseStringsService.Get(licenseToImport.LicenseName).DisplayName;

      importReport.AddSuccessful(new ImportedLicense(licenseToImport.MainUserEmail, licenseDisplayName));
      UpdateTaskData(report, tasksService);
    }

    private static PerUserLicense GetExistingLicense(
      IEnumerable<PerUserLicense> existingPerUserLicenses,
      PerUserLicense licenseToImport)
    {
      return existingPerUserLicenses.FirstOrDefault(l =>
        string.Equals(l.LicenseName, licenseToImport.LicenseName, StringComparison.InvariantCultureIgnoreCase) &&
        string.Equals(l.MainUserEmail, licenseToImport.MainUserEmail, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// The search directory is queried with the email and the flag true, and the first user
    /// returned is taken. If the directory returns none, the result is null and the caller reports
    /// the row as an invalid user.
    /// </summary>
    private static DirectoryUser GetUserFromDirectory(IDirectoryServicesManager directoryServicesManager, PerUserLicense licenseToImport)
    {
      var accessDirectory = directoryServicesManager.GetSearchDirectory();

      var additionalParameters = directoryServicesManager.GetAdditionalParameters(null);

      return accessDirectory.GetUsers(licenseToImport.MainUserEmail, true, additionalParameters).FirstOrDefault();
    }

    /// <summary>
    /// Both cache helpers scan the keys case-insensitively instead of using a dictionary lookup,
    /// because the dictionary's own comparer is case-sensitive.
    /// </summary>
    private static DirectoryUser GetUserFromCache(IDictionary<string, DirectoryUser> usersCache, PerUserLicense licenseToImport)
    {
      return usersCache.FirstOrDefault(k =>
        k.Key.Equals(licenseToImport.MainUserEmail, StringComparison.InvariantCultureIgnoreCase)).Value;
    }

    private static bool IsUserInCache(IDictionary<string, DirectoryUser> usersCache, PerUserLicense licenseToImport)
    {
      return usersCache.Keys.Any(k => k.Equals(licenseToImport.MainUserEmail, StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// A null configuration throws. A configuration without a licensing connection yields null
    /// instead of an opened database.
    /// </summary>
    private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(IDatabaseConfiguration dbConfig)
    {
      if (dbConfig == null)
        throw new ArgumentNullException(nameof(dbConfig));

      MelvoRa.Gemini.ToolConfiguration.DatabaseConnection databaseConnection = dbConfig.GetDatabaseConnectionStringLicensing();
      if (databaseConnection == null)
        return null;

      // The schema is registered before Open. The returned database is converted to the auto-close
      // wrapper declared as the return type.
      SellenorDBDatabaseDB SellenorDBDatabase =
        SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(databaseConnection));
      SellenorDBDatabase.DisplayName = "User license im-/export";
      DBSchema.Root.RegisterSchema(SellenorDBDatabase.SchemaSet);
      SellenorDBDatabase.Open();
      return SellenorDBDatabase;
    }

    private static class ValidationHelper
    {
      public static bool IsMainUserEmailValid(PerUserLicense licenseToImport) =>
        !string.IsNullOrWhiteSpace(licenseToImport.MainUserEmail);

      /// <summary>
      /// A license name is valid when any name from the license strings service equals it, ignoring
      /// case.
      /// </summary>
      public static bool IsLicenseStringValid(ILicenseStringsService licenseStringsService, PerUserLicense licenseToImport) =>
        licenseStringsService.GetAll().Any(l =>
          string.Equals(l.LicenseName, licenseToImport.LicenseName, StringComparison.InvariantCultureIgnoreCase));

      /// <summary>
      /// The time zone must equal a system time zone id exactly, so case matters here, unlike the
      /// name and email checks.
      /// </summary>
      public static bool IsTimezoneValid(ITimeZoneService timeZoneService, PerUserLicense licenseToImport) =>
        timeZoneService.GetAllSystemTimeZones().Values.Any(tz => tz.Id == licenseToImport.Timezone);

      /// <summary>
      /// A span is accepted in three cases: both dates are InvalidDateTime; ValidFrom is
      /// InvalidDateTime while ValidUntil is set; or ValidFrom is strictly before ValidUntil. For
      /// example, equal dates on 1 March fail, while 1 March to 2 March passes.
      /// </summary>
      public static bool IsTimeSpanValid(PerUserLicense licenseToImport)
      {
        bool areBothEmpty = licenseToImport.ValidFrom == SellenorDateTime.InvalidDateTime &&
                            licenseToImport.ValidUntil == SellenorDateTime.InvalidDateTime;

        bool isFromNotEmptyButUntilIsEmpty = licenseToImport.ValidFrom == SellenorDateTime.InvalidDateTime &&
                                             licenseToImport.ValidUntil != SellenorDateTime.InvalidDateTime;

        return areBothEmpty || isFromNotEmptyButUntilIsEmpty || licenseToImport.ValidFrom < licenseToImport.ValidUntil;
      }
    }

    /// <summary>
    /// Every error carries the CSV line reported by the reader at the moment of failure.
    /// </summary>
    private static class ImportErrors
    {
      public static ImportError InvalidLicense(int line) =>
        new ImportError(line, "Invalid license name.");

      public static ImportError UnknownTimeZone(int line) =>
        new ImportError(line, "Unknown Timezone.");

      public static ImportError MainUserEmailNotSet(int line) =>
        new ImportError(line, "'MainUserEmail' not set.");

      public static ImportError InvalidTimeSpan(int line) =>
        new ImportError(line, "'ValidUntil' can not be dated before 'ValidFrom'.");

      /// <summary>
      /// A null email is shown as empty text. This only matters for callers other than RunTask,
      /// where the email has already passed the non-blank check.
      /// </summary>
      public static ImportError InvalidUser(int line, string user) =>
        new ImportError(line, $"User with email address '{user ?? string.Empty}' not found in directory.");
    }
  }

  /// <summary>
  /// Accumulates import outcomes in separate lists and writes a line to the wrapped report for each
  /// one. The start and completion messages are each written at most once.
  /// </summary>
  public class PerUserLicenseImportReport
  {
    private readonly List<ImportError> _failedToImport;
    private readonly List<ImportedLicense> _importedLicenses;
    private readonly IReport _report;
    private readonly List<RevokedLicense> _revokedLicenses;
    private readonly List<UpdatedLicense> _updatedLicenses;
    private readonly List<UnchangedLicense> _unchangedLicenses;
    private bool _importFinished;
    private bool _importStarted;

    /// <summary>
    /// Without an explicit report, the wrapper creates its own Report, so it can be used outside a
    /// task.
    /// </summary>
    public PerUserLicenseImportReport()
      : this(new Report(true, "", true))
    {
    }

    public PerUserLicenseImportReport(IReport report)
    {
      _report = report ?? throw new ArgumentNullException(nameof(report));

      _failedToImport = new List<ImportError>();
      _revokedLicenses = new List<RevokedLicense>();
      _updatedLicenses = new List<UpdatedLicense>();
      _importedLicenses = new List<ImportedLicense>();
      _unchangedLicenses = new List<UnchangedLicense>();
    }

    /// <summary>
    /// The counts use LongCount over the same lists the enumerables expose. The enumerables are
    /// read-only views, not copies.
    /// </summary>
    public long FailedToImportCount => _failedToImport.LongCount();

    public IEnumerable<ImportError> FailedToImport => _failedToImport.AsReadOnly();

    public long RevokedLicensesCount => _revokedLicenses.LongCount();

    public IEnumerable<RevokedLicense> RemovedDuringImport => _revokedLicenses.AsReadOnly();

    public long UpdatedLicensesCount => _updatedLicenses.LongCount();

    public IEnumerable<UpdatedLicense> UpdatedDuringImport => _updatedLicenses.AsReadOnly();

    public long ImportedLicensesCount => _importedLicenses.LongCount();

    public IEnumerable<ImportedLicense> ImportedLicenses => _importedLicenses.AsReadOnly();

    public long UnchangedLicensesCount => _unchangedLicenses.LongCount();

    public IEnumerable<UnchangedLicense> UnchangedLicenses => _unchangedLicenses.AsReadOnly();

    /// <summary>
    /// SetStarted is ignored once the import has started or finished. The revoking notice is
    /// written only together with the start message.
    /// </summary>
    public void SetStarted(bool isRevokingActive = false)
    {
      if (_importStarted || _importFinished)
        return;

      _report.Add("User license import started.");

      if (isRevokingActive)
        _report.Add("License revoking is active.");

      _importStarted = true;
    }

    /// <summary>
    /// The summary is written only after SetStarted has run and only once. Calling SetCompleted
    /// before SetStarted writes nothing, and the import does not become finished.
    /// </summary>
    public void SetCompleted()
    {
      if (_importFinished || !_importStarted)
        return;

      _report.Add("User license import completed.");
      // Each count is read at this moment. Entries added after completion still enter the lists,
      // but no second summary is produced.
      _report.Add($"Imported licenses: {ImportedLicensesCount}");
      _report.Add($"Updated licenses: {UpdatedLicensesCount}");
      _report.Add($"Unchanged licenses: {UnchangedLicensesCount}");
      _report.Add($"Revoked licenses: {RevokedLicensesCount}");
      _report.Add($"Failed to import: {FailedToImportCount}");

      _importFinished = true;
    }

    public IEnumerable<string> GetReport() => _report.Reports;

    /// <summary>
    /// Each Add method rejects null, writes the item's ToString text to the report, and then stores
    /// the item. The text line and the list entry are therefore always added together.
    /// </summary>
    public void AddFailed(ImportError failed)
    {
      if (failed == null)
        throw new ArgumentNullException(nameof(failed));

      _report.Add(failed.ToString());
      _failedToImport.Add(failed);
    }

    public void AddRevoked(RevokedLicense revokedLicense)
    {
      if (revokedLicense == null)
        throw new ArgumentNullException(nameof(revokedLicense));

      _report.Add(revokedLicense.ToString());
      _revokedLicenses.Add(revokedLicense);
    }

    public void AddUpdated(UpdatedLicense updatedLicense)
    {
      if (updatedLicense == null)
        throw new ArgumentNullException(nameof(updatedLicense));

      _report.Add(updatedLicense.ToString());
      _updatedLicenses.Add(updatedLicense);
    }

    public void AddSuccessful(ImportedLicense importedLicense)
    {
      if (importedLicense == null)
        throw new ArgumentNullException(nameof(importedLicense));

      _report.Add(importedLicense.ToString());
      _importedLicenses.Add(importedLicense);
    }

    public void AddUnchanged(UnchangedLicense unchangedLicense)
    {
      if (unchangedLicense == null)
        throw new ArgumentNullException(nameof(unchangedLicense));

      _report.Add(unchangedLicense.ToString());
      _unchangedLicenses.Add(unchangedLicense);
    }
  }

  /// <summary>
  /// Records one revoked license for the report. Both the email and the license display name must
  /// be non-blank, or construction throws ArgumentException.
  /// </summary>
  public class RevokedLicense
  {
    public RevokedLicense(string mainUserEmail, string license)
    {
      if (string.IsNullOrWhiteSpace(mainUserEmail))
        throw new ArgumentException("Value cannot be null or whitespace.", nameof(mainUserEmail));

      if (string.IsNullOrWhiteSpace(license))
        throw new ArgumentException("Value cannot be null or whitespace.", nameof(license));
    
      MainUserEmail = mainUserEmail;
      License = license;
    }

    public string MainUserEmail { get; }

    public string License { get; }

    public override string ToString() => $"Revovked: license '{License}' for user '{MainUserEmail}'.";
  }

  /// <summary>
  /// Records a license that matched a CSV row but whose fields were left unchanged. It follows the
  /// same non-blank rules as the revoked record.
  /// </summary>
  public class UnchangedLicense
  {
    public UnchangedLicense(string mainUserEmail, string license)
    {
      if (string.IsNullOrWhiteSpace(mainUserEmail))
        throw new ArgumentException("Value cannot be null or whitespace.", nameof(mainUserEmail));

      if (string.IsNullOrWhiteSpace(license))
        throw new ArgumentException("Value cannot be null or whitespace.", nameof(license));

      MainUserEmail = mainUserEmail;
      License = license;
    }

    public string MainUserEmail { get; }

    public string License { get; }

    public override string ToString() => $"Unchaged: license '{License}' for user '{MainUserEmail}'.";
  }
}
