/*
 * Stores, finds and retires password entries in one password manager's database, keyed by domain,
 * by recipient or by sender-and-recipient pair. Each public operation opens its own connection
 * through OpenDatabase and makes a context. It then finds or loads an entry and changes it in
 * memory. It appends a timestamped line naming the current user to the entry's history and writes
 * the entry back with SaveDBEntry. Queries and ID loads are tied to PwdMgrIdentifier, so one
 * manager, or one tenant's copy of it, never sees another's entries. Lookups return the newest
 * current entry and may retire it first when password regeneration is configured.
 */
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.Db;
using MelvoRa.Gemini.ToolConfiguration;
using MelvoRa.Msx.ConfigData;
using MelvoRa.Msx.Frontend.Webclient.Authentication;
using MelvoRa.Msx.Frontend.Webclient.Configurations;
using MelvoRa.Msx.Frontend.Webclient.Exceptions;
using Microsoft.Extensions.Options;

namespace MelvoRa.Msx.Frontend.Webclient.PasswordManagers;

/// <summary>
/// Every Add, Create and Update method starts with the same complexity gate. The check is skipped
/// only when the manager config sets IgnoreComplexOnManSet. A failure throws ExceptionBadRequest
/// whose error code is the complexity class name, or an empty string if that name is null.
/// </summary>
internal class PwdMgmtProcessorDatabase: IPwdMgmtProcessor
{
    /// <summary>
    /// The web client configuration is read from the options monitor once, here. Later changes to
    /// MultiTenant are therefore not seen by an instance that already exists.
    /// </summary>
    public PwdMgmtProcessorDatabase(TC.PwdMgmt manager, string pwdmgrid, IDatabaseConfiguration databaseConfiguration, IPasswordComplexityChecker passwordComplexityChecker, ICurrentUserService currentUserService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration)
    {
        _config = manager;
        _pwdMgrId = pwdmgrid;
        _databaseConfiguration = databaseConfiguration;
        _passwordComplexityChecker = passwordComplexityChecker;
        _currentUserService = currentUserService;
        _webClientConfiguration = webClientConfiguration.CurrentValue;
    }
    /// <summary>
    /// Only this constructor sets a tenant. Without it _tenant stays null and PwdMgrIdentifier is
    /// the bare pwdmgrid, even in multi-tenant mode.
    /// </summary>
    public PwdMgmtProcessorDatabase(TC.PwdMgmt manager, TNT.Tenant tnt, string pwdmgrid, IDatabaseConfiguration databaseConfiguration, IPasswordComplexityChecker passwordComplexityChecker, ICurrentUserService currentUserService, IOptionsMonitor<WebClientConfiguration> webClientConfiguration) : this(manager, pwdmgrid, databaseConfiguration, passwordComplexityChecker, currentUserService, webClientConfiguration)
    {
        _tenant = tnt;
    }

