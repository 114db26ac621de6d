/*
 * Manages per-user license rows in a database: filtered listing, adding, changing validity
 * windows, deleting, and CSV export and import. Each operation opens the database through
 * IUserLicenseDatabase using the lazily resolved configuration. It then builds a selector, either
 * CreateSelector for request filters or FindLicensesForUsers for license/user pairs, and loads or
 * deletes matching rows. Add and Update write inside a ReadCommitted transaction, commit, then
 * reload the affected rows and group them per user through Combine, attaching any users they could
 * not handle. Request dates enter through ExtractValidity and leave through Convert, both keyed by
 * the timezone name stored with the row.
 */
namespace MelvoRa.Msx.Frontend.Webclient.Licensing
{
    using MelvoRa.Msx.Frontend.Serializing;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using MelvoRa.Cymerel;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Serializer.Db;
    using MelvoRa.Msx.Frontend.Webclient.Authentication;
    using MelvoRa.Msx.Frontend.Webclient.Commons;
    using MelvoRa.Msx.Frontend.Webclient.Configurations;
    using MelvoRa.Msx.Frontend.Webclient.Exceptions;
    using MelvoRa.Msx.Frontend.Webclient.Processing.Csv;
    using MelvoRa.Msx.Frontend.Webclient.Tasks;
    using MelvoRa.Msx.Frontend.Webclient.Timezones;
    using ObjAccess.Poco;

    using MelvoRa.Msx.Frontend.Webclient.Processing.Csv.Converters;

    using Microsoft.Extensions.Options;
    using PerUserLicense = Serializing.PerUserLicense;

    /// <summary>
    /// Stateless between calls apart from injected services, so every public method opens and
    /// disposes its own database handle and transaction.
    /// </summary>
    public class UserLicenseService : IUserLicenseService
    {
        /// <summary>
        /// Resolved only when an operation first reads Value, so building the service does not
        /// require database settings to exist yet.
        /// </summary>
        private readonly Lazy<IDatabaseConfiguration> _databaseConfiguration;
        private readonly ILicenseStringsService _licenseStringsService;
        private readonly IMimeTypeResolver _mimeTypeResolver;
        private readonly ITasksService _tasksService;
        private readonly ICurrentUserService _currentUserService;
        private readonly IUserLicenseDatabase _userLicenseDatabase;
        /// <summary>
        /// Holds the UserLicenseWarning span used both for status filtering in CreateSelector and
        /// for status computation in Combine.
        /// </summary>
        private readonly WebClientConfiguration _configurationWebClient;
        private readonly ITimeZoneService _timeZoneService;

        public UserLicenseService(ITimeZoneService timeZoneService,
                                  ILicenseStringsService licenseStringsService,
                                  Lazy<IDatabaseConfiguration> databaseConfiguration,
                                  IMimeTypeResolver mimeTypeResolver,
                                  ITasksService tasksService,
                                  IOptionsMonitor<WebClientConfiguration> configurationWebClient,
                                  ICurrentUserService currentUserService,
                                  IUserLicenseDatabase userLicenseDatabase)
        {
            _timeZoneService = timeZoneService;
            _licenseStringsService = licenseStringsService;
            _databaseConfiguration = databaseConfiguration;
            _mimeTypeResolver = mimeTypeResolver;
            _tasksService = tasksService;
            _currentUserService = currentUserService;
            _userLicenseDatabase = userLicenseDatabase;
            // CurrentValue is read once here, so later changes to the monitored options are not
            // seen by this instance; both warning-based calculations use this snapshot.
            _configurationWebClient = configurationWebClient.CurrentValue;
        }

        /// <summary>
        /// Returns the known license definitions; Add and Update check request license names
        /// against this same list.
        /// </summary>
        public IEnumerable<LicenseString> GetLicenseStrings()
        {
            return _licenseStringsService.GetAll();
        }

        /// <summary>
        /// Unlike the write methods, a missing database is treated as an empty result rather than
        /// an error.
        /// </summary>
        public List<PerUserLicense> GetAll(RequestFiltered req)
        {
            // The out cfg is needed by CreateSelector to escape the email prefix for the LIKE
            // filter.
            using var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value, out var cfg);
            if (database == null)
            {
                return new List<PerUserLicense>();
            }

