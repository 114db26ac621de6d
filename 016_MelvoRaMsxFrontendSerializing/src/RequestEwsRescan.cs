/*
 * Describes an EWS rescan: scan mode and type, date bounds, a lookback span, a runtime limit,
 * exclusion values, scan configuration, server and the mailboxes to scan. Each mailbox entry can
 * write itself as one CSV record.
 */
using MelvoRa.Cymerel.Util;
using System;
using System.Collections.Generic;

namespace MelvoRa.Msx.Frontend.Serializing
{
    public class RequestEwsRescanMailbox
    {
        public string? GUID;
        public long MemberType;
        public bool IsArchiveMailbox;

        public string ToCSV()
        {
             // Writes GUID, member type and archive flag in that order. bool.ToString makes the
             // flag read True or False, and a null GUID is passed to EncodeCsv as is.
             return StringTools.EncodeCsv(new List<string> { GUID, MemberType.ToString(), IsArchiveMailbox.ToString() });
        }
    }

    public class RequestEwsRescan
    {
        public long ScanMode;
        public long ScanType;
        public DateTime FromDate;
        public DateTime ToDate;
        public TimeSpan SincePast;
        public TimeSpan MaxRuntime;
        public List<RequestEwsRescanMailbox>? Mailboxes;
        public long MailboxScanExcludes;
        public long MailboxArchiveScanExcludes;
        public long ItemScanExcludes;
        public string? ScanConfiguration;
        public bool UseDefaultSettings;
        public string? Server;
    }

}