    /// <summary>
    /// Creates or resets a domain entry. Unlike CreatePasswordForDomain it does not reject blank
    /// input and does not fail when an entry exists. An existing current entry gets the new
    /// password, and a missing one is created.
    /// </summary>
    public void AddPasswordForDomain(string domain, string password)
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        // The using declaration disposes the database when the method returns, so SaveDBEntry has
        // to run before then.
        using var db = OpenDatabase();
        var context = db.GetContext();
        // A null here can also mean the newest entry was just retired by CheckForObsoletion, so an
        // expired domain password is replaced by a fresh entry rather than reset in place.
        var entry = GetEntryByDomain(context, domain);
        string logEntry;
        if(entry == null)
        {
            var data = new GenerationData(string.Empty, new[] { domain }, string.Empty, string.Empty);
            entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerRecipient, false, string.Empty);
            // The RecipientIsDomain flag is what GetEntryByDomain filters on; without it the new
            // entry would never be found again as a domain entry.
            entry.Flags |= (long)TC.Root.PasswordEntryFlags.RecipientIsDomain;
            logEntry = CreateLogEntry("created");
        }
        else
        {
            // Resetting CreationDate restarts the age that CheckForObsoletion measures against
            // RegenerateDays.
            entry.CreationDate = SellenorDateTime.UtcNow;
            entry.Password = password;
            logEntry = CreateLogEntry("reset");
        }
        // The history line is added before saving, so the password change and its log go out in
        // the same UpdateEntity call.
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }
    /// <summary>
    /// Strict create: it throws when a current entry for the domain already exists. The complexity
    /// gate runs before the blank check, so a blank password reaches the checker first unless
    /// IgnoreComplexOnManSet is set.
    /// </summary>
    public void CreatePasswordForDomain(string domain, string password)
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        if(string.IsNullOrWhiteSpace(domain) || string.IsNullOrWhiteSpace(password))
        {
            throw new ExceptionBadRequest("No domain and/or password specified");
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        var entry = GetEntryByDomain(context, domain);
        // Only a current, non-obsolete entry blocks creation. Retired entries are excluded by the
        // lookup filter, and so are entries that CheckForObsoletion retires during this call.
        if(entry != null)
        {
            throw new ExceptionNotFound($"Could password entry for domain '{domain}' already exists (id={entry.ID})");
        }
        var data = new GenerationData(string.Empty, new[] { domain }, string.Empty, string.Empty);
        entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerRecipient, false, string.Empty);
        entry.Flags |= (long)TC.Root.PasswordEntryFlags.RecipientIsDomain;
        string logEntry = CreateLogEntry("created");
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }
    /// <summary>
    /// Returns early, without touching the database, only when both domain and password are blank.
    /// Otherwise CreationDate is always reset and a "reset" line is always logged, even if the
    /// password is left unchanged.
    /// </summary>
    public void UpdatePasswordForDomain(string identifier, string domain, string password)
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        if(string.IsNullOrWhiteSpace(domain) && string.IsNullOrWhiteSpace(password))
        {
            return;
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        // long.Parse throws FormatException for a non-numeric identifier and OverflowException for
        // one outside the long range. Both happen before any database access.
        long id = long.Parse(identifier);
        context.LoadEntityByID(out TC.PasswordEntry? entry, id);
        // A missing entry and an entry owned by another manager or tenant give the same
        // ExceptionNotFound, so callers cannot tell the two apart.
        if(entry == null || entry.PwdMgrKey != PwdMgrIdentifier)
        {
            throw new ExceptionNotFound("Could not find password for identifier '" + identifier + "'");
        }
        entry.CreationDate = SellenorDateTime.UtcNow;
        // A blank password keeps the stored one. Only the timestamp and history change.
        if(!string.IsNullOrWhiteSpace(password))
        {
            entry.Password = password;
        }
        AddToHistory(entry, CreateLogEntry("reset"));
        SaveDBEntry(entry);
    }

    /// <summary>
    /// Same upsert as AddPasswordForDomain, but keyed by recipient and carrying an SMS recipient.
    /// The entry gets only the ConsiderRecipient flag from CreateDBEntry, which is what
    /// GetEntryByRecipient matches on.
    /// </summary>
    public void AddPasswordForRecipient(string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        var entry = GetEntryByRecipient(context, recipient);
        string logEntry;
        if(entry == null)
        {
            var data = new GenerationData(string.Empty, new[] { recipient }, string.Empty, string.Empty);
            entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerRecipient, false, smsRecipient);
            logEntry = CreateLogEntry("created");
        }
        else
        {
            entry.CreationDate = SellenorDateTime.UtcNow;
            entry.Password = password;
            // A null smsRecipient is stored as an empty string, the same as in CreateDBEntry.
            entry.SMSRecipient = smsRecipient ?? string.Empty;
            logEntry = CreateLogEntry("reset");
        }
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }
    /// <summary>
    /// Strict create by recipient. Both recipient and password must be non-blank, and a current
    /// entry for the recipient causes a throw.
    /// </summary>
    public void CreatePasswordForRecipient(string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        if(string.IsNullOrWhiteSpace(recipient) || string.IsNullOrWhiteSpace(password))
        {
            throw new ExceptionBadRequest("No recipient and/or password specified");
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        var entry = GetEntryByRecipient(context, recipient);
        if(entry != null)
        {
            throw new ExceptionNotFound($"Could password entry for Recipient '{recipient}' already exists (id={entry.ID})");
        }
        var data = new GenerationData(string.Empty, new[] { recipient }, string.Empty, string.Empty);
        entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerRecipient, false, smsRecipient);

        entry.CreationDate = SellenorDateTime.UtcNow;
        entry.Password = password;
        entry.SMSRecipient = smsRecipient ?? string.Empty;

        string logEntry = CreateLogEntry("created");
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }

    /// <summary>
    /// Unlike the domain update, there is no early return for blank input. The SMS recipient is
    /// always overwritten, so leaving it at its default of "" clears any stored value.
    /// </summary>
    public void UpdatePasswordForRecipient(string identifier, string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        long id = long.Parse(identifier);
        context.LoadEntityByID(out TC.PasswordEntry? entry, id);
        if(entry == null || entry.PwdMgrKey != PwdMgrIdentifier)
        {
            throw new ExceptionNotFound("Could not find password for identifier '" + identifier + "'");
        }
        entry.CreationDate = SellenorDateTime.UtcNow;
        if(!string.IsNullOrWhiteSpace(password))
        {
            entry.Password = password;
        }
        // The assignment is unconditional, unlike the password above it.
        entry.SMSRecipient = smsRecipient ?? string.Empty;
        AddToHistory(entry, CreateLogEntry("reset"));
        SaveDBEntry(entry);
    }

    /// <summary>
    /// Upsert keyed by the exact sender plus one recipient. New entries use PerSenderRecipient,
    /// which sets both ConsiderSender and ConsiderRecipient in CreateDBEntry.
    /// </summary>
    public void AddPasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        var entry = GetEntryBySenderAndRecipient(context, sender, recipient);
        string logEntry;
        if(entry == null)
        {
            var data = new GenerationData(sender, new[] { recipient }, string.Empty, string.Empty);
            entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerSenderRecipient, false, smsRecipient);
            logEntry = CreateLogEntry("created");
        }
        else
        {
            entry.CreationDate = SellenorDateTime.UtcNow;
            entry.Password = password;
            entry.SMSRecipient = smsRecipient ?? string.Empty;
            logEntry = CreateLogEntry("reset");
        }
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }

    /// <summary>
    /// Strict create for a sender/recipient pair. All three strings must be non-blank. An existing
    /// current pair throws ExceptionBadRequest here, where the other two Create methods throw
    /// ExceptionNotFound.
    /// </summary>
    public void CreatePasswordForSenderAndRecipient(string sender, string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        if(string.IsNullOrWhiteSpace(sender) || string.IsNullOrWhiteSpace(recipient) || string.IsNullOrWhiteSpace(password))
        {
            throw new ExceptionBadRequest("No sender, recipient and/or password specified");
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        var entry = GetEntryBySenderAndRecipient(context, sender, recipient);
        if(entry != null)
        {
            throw new ExceptionBadRequest($"Password entry for Sender/Recipient '{sender}'/'{recipient}' already exists (id={entry.ID})");
        }
        var data = new GenerationData(sender, new[] { recipient }, string.Empty, string.Empty);
        entry = CreateDBEntry(context, data, password, TC.Root.PwdMgmtGenType.PerSenderRecipient, false, smsRecipient);

        entry.CreationDate = SellenorDateTime.UtcNow;
        entry.Password = password;
        entry.SMSRecipient = smsRecipient ?? string.Empty;

        string logEntry = CreateLogEntry("created");
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);
    }

    /// <summary>
    /// Loads by numeric ID and checks ownership like the other updates. The sender and recipient of
    /// the stored entry stay as they are.
    /// </summary>
    public void UpdatePasswordForSenderAndRecipient(string identifier, string sender, string recipient, string password, string smsRecipient = "")
    {
        if(!_config.IgnoreComplexOnManSet && !_passwordComplexityChecker.Check(password, _config.Complexity))
        {
            throw new ExceptionBadRequest("Given password does not meet required complexity!")
            {
                ErrorCode = TC.PwdMgmtComplex.ClassSchema.ClassName ?? ""
            };
        }
        using var db = OpenDatabase();
        var context = db.GetContext();
        long id = long.Parse(identifier);
        context.LoadEntityByID(out TC.PasswordEntry? entry, id);
        if(entry == null || entry.PwdMgrKey != PwdMgrIdentifier)
        {
            throw new ExceptionNotFound("Could not find password for identifier '" + identifier + "'");
        }
        entry.CreationDate = SellenorDateTime.UtcNow;
        if(!string.IsNullOrWhiteSpace(password))
        {
            entry.Password = password;
        }
        entry.SMSRecipient = smsRecipient ?? string.Empty;
        AddToHistory(entry, CreateLogEntry("reset"));
        SaveDBEntry(entry);
    }

    /// <summary>
    /// With purge, matching rows are deleted outright in one database call and no history is kept.
    /// Without purge, each match is loaded, flagged obsolete, given an "obsoleted" history line and
    /// updated, so it drops out of every lookup but stays readable. Both paths return true once the
    /// database calls finish.
    /// </summary>
    public bool DeletePasswordEntries(SellenorDBSelector selector, bool purge)
    {
        if(purge)
        {
            using var db = OpenDatabase();
            // Wrapping the caller's selector in the manager key means a broad or empty filter
            // still deletes only this manager's entries.
            var selectorLimited = LimitToPasswordManager(selector);
            db.DB.Delete(TC.PasswordEntry.ClassSchema, selectorLimited);
            return true;
        }
        else
        {
            using var db = OpenDatabase();
            var context = db.GetContext();
            var selectorLimited = LimitToPasswordManager(selector);
            context.LoadEntities(out SellenorDBCollection<TC.PasswordEntry> col, selectorLimited);
            // One log string is built for the whole batch, so every retired entry records the same
            // timestamp.
            string logEntry = CreateLogEntry("obsoleted");
            foreach(var entry in col)
            {
                entry.Obsolete = true;
                AddToHistory(entry, logEntry);
                context.UpdateEntity(entry);
            }
            return true;
        }
    }

    /// <summary>
    /// Returns this manager's entries that match the caller's sort and filter. At most 10000 rows
    /// are returned. For example, a limit of 50000 becomes 10000, a missing limit becomes 10000 and
    /// a limit of 200 stays 200.
    /// </summary>
    public SellenorDBCollection<TC.PasswordEntry> GetPasswordEntries(SellenorDBSelector selector)
    {
        using var db = OpenDatabase();
        // The selector from LimitToPasswordManager is built from the caller's sort and filter
        // nodes only, and the limit handling below applies to that new selector.
        selector = LimitToPasswordManager(selector);
        SellenorDBDatabaseDBServices.ReplaceSearchPatterns(selector.Filter);
        if(!selector.HasLimit || selector.Limit > 10000)
        {
            selector.Limit = 10000;
        }
        var context = db.GetContext();
        context.LoadEntities(out SellenorDBCollection<TC.PasswordEntry> entries, selector);
        return entries;
    }

    /// <summary>
    /// Returns the stored password and records the request. The loaded entry gets LastRequested and
    /// a "requested" history line and is saved. The current lookup entry for the same key, which
    /// can be that same entry, is then stamped with the same time and line.
    /// </summary>
    public string RequestPassword(string identifier)
    {
        long id = long.Parse(identifier);
        using var db = OpenDatabase();
        var context = db.GetContext();
        context.LoadEntityByID(out TC.PasswordEntry? entry, id);
        if(entry == null || entry.PwdMgrKey != PwdMgrIdentifier)
        {
            throw new ExceptionNotFound("Could not find password for identifier '" + identifier + "'");
        }
        string logEntry = CreateLogEntry("requested");
        var requestTime = SellenorDateTime.UtcNow;
        entry.LastRequested = requestTime;
        AddToHistory(entry, logEntry);
        SaveDBEntry(entry);

        // The stored long is cast back to the flag enum. Domain entries also carry
        // ConsiderRecipient and so take the recipient branch. Entries with neither flag, such as
        // ConsiderEMailId ones, skip both branches.
        var specificIdentifier = (TC.Root.PasswordEntryFlags)entry.Flags;
        if(specificIdentifier.HasFlag(TC.Root.PasswordEntryFlags.ConsiderSender) && specificIdentifier.HasFlag(TC.Root.PasswordEntryFlags.ConsiderRecipient))
        {
            // First() throws InvalidOperationException when the entry has no recipients. The
            // lookup can also retire an expired entry and return null, and then nothing further is
            // stamped.
            var sendEntry = GetEntryBySenderAndRecipient(context, entry.Sender, entry.Recipients.First());
            if(sendEntry != null)
            {
                sendEntry.LastRequested = requestTime;
                AddToHistory(sendEntry, logEntry);
                SaveDBEntry(sendEntry);
            }
        }
        else if(specificIdentifier.HasFlag(TC.Root.PasswordEntryFlags.ConsiderRecipient))
        {
            var senderEntry = GetEntryByRecipient(context, entry.Recipients.First());
            if(senderEntry != null)
            {
                senderEntry.LastRequested = requestTime;
                AddToHistory(senderEntry, logEntry);
                SaveDBEntry(senderEntry);
            }
        }
        return entry.Password;
    }

    public void SendPasswordEntry(string identifier, string recipient)
    {
        throw new ExceptionNotImplemented("Need Remoting (server) to send password entries");
    }
    #region private
    /// <summary>
    /// Builds an AND selector for the newest domain entry: latest CreationDate first, limit 1, the
    /// domain flags, the domain among the recipients and this manager's key.
    /// </summary>
    private TC.PasswordEntry? GetEntryByDomain(SellenorDBContext context, string domain, bool obsolete = false)
    {
        var select = new SellenorDBSelector(SellenorDBFilter.Binding.AND)
        {
            Limit = 1
        };
        select.AddNode(SellenorDBSort.S(TC.PasswordEntry.MemberSchema.CreationDate, false));    // Latest first
        // Passing obsolete = true flips the compare to NE false, which selects only retired
        // entries instead of current ones.
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Obsolete, false, obsolete ? SellenorDBFilter.Compare.NE : SellenorDBFilter.Compare.EQ));    // Only non obsolete
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, TC.Root.PasswordEntryFlags.ConsiderRecipient | TC.Root.PasswordEntryFlags.RecipientIsDomain));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Recipients, domain, SellenorDBFilter.Compare.ISIN, false));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.PwdMgrKey, PwdMgrIdentifier));   // Current pwd manager
        context.LoadEntities(out SellenorDBCollection<TC.PasswordEntry> col, select);
        // This guard keeps null out of CheckForObsoletion, which reads CreationDate whenever
        // regeneration is enabled.
        if(col.Count == 0)
        {
            return null;
        }
        var entry = col.FirstOrDefault();
        return CheckForObsoletion(entry);
    }
    /// <summary>
    /// Same query shape as GetEntryByDomain, but the flags filter uses ConsiderRecipient alone.
    /// </summary>
    private TC.PasswordEntry? GetEntryByRecipient(SellenorDBContext context, string recipient, bool obsolete = false)
    {
        var select = new SellenorDBSelector(SellenorDBFilter.Binding.AND)
        {
            Limit = 1
        };
        select.AddNode(SellenorDBSort.S(TC.PasswordEntry.MemberSchema.CreationDate, false));    // Latest first
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Obsolete, false, obsolete ? SellenorDBFilter.Compare.NE : SellenorDBFilter.Compare.EQ));    // Only non obsolete
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, TC.Root.PasswordEntryFlags.ConsiderRecipient));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Recipients, recipient, SellenorDBFilter.Compare.ISIN, false));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.PwdMgrKey, PwdMgrIdentifier));
        context.LoadEntities(out SellenorDBCollection<TC.PasswordEntry> col, select);
        if(col.Count == 0)
        {
            return null;
        }
        var entry = col.FirstOrDefault();
        return CheckForObsoletion(entry);
    }
    /// <summary>
    /// Adds an exact sender match to the recipient match. The flags filter uses both ConsiderSender
    /// and ConsiderRecipient, as set for PerSenderRecipient entries.
    /// </summary>
    private TC.PasswordEntry? GetEntryBySenderAndRecipient(SellenorDBContext context, string sender, string recipient, bool obsolete = false)
    {
        var select = new SellenorDBSelector(SellenorDBFilter.Binding.AND)
        {
            Limit = 1
        };
        select.AddNode(SellenorDBSort.S(TC.PasswordEntry.MemberSchema.CreationDate, false));    // Latest first
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Obsolete, false, obsolete ? SellenorDBFilter.Compare.NE : SellenorDBFilter.Compare.EQ));    // Only non obsolete
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Flags, TC.Root.PasswordEntryFlags.ConsiderSender | TC.Root.PasswordEntryFlags.ConsiderRecipient));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Sender, sender, SellenorDBFilter.Compare.EQ, false));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.Recipients, recipient, SellenorDBFilter.Compare.ISIN, false));
        select.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.PwdMgrKey, PwdMgrIdentifier));
        context.LoadEntities(out SellenorDBCollection<TC.PasswordEntry> col, select);
        if(col.Count == 0)
        {
            return null;
        }
        var entry = col.FirstOrDefault();
        return CheckForObsoletion(entry);
    }
    /// <summary>
    /// Retires an entry once it reaches the regeneration age, writing to the database as a side
    /// effect of a lookup. For example, with RegenerateDays 30 and now at day 100 the cutoff is day
    /// 70. An entry created on day 71 is returned, while one created exactly on day 70 fails the
    /// strict &gt; test and is marked obsolete, saved and reported as null.
    /// </summary>
    private TC.PasswordEntry? CheckForObsoletion(TC.PasswordEntry? entry)
    {
        if(_config == null)
        {
            return entry;
        }
        if(!_config.RegeneratePasswords)
        {
            return entry;
        }
        // The entry is dereferenced without a null check, so callers must pass a non-null entry
        // when regeneration is on. The three lookups ensure this.
        var entryTime = entry.CreationDate;
        var currentTime = SellenorDateTime.UtcNow;
        var obsoleteDate = currentTime - SellenorDuration.FromDays(_config.RegenerateDays);
        if(entryTime > obsoleteDate)
        {
            return entry;
        }
        entry.Obsolete = true;
        SaveDBEntry(entry);
        return null;
    }
    /// <summary>
    /// Builds one history line in the form "&lt;UTC time&gt; - &lt;action&gt; by
    /// '&lt;username&gt;'" ending in CRLF, so each appended line is its own row in RequestHistory.
    /// </summary>
    private string CreateLogEntry(string actionStr)
    {
        string result = SellenorDateTime.UtcNow.AsString(false, false, true) + " - " + actionStr + " by '" + _currentUserService.GetCurrentUser().Username + "'\r\n";
        return result;
    }
    /// <summary>
    /// Only sets fields in memory; nothing is stored until SaveDBEntry runs. The generation type
    /// decides the flags, and lookups match on those flags. Any type other than PerSenderRecipient or
    /// Recipient is stored as a hash entry carrying the mail id and subject.
    /// </summary>
    private TC.PasswordEntry CreateDBEntry(SellenorDBContext context, GenerationData data, string password, TC.Root.PwdMgmtGenType generationType, bool toUse, string smsRecipient)
    {
        var result = Contexts.CreateInstance<TC.PasswordEntry>(context);
        result.Sender = data.Sender;
        result.Recipients = data.Recipients;
        result.Password = password;
        result.SMSRecipient = smsRecipient ?? string.Empty;
        result.PwdMgrKey = PwdMgrIdentifier;
        // The flags set here are the values the three lookups filter on, so changing a case
        // changes which lookup can find the entry.
        switch(generationType)
        {
            case TC.Root.PwdMgmtGenType.PerSenderRecipient:
            {
                result.Flags = (long)(TC.Root.PasswordEntryFlags.ConsiderRecipient | TC.Root.PasswordEntryFlags.ConsiderSender);
                break;
            }
            case TC.Root.PwdMgmtGenType.PerRecipient:
            {
                result.Flags = (long)TC.Root.PasswordEntryFlags.ConsiderRecipient;
                break;
            }
            case TC.Root.PwdMgmtGenType.PerEmail:
            default:
            {
                result.EMailIdentifier = data.MailId;
                result.Subject = data.Subject;
                result.Flags = (long)TC.Root.PasswordEntryFlags.ConsiderEMailId;
                break;
            }
        }
        var currentTime = SellenorDateTime.UtcNow;
        result.CreationDate = currentTime;
        // Every caller in this class passes false, so new entries created here start with LastUsed
        // unset.
        if(toUse)
        {
            result.LastUsed = currentTime;
        }
        return result;
    }
    /// <summary>
    /// Saves through the context the entry belongs to. Entries from CreateDBEntry and from loads go
    /// through the same UpdateEntity call.
    /// </summary>
    private void SaveDBEntry(TC.PasswordEntry entry)
    {
        entry.DBContext.UpdateEntity(entry);
    }
    /// <summary>
    /// The array is assigned back to the property after Add, so the change goes through the
    /// property setter rather than depending on the getter handing back the stored array. History
    /// only grows and is never trimmed here.
    /// </summary>
    private void AddToHistory(TC.PasswordEntry entry, string log)
    {
        SellenorWStringArray history = entry.RequestHistory;
        history.Add(log);
        entry.RequestHistory = history;
    }
    /// <summary>
    /// Makes a new AND selector with the caller's sort nodes, this manager's key and the caller's
    /// filter as one nested node. Because of the AND, no caller filter can reach past this manager.
    /// Only sort and filter are carried over from the caller's selector.
    /// </summary>
    private SellenorDBSelector LimitToPasswordManager(SellenorDBSelector selector)
    {
        var newSelector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
        newSelector.AddNodes(selector.Sorter);
        newSelector.AddNode(SellenorDBFilter.F(TC.PasswordEntry.MemberSchema.PwdMgrKey, PwdMgrIdentifier));
        newSelector.AddNode(selector.Filter.Filter);
        return newSelector;
    }
    /// <summary>
    /// Resolves the connection from the database name in the manager config and labels the database
    /// with the manager's display name. It registers the schema and sets the crypt engine before
    /// Open. The result is returned as AutoClose through the implicit conversion, for the caller's
    /// using declaration to dispose.
    /// </summary>
    private AutoClose OpenDatabase()
    {
        var db = SellenorDBDatabaseDBServices
            .CreateDB(DatabaseServices.GetConfigByConnection(
                _databaseConfiguration.GetDatabaseConnection(_config.Database)));
        db.DisplayName = "Password manager: " + _config.DisplayName;
        TC.Root.RegisterSchema(db.SchemaSet);
        db.CryptEngine = new SellenorDBCrypt();
        db.Open();
        return (AutoClose)db;
    }
    /// <summary>
    /// Disposable wrapper over the database through its base type. The constructor is private, so
    /// the only way to get one is the implicit conversion used in OpenDatabase.
    /// </summary>
    private sealed class AutoClose: SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB>
    {
        private AutoClose(SellenorDBDatabaseDB database) : base(database)
        {
        }

        public static implicit operator AutoClose(SellenorDBDatabaseDB database)
        {
            return new AutoClose(database);
        }

        /// <summary>
        /// Each call makes a new context with a class-ID id manager provider. A method should keep
        /// the one context it gets, since entries are saved through their own context.
        /// </summary>
        public SellenorDBContext GetContext()
        {
            var context = DB.CreateContext();
            context.IdManagerProvider = new SellenorDBIdManagerClassID.Provider(context);
            return context;
        }
    }
    /// <summary>
    /// Manager settings read throughout: complexity rules, regeneration settings, database name and
    /// display name.
    /// </summary>
    private readonly TC.PwdMgmt _config;
    private readonly ICurrentUserService _currentUserService;
    private readonly WebClientConfiguration _webClientConfiguration;
    private readonly IDatabaseConfiguration _databaseConfiguration;
    private readonly IPasswordComplexityChecker _passwordComplexityChecker;
    private readonly string _pwdMgrId;
    private readonly TNT.Tenant? _tenant;
    /// <summary>
    /// With multi-tenant on and a tenant given, the tenant identifier is put in front of the id.
    /// For example, tenant "t1" and id "pm" give "t1#pm", while otherwise the key is just "pm".
    /// Keys are matched exactly, so entries written under one form are not found under the other.
    /// </summary>
    private string PwdMgrIdentifier
    {
        get
        {
            if(_webClientConfiguration.MultiTenant && _tenant != null)
            {
                return _tenant.Identifier + "#" + _pwdMgrId;
            }
            return _pwdMgrId;
        }
    }
    /// <summary>
    /// Carries the values that become a new entry; the recipients are copied into a SellenorWStringArray
    /// once, at construction.
    /// </summary>
    private sealed class GenerationData
    {
        /// <summary>
        /// Note the argument order: subject comes before mailid. Every caller in this class passes
        /// empty strings for both and a single recipient.
        /// </summary>
        public GenerationData(string sender, IEnumerable<string> recipients, string subject, string mailid)
        {
            Sender = sender;
            Recipients = new SellenorWStringArray(recipients);
            Subject = subject;
            MailId = mailid;
        }
        public string Sender { get; }
        public SellenorWStringArray Recipients { get; }
        public string Subject { get; }
        public string MailId { get; }
    }
    #endregion
}