            var context = database.DB.CreateContext();
            // The read is capped at SellenorDBSelector.DefaultLimit, so large result sets come back
            // truncated.
            var selector = CreateSelector(req, cfg, SellenorDBSelector.DefaultLimit);
            context.LoadEntities<DBSchema.PerUserLicense>(out var perUserLicenses, selector);
            // Combine groups the flat rows into one entry per user; no failed list is passed, so
            // FailedUsers stays null.
            return Combine(perUserLicenses).UserLicenses;
        }

        /// <summary>
        /// Gives each listed user each listed license; pairs that already exist are left unchanged
        /// and reported back in FailedUsers instead.
        /// </summary>
        public PerUserLicenseList Add(RequestResetLicense req)
        {
            // A null request or a missing or empty LicenseNames list is rejected before any
            // lookup.
            if (req == null ||
                (req.LicenseNames?.Count ?? 0) == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one license name to add");
            }
            if (req.LicenseNames.Any(s => s == null))
            {
                throw new ExceptionBadRequest("At least one license name is NULL");
            }

            var allLicensesStrings = _licenseStringsService.GetAll();
            // Except compares case-insensitively and yields distinct values, so with known "foo" a
            // request of ["Foo", "bar", "bar"] leaves only ["bar"], giving the message Unknown
            // license name: "bar".
            var unknownLicenseNames = req.LicenseNames.Except(allLicensesStrings.Select(l => l.LicenseName),
                                                              StringComparer.InvariantCultureIgnoreCase).ToList();
            if (unknownLicenseNames.Count != 0)
            {
                // Adds a plural "s" only when more than one name is unknown.
                var s = unknownLicenseNames.Count == 1 ? "" : "s";
                throw new ExceptionBadRequest($"Unknown license name{s}: \"{string.Join("\", \"", unknownLicenseNames)}\"");
            }
            // Unlike Update, Add requires an explicit user list, because new rows need concrete
            // user data.
            if (req.Users == null ||
                req.Users.Count == 0)
            {
                throw new ExceptionBadRequest("Must provide at least ONE user name to add");
            }
            // Ensures every user has an identifier, display name and email, since these are copied
            // straight into new rows below.
            CheckUsers(req.Users);

            using var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value);
            if (database == null)
            {
                throw new ExceptionServerError("Could not add licenses. No database has been configured.");
            }

            // An exception thrown before Commit leaves every row written in this loop uncommitted.
            using var transaction = database.DB.CreateTransaction(IsolationLevel.ReadCommitted);
            var context = database.DB.CreateContext();

            var failedUsers = new List<PerUserLicenseList.License>();

            foreach (var licenseName in req.LicenseNames)
            {
                // Loads rows that already pair this license with any requested user; those users
                // are skipped when creating rows.
                var existingSelector = FindLicenseForUsers(licenseName, req.Users);
                context.LoadEntities<DBSchema.PerUserLicense>(out var existingLicenses, existingSelector);
                var existingUsers = existingLicenses.Select(pul => new DirectoryItem
                {
                    DisplayName = pul.UserDisplayName,
                    DirectoryIdentifier = pul.UserIdentifier,
                    MainEmailAddress = pul.MainUserEmail
                }).ToList();

                // Matching is by DirectoryIdentifier only, so a user whose identifier already
                // holds this license gets no second row, even if the name or email differs.
                var newUsers = req.Users.Where(du => !existingLicenses.Select(pul => pul.UserIdentifier)
                                                                      .Contains(du.DirectoryIdentifier));

                // The validity window depends only on the request, so each license name in the
                // loop gets the same from/to values.
                ExtractValidity(req, out var from, out var to);
                if (!from.IsInvalid && !to.IsInvalid)
                {
                    if (from >= to)
                    {
                        throw new ExceptionBadRequest("Begin of validity (ValidFrom) must be before end of validity (ValidUntil)");
                    }
                }

                // Each new user gets a fresh row carrying the request's window; an unset bound is
                // stored as InvalidDateTime, and a missing timezone as an empty string.
                foreach (var newUser in newUsers)
                {
                    var perUserLicense = Contexts.CreateInstance<DBSchema.PerUserLicense>(context);
                    perUserLicense.UserDisplayName = newUser.DisplayName;
                    perUserLicense.UserIdentifier = newUser.DirectoryIdentifier;
                    perUserLicense.MainUserEmail = newUser.MainEmailAddress;
                    perUserLicense.LicenseName = licenseName;
                    perUserLicense.ValidFrom = from;
                    perUserLicense.ValidUntil = to;
                    perUserLicense.Timezone = req.Timezone ?? string.Empty;

                    context.UpdateEntity(perUserLicense);
                }

                // Users who already held this license are collected per license name so the caller
                // can see which pairs were not added.
                if (existingUsers.Count != 0)
                {
                    failedUsers.Add(new PerUserLicenseList.License
                    {
                        LicenseName = licenseName,
                        DisplayName = _licenseStringsService.Get(licenseName)?.DisplayName,
                        Users = existingUsers
                    });
                }
            }

            transaction.Commit();

            // Reloads every row for the requested licenses and users, including rows that existed
            // before, so the response shows the full stored state.
            var selector = FindLicensesForUsers(req.LicenseNames, req.Users);
            context.LoadEntities<DBSchema.PerUserLicense>(out var perUserLicenses, selector);

            return Combine(perUserLicenses, failedUsers);
        }

        /// <summary>
        /// Overwrites the validity window and timezone of existing license rows; users who lack a
        /// requested license are reported instead of being given one.
        /// </summary>
        public PerUserLicenseList Update(RequestResetLicense req)
        {
            if (req == null ||
                (req.LicenseNames?.Count ?? 0) == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one license name to update");
            }
            if (req.LicenseNames.Any(s => s == null))
            {
                throw new ExceptionBadRequest("At least one license name is NULL");
            }

            var allLicenses = _licenseStringsService.GetAll();
            var unknownLicenseNames = req.LicenseNames
                                         .Except(allLicenses.Select(l => l.LicenseName), StringComparer.InvariantCultureIgnoreCase)
                                         .ToList();
            if (unknownLicenseNames.Count != 0)
            {
                var s = unknownLicenseNames.Count == 1 ? "" : "s";
                throw new ExceptionBadRequest($"Unknown license name{s}: \"{string.Join("\", \"", unknownLicenseNames)}\"");
            }
            // A null Users list is allowed and means every user; only an explicitly empty list is
            // rejected.
            if (req.Users != null &&
                req.Users.Count == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one user name to update");
            }

            using var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value);
            if (database == null)
            {
                throw new ExceptionServerError("Could not update licenses. No database has been configured.");
            }

            using var transaction = database.DB.CreateTransaction(IsolationLevel.ReadCommitted);
            var context = database.DB.CreateContext();

            var failedUsers = new List<PerUserLicenseList.License>();
            foreach (var licenseName in req.LicenseNames)
            {
                // With Users null, CheckUsers returns at once and FindLicenseForUsers adds no user
                // filter, so every row of this license is updated.
                CheckUsers(req.Users);

                var selector = FindLicenseForUsers(licenseName, req.Users);
                context.LoadEntities<DBSchema.PerUserLicense>(out var existingLicenses, selector);
                // Requested users with no row for this license end up in FailedUsers; with Users
                // null the list is empty and nothing is reported.
                var nonExistingUsers = req.Users?.Where(du => !existingLicenses.Select(pul => pul.UserIdentifier)
                                                                               .Contains(du.DirectoryIdentifier))
                                                 .ToList() ??
                                       new List<DirectoryItem>();

                ExtractValidity(req, out var from, out var to);
                // Both bounds are replaced even when the request leaves one unset, which then
                // stores InvalidDateTime for that bound.
                foreach (var existingLicense in existingLicenses)
                {
                    existingLicense.ValidFrom = from;
                    existingLicense.ValidUntil = to;
                    existingLicense.Timezone = req.Timezone ?? string.Empty;
                    context.UpdateEntity(existingLicense);
                }
                
                if (nonExistingUsers.Count != 0)
                {
                    failedUsers.Add(new PerUserLicenseList.License
                    {
                        LicenseName = licenseName,
                        DisplayName = _licenseStringsService.Get(licenseName)?.DisplayName,
                        Users = nonExistingUsers
                    });
                }
            }

            transaction.Commit();

            // As in Add, the reload after commit returns the stored rows for all requested
            // licenses and users.
            var selectorFind = FindLicensesForUsers(req.LicenseNames, req.Users);
            context.LoadEntities<DBSchema.PerUserLicense>(out var perUserLicenses, selectorFind);
            return Combine(perUserLicenses, failedUsers);
        }

        /// <summary>
        /// Removes rows matching any listed license and any listed user, and returns the count
        /// reported by the database delete.
        /// </summary>
        public long DeleteMulti(RequestRemoveLicense req)
        {
            if (req == null ||
                (req.LicenseNames?.Count ?? 0) == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one license name to delete");
            }
            if (req.LicenseNames.Any(s => s == null))
            {
                throw new ExceptionBadRequest("At least one license name is NULL");
            }
            // An explicit user list is required here; DeleteAll is the variant that ignores users.
            if (req.Users == null ||
                req.Users.Count == 0)
            {
                throw new ExceptionBadRequest("Must provide at least ONE user name to delete");
            }

            using var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value);
            if (database == null)
            {
                throw new ExceptionServerError("Could not delete licenses. No database has been configured.");
            }
            
            // Users must be non-empty here, so the selector always contains the user bracket and
            // never widens to a whole license.
            var selector = FindLicensesForUsers(req.LicenseNames, req.Users);
            return database.DB.Delete(DBSchema.PerUserLicense.ClassSchema, selector);
        }

        /// <summary>
        /// Deletes every row of the listed licenses, whatever user holds them.
        /// </summary>
        public long DeleteAll(RequestByLicenses req)
        {
            if (req == null ||
                (req.LicenseNames?.Count ?? 0) == 0)
            {
                throw new ExceptionBadRequest("Must provide at least one license name to delete");
            }
            if (req.LicenseNames.Any(s => s == null))
            {
                throw new ExceptionBadRequest("At least one license name is NULL");
            }

            using var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value);
            if (database == null)
            {
                throw new ExceptionServerError("Could not delete all licenses. No database has been configured.");
            }

            // Passing an empty user array makes FindLicensesForUsers skip the user filter, which
            // widens the delete to whole licenses.
            var selector = FindLicensesForUsers(req.LicenseNames, Array.Empty<DirectoryItem>());
            return database.DB.Delete(DBSchema.PerUserLicense.ClassSchema, selector);
        }

        /// <summary>
        /// Writes all rows matching the filter as CSV and returns them as a downloadable
        /// attachment.
        /// </summary>
        public async Task<HttpResponseMessage> ExportCsv(RequestFiltered filter)
        {
            using var memoryStream = new System.IO.MemoryStream();
                
            using var csvWriter = new CsvWriter<DBSchema.PerUserLicense>(memoryStream, new PerUserLicenseCsvEntryConverter(_licenseStringsService));
            // The header is written before the database is opened, so a missing database still
            // yields a file that holds only the header.
            await csvWriter.WriteHeaderAsync();

            using (var database = (SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>)
                _userLicenseDatabase.OpenDatabase(_databaseConfiguration.Value, out var cfg))
            {
                if (database != null)
                {
                    var context = database.DB.CreateContext();
                    // No limit is passed, so unlike GetAll the export is not capped at
                    // DefaultLimit.
                    var selector = CreateSelector(filter, cfg);
                    context.LoadEntities<DBSchema.PerUserLicense>(out var perUserLicenses, selector);

                    await csvWriter.AppendAsync(perUserLicenses);
                }
            }

            // Flushing before ToArray ensures any data buffered by the writer reaches the memory
            // stream.
            await csvWriter.FlushAsync();
            return ResponseHelper.RespondBinaryData(memoryStream.ToArray(), "peruserlicenses.csv", _mimeTypeResolver, Serializing.ContentDisposition.Attachment);

        }

        /// <summary>
        /// Reads the uploaded CSV body and passes it, with the import flags and the calling user,
        /// to a background import task.
        /// </summary>
        public async Task<HttpResponseMessage> ImportCsv(HttpRequestMessage request,
                                                         string redirectUri,
                                                         bool revokeNonExisting = false,
                                                         bool verbose = false,
                                                         int waittimeInSeconds = -1)
        {
            using var contentStream = await request.Content.ReadAsStreamAsync();
            contentStream.Seek(0, System.IO.SeekOrigin.Begin);

            var byteArrayContent = await request.Content.ReadAsByteArrayAsync();
            // An empty body is rejected before the task is created.
            if (byteArrayContent?.Length == 0)
            {
                throw new ExceptionBadRequest("Content can not be null!");
            }

            // The current user is captured here and handed to the task, so the import runs with
            // this caller's identity.
            var user = _currentUserService.GetCurrentUser();
            var importTask = new Administration.Tasks.ImportUserLicensesFromCsvTask(byteArrayContent,
                                                                                    revokeNonExisting,
                                                                                    redirectUri,
                                                                                    verbose,
                                                                                    waittimeInSeconds,
                                                                                    _tasksService,
                                                                                    user);
            return importTask.RunAsync();
        }

        /// <summary>
        /// Converts the request's optional validity dates into stored UTC bounds; a bound that is
        /// not set becomes InvalidDateTime, which means open-ended.
        /// </summary>
        private void ExtractValidity(RequestResetLicense req, out SellenorDateTime from, out SellenorDateTime to)
        {
            // A timezone is required only when at least one bound is actually set, and it must be
            // one of the names known to the time zone service.
            if ((req.HasFrom && req.ValidFrom.HasValue) ||
                (req.HasUntil && req.ValidUntil.HasValue))
            {
                if (string.IsNullOrEmpty(req.Timezone) || !_timeZoneService.GetAllSystemTimeZones().ContainsKey(req.Timezone))
                {
                    throw new ExceptionBadRequest("Must set valid and known timezone");
                }
            }
            
            // A bound counts as set only when its Has flag is true and its value is present;
            // either one alone leaves the bound open.
            if (req.HasFrom && req.ValidFrom != null)
            {
                var resetFrom = (DateTime)req.ValidFrom;
                MelvoRa.Gemini.Poco.Services.ResetTimezone2Utc(ref resetFrom, req.Timezone, true);
                from = new SellenorDateTime(resetFrom);
            } else
            {
                from = SellenorDateTime.InvalidDateTime;
            }

            if (req.HasUntil && req.ValidUntil != null)
            {
                var resetUntil = (DateTime)req.ValidUntil;
                MelvoRa.Gemini.Poco.Services.ResetTimezone2Utc(ref resetUntil, req.Timezone, true);
                // The end bound is pushed to the last second of the given day, so a value at
                // midnight is stored as 23:59:59 on that same day, making the end date inclusive.
                to = new SellenorDateTime(resetUntil) + SellenorDuration.FromDays(1) - SellenorDuration.FromSeconds(1);
            } else
            {
                to = SellenorDateTime.InvalidDateTime;
            }

            // Both bounds must be set for this check; a window with either side open never fails
            // it.
            if (!from.IsInvalid && !to.IsInvalid && from >= to)
            {
                throw new ExceptionBadRequest("Begin of validity (ValidFrom) must be before end of validity (ValidUntil)");
            }
        }

        /// <summary>
        /// Turns a RequestFiltered into a database selector; the filters added are combined by the
        /// selector, and a null request yields only the optional limit.
        /// </summary>
        private SellenorDBSelector CreateSelector(RequestFiltered req,
                                             SellenorDBDatabaseDBConfig cfg,
                                             long? limit = null)
        {
            var selector = new SellenorDBSelector(true);
            if (limit != null)
            {
                // Negative limits are clamped, so a limit of -5 becomes 0.
                selector.Limit = Math.Max((long)limit, 0);
            }
            if (req == null)
            {
                return selector;
            }

            if ((req.LicenseNames != null)
                &&
                (req.LicenseNames.Count != 0))
            {
                // The license names form one OR group, so a row matches if it carries any of the
                // listed licenses.
                var licenseBracket = SellenorDBFilter.OR;
                licenseBracket.AddNodes(req.LicenseNames.Select(l => SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.LicenseName,
                                                                                   l,
                                                                                   SellenorDBFilter.Compare.EQ,
                                                                                   false)));
                selector.AddNode(licenseBracket);
            }
            if (!string.IsNullOrEmpty(req.EmailStartWith))
            {
                // The prefix is escaped before % is appended, so wildcard characters typed by the
                // caller are matched literally; "ann" becomes "ann%".
                var emailLike = $"{cfg.EscapeSqlParameter(req.EmailStartWith)}%";
                selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.MainUserEmail,
                                               emailLike,
                                               SellenorDBFilter.Compare.LIKE));
            }
            // Status, UseValidityTimeframe and InvalidBefore are alternatives: when Status is
            // given, the other two are ignored, and UseValidityTimeframe in turn overrides
            // InvalidBefore.
            if (req.Status != null)
            {
                // The requested value is checked against the numeric values of
                // LicenseStatus.Status; the error lists each allowed value with its name.
                var allStati = ((LicenseStatus.Status[])Enum.GetValues(typeof(LicenseStatus.Status))).ToList();
                if (!allStati.Select(e => (long)e).Contains((long)req.Status))
                {
                    var allPossibleStati = string.Join(", ", allStati.Select(e => $"{(long)e} ({e.ToString()})"));
                    throw new ExceptionBadRequest($"Value {req.Status!.Value} for '{nameof(req.Status)}' is invalid. Use any of {allPossibleStati}.");
                }

                switch ((long)req.Status!)
                {
                    // Status 0 keeps rows already started at the reference start and still valid
                    // past the end point plus UserLicenseWarning, with an unset bound counting as
                    // unlimited.
                    case 0:
                    {
                        var start = req.ValidFrom.HasValue ? new SellenorDateTime(req.ValidFrom.Value) : SellenorDateTime.Now;
                        var validFromOr = SellenorDBFilter.OR;
                        validFromOr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom, SellenorDateTime.InvalidDateTime));
                        validFromOr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom, start, SellenorDBFilter.Compare.LE));
                        selector.AddNode(validFromOr);

                        // Without ValidUntil the end point is the start of tomorrow, so a row
                        // shows here only if it runs at least the warning span beyond that.
                        var end = req.ValidUntil.HasValue
                                      ? new SellenorDateTime(req.ValidUntil.Value)
                                      : SellenorDateTime.Now.Date + SellenorDuration.FromDays(1);
                        var validUntilOr = SellenorDBFilter.OR;
                        validUntilOr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil, SellenorDateTime.InvalidDateTime));
                        var warningStart = end + _configurationWebClient.UserLicenseWarning;
                        validUntilOr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil, warningStart, SellenorDBFilter.Compare.GE));
                        selector.AddNode(validUntilOr);

                        break;
                    }

                    // Status 1 keeps rows with a set end that falls after the reference day but
                    // before that day plus the warning span plus one day, and whose start is not
                    // after the reference day.
                    case 1:
                    {
                        selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                       SellenorDateTime.InvalidDateTime, SellenorDBFilter.Compare.NE));

                        var until = req.ValidUntil.HasValue ? new SellenorDateTime(req.ValidUntil.Value) : SellenorDateTime.Now.Date;

                        // If UserLicenseWarning were 14 days and until were today's date at
                        // midnight, rows ending after midnight today and before midnight 15 days
                        // later would match.
                        var overWarning = until + _configurationWebClient.UserLicenseWarning + SellenorDuration.FromDays(1);
                        selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil, overWarning,
                                                       SellenorDBFilter.Compare.LT));
                        selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil, until,
                                                       SellenorDBFilter.Compare.GT));
                        selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom, until,
                                                       SellenorDBFilter.Compare.LE));
                        break;
                    }

                    // Status 2 builds an OR of conditions, so a row matches if any one of the
                    // branches below applies.
                    case 2:
                    {
                        var orExpr = SellenorDBFilter.OR;

                        // The default checks against today are used only when neither date is
                        // given; if either is given, only the matching parameter-based branches
                        // are added.
                        if ((!req.ValidFrom.HasValue) && (!req.ValidUntil.HasValue))
                        {
                            var statusAnd = SellenorDBFilter.AND;
                            // end of validity set and already passed
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                            SellenorDateTime.InvalidDateTime,
                                                            SellenorDBFilter.Compare.NE));
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                            SellenorDateTime.Now.Date, SellenorDBFilter.Compare.LT));
                            orExpr.AddNode(statusAnd);

                            // begin of validity not yet reached
                            statusAnd = SellenorDBFilter.AND;
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                            SellenorDateTime.InvalidDateTime,
                                                            SellenorDBFilter.Compare.NE));
                            // A start after the beginning of tomorrow counts as not yet reached.
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                            SellenorDateTime.Now.Date + SellenorDuration.FromDays(1),
                                                            SellenorDBFilter.Compare.GT));
                            orExpr.AddNode(statusAnd);
                        }

                        // end of validity set and already passed according to the parameter
                        if (req.ValidFrom.HasValue)
                        {
                            var statusAnd = SellenorDBFilter.AND;
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                            SellenorDateTime.InvalidDateTime,
                                                            SellenorDBFilter.Compare.NE));
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                            req.ValidFrom.Value, SellenorDBFilter.Compare.LT));
                            orExpr.AddNode(statusAnd);
                        }

                        // begin of validity not yet reached according to the parameter
                        if (req.ValidUntil.HasValue)
                        {
                            var statusAnd = SellenorDBFilter.AND;
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                            SellenorDateTime.InvalidDateTime,
                                                            SellenorDBFilter.Compare.NE));
                            statusAnd.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                            req.ValidUntil.Value, SellenorDBFilter.Compare.GE));
                            orExpr.AddNode(statusAnd);
                        }
                        // If no branch added a condition, the OR group is still added but stays
                        // empty.
                        selector.AddNode(orExpr);
                        break;
                    }

                    // Reached only by a status value that passed the enum check above but has no
                    // case here.
                    default:
                        throw new ExceptionNotImplemented(
                            $"Value {req.Status!.Value} ({((LicenseStatus.Status)(long)req.Status!).ToString()}) was not implemented");
                }
            }
            else if (req.UseValidityTimeframe)
            {
                if (req.ValidFrom.HasValue)
                {
                    var fromExpr = SellenorDBFilter.OR;
                    fromExpr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                   SellenorDateTime.InvalidDateTime));
                    fromExpr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                                   req.ValidFrom.Value,
                                                   SellenorDBFilter.Compare.GE));
                    selector.AddNode(fromExpr);
                }
                if (req.ValidUntil.HasValue)
                {
                    var untilExpr = SellenorDBFilter.OR;
                    untilExpr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                    SellenorDateTime.InvalidDateTime));
                    untilExpr.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidFrom,
                                                    req.ValidUntil.Value,
                                                    SellenorDBFilter.Compare.LE));
                    selector.AddNode(untilExpr);
                }
            }
            else if (req.InvalidBefore != null)
            {
                selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                               SellenorDateTime.InvalidDateTime,
                                               SellenorDBFilter.Compare.NE));
                selector.AddNode(SellenorDBFilter.F(DBSchema.PerUserLicense.MemberSchema.ValidUntil,
                                               req.InvalidBefore.Value,
                                               SellenorDBFilter.Compare.LT));
            }

            return selector;
        }


        /// <summary>
        /// Groups flat license rows into one entry per user and attaches the failed list, which
        /// becomes null when it is absent or empty.
        /// </summary>
        private PerUserLicenseList Combine(IEnumerable<DBSchema.PerUserLicense> perUserLicenses,
                                           IEnumerable<PerUserLicenseList.License> failed = null)
        {
            // Reading the clock once means every row's status is judged against the same instant.
            var nowUtc = SellenorDateTime.Now;
            // Rows are grouped by email case-insensitively, so "A@x" and "a@x" merge into one user
            // entry, whose user data comes from the first row seen.
            var perUserLicenseDictionary = new Dictionary<string, PerUserLicense>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var pul in perUserLicenses)
            {
                var email = pul.MainUserEmail;
                PerUserLicense perUserLicense;
                if (perUserLicenseDictionary.ContainsKey(email))
                {
                    perUserLicense = perUserLicenseDictionary[email];
                }
                else
                {
                    perUserLicense = new PerUserLicense
                    {
                        User = new DirectoryItem
                        {
                            DisplayName = pul.UserDisplayName,
                            DirectoryIdentifier = pul.UserIdentifier,
                            MainEmailAddress = pul.MainUserEmail
                        }
                    };
                    perUserLicenseDictionary[email] = perUserLicense;
                }

                // Each row adds one license to its user's list; HasFrom and HasUntil tell an open
                // bound apart from a set one, matching the null returned by Convert.
                perUserLicense.Licenses.Add(new PerUserLicense.License
                {
                    LicenseName = pul.LicenseName,
                    DisplayName = _licenseStringsService.Get(pul.LicenseName)?.DisplayName,
                    HasFrom = !pul.ValidFrom.IsInvalid,
                    ValidFrom = Convert(pul.ValidFrom, pul.Timezone),
                    HasUntil = !pul.ValidUntil.IsInvalid,
                    ValidUntil = Convert(pul.ValidUntil, pul.Timezone),
                    Validity = (long)LicenseStatus.GetStatus(pul, nowUtc, _configurationWebClient.UserLicenseWarning),
                    Timezone = pul.Timezone
                });
            }

            return new PerUserLicenseList
            {
                UserLicenses = perUserLicenseDictionary.Values.ToList(),
                FailedUsers = (failed == null || !failed.Any()) ? null : failed.ToList()
            };
        }

        /// <summary>
        /// Maps the InvalidDateTime marker to null; other values go through ResetUtc2Timezone with
        /// the row's stored timezone.
        /// </summary>
        private static DateTime? Convert(SellenorDateTime val, string timezone)
        {
            if (val.IsInvalid)
            {
                return null;
            }

            return MelvoRa.Gemini.Poco.Services.ResetUtc2Timezone(val, timezone);
        }

        /// <summary>
        /// Validates each user in order and stops at the first bad one; a null list is accepted,
        /// which is what lets Update run without users.
        /// </summary>
        private static void CheckUsers(IEnumerable<DirectoryItem> users)
        {
            if (users == null)
            {
                return;
            }

            var count = 0;
            foreach (var user in users)
            {
                // Counting starts at one, so a third user with no email produces "MainEmailAddress
                // missing in user #3".
                count++;
                if (user == null)
                {
                    throw new ExceptionBadRequest($"Given user #{count} is NULL");
                }
                if (string.IsNullOrEmpty(user.DirectoryIdentifier))
                {
                    throw new ExceptionBadRequest($"DirectoryIdentifier missing in user #{count}");
                }
                if (string.IsNullOrEmpty(user.DisplayName))
                {
                    throw new ExceptionBadRequest($"DisplayName missing in user #{count}");
                }
                if (string.IsNullOrEmpty(user.MainEmailAddress))
                {
                    throw new ExceptionBadRequest($"MainEmailAddress missing in user #{count}");
                }
            }
        }

        /// <summary>
        /// A single-license wrapper so the per-license loops in Add and Update can reuse the shared
        /// selector builder.
        /// </summary>
        private static SellenorDBSelector FindLicenseForUsers(string licenseName,
                                                         IReadOnlyCollection<DirectoryItem> users)
        {
            return FindLicensesForUsers(new[] { licenseName }, users);
        }

        /// <summary>
        /// Builds an AND of two OR groups: any of the license names, and any of the user
        /// identifiers, so each license/user pair in the cross product matches.
        /// </summary>
        private static SellenorDBSelector FindLicensesForUsers(IReadOnlyCollection<string> licenseNames,
                                                          IReadOnlyCollection<DirectoryItem> users)
        {
            var selector = new SellenorDBSelector(true);

            var licenseNamesBracket = SellenorDBFilter.OR;
            licenseNamesBracket.AddNodes(licenseNames.Select(s => SellenorDBFilter.F(
                                                         DBSchema.PerUserLicense.MemberSchema.LicenseName, s,
                                                         SellenorDBFilter.Compare.EQ, false)));
            selector.AddNode(licenseNamesBracket);

            // A null or empty user collection adds no user filter at all, widening the match to
            // every user of the listed licenses; DeleteAll and Update with no users rely on this.
            if (users != null && users.Count > 0)
            {
                var usersBracket = SellenorDBFilter.OR;
                usersBracket.AddNodes(users.Select(u => SellenorDBFilter.F(
                                                       DBSchema.PerUserLicense.MemberSchema.UserIdentifier,
                                                       u.DirectoryIdentifier,
                                                       SellenorDBFilter.Compare.EQ, false)));
                selector.AddNode(usersBracket);
            }

            return selector;
        }
    }
}
