/*
 * Implements user white and black lists over the remoting client. Reads fetch the list as XML,
 * parse it into a database context and convert each entity to a Userlist POCO. Writes first
 * compute which given addresses actually change the list, then send the full address string to the
 * remote call. After that they pass only the changed addresses to the change log. Every write and
 * read is timed through MethodTimeLogger in a finally block, and any failure during a write is
 * rethrown as UBWActionFailedException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Mail.Msx.Remoting;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.Frontend.Webclient.Diagnostics;
using MelvoRa.Msx.Frontend.Webclient.Remoting;
using Microsoft.Extensions.Logging;
using Root = TC.Root;
using Userlist = DBSchema.Poco.Userlist;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public class UserlistProcessor: IUserlistProcessor
    {
        private readonly ILogger<UserlistProcessor> _logger;
        private readonly Client _remotingClient;

        private readonly IChangeLogService _changeLogService;

        public UserlistProcessor(
            ILogger<UserlistProcessor> logger, 
            Client remotingClient,
            IChangeLogService changeLogService)
        {
            _logger = logger;
            _remotingClient = remotingClient;
            _changeLogService = changeLogService;
        }

        /// <summary>
        /// Addresses arrive as one string separated by semicolons.
        /// </summary>
        private const string DefaultSplitChar = ";";
        private static readonly string[] SplitChars = { DefaultSplitChar };

        /// <summary>
        /// The list type enum is cast to long for the remote call. A null, empty or whitespace
        /// reply is treated as an empty list rather than parsed. Otherwise the XML is loaded with
        /// the DBSchema root schema, and each entity of type T is copied into a new Userlist
        /// through Fill.
        /// </summary>
        private ICollection<Userlist> GetUserlist<T>(string userid, Root.UserlistType t) where T : DBSchema.Userlist, new()
        {
            string s = _remotingClient.UBWGetListForUserEx((long)t, userid);
            if (string.IsNullOrWhiteSpace(s))
            {
                return new List<Userlist>();
            }

            RemotingContextHelper.RegisterSchemata rs = DBSchema.Root.RegisterSchema;
            SellenorDBContext gc = RemotingContextHelper.CreateContextFromXml(s, rs, false);

            List<Userlist> l = new List<Userlist>();
            gc.LoadEntities(out SellenorDBCollection<T> gcc);
            foreach (T gce in gcc)
            {
                Userlist u = new Userlist();
                u.Fill(gce, true);
                l.Add(u);
            }

            _logger.LogInformation("{UserlistType} for {UserId} contains {EntriesCount} entries.", typeof(T).Name, userid, l.Count);
            return l;
        }

        /// <summary>
        /// GetUserlist runs once, before Select. The projected addresses are then re-enumerated for
        /// each split address, and matching is exact, case-sensitive string equality. Example: list
        /// holds "a@x", addresses "a@x;;b@x": the empty entry is dropped, contains=false yields
        /// ["b@x"] and contains=true yields ["a@x"].
        /// </summary>
        private ICollection<string> FilterAddresses<T>(string userid, Root.UserlistType t, string addresses, bool contains = true) where T : DBSchema.Userlist, new()
        {
            IEnumerable<string> listEntries = GetUserlist<T>(userid, t).Select(item => item.RestrictedAddress);

            return addresses.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => contains ? listEntries.Contains(s) : !listEntries.Contains(s))
                .ToList();
        }

        public void AddToWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                // The filter must run before the remote add; afterwards every address would
                // already be listed and nothing would reach the change log.
                ICollection<string> l = FilterAddresses<Whitelist>(userid, Root.UserlistType.Whitelist, addresses, false);

                // The remote call receives the whole unfiltered string; only the filtered subset
                // is logged.
                if (!_remotingClient.UBWAddToListOfUser((long)Root.UserlistType.Whitelist, userid, addresses))
                {
                    throw new UBWActionFailedException();
                }

                _changeLogService.AddToWhitelist(l, delegatedBy);
            }
            catch (Exception)
            {
                // Catches everything, including the UBWActionFailedException thrown above and
                // change-log failures, and replaces it with a new UBWActionFailedException, so the
                // original exception is not kept.
                throw new UBWActionFailedException();
            }
            finally
            {
                // Runs on success and failure alike, logging the elapsed milliseconds under the
                // current method's name.
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }

        public void AddToBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                ICollection<string> l = FilterAddresses<Blacklist>(userid, Root.UserlistType.Blacklist, addresses, false);

                if (!_remotingClient.UBWAddToListOfUser((long)Root.UserlistType.Blacklist, userid, addresses))
                {
                    throw new UBWActionFailedException();
                }

                _changeLogService.AddToBlacklist(l, delegatedBy);
            }
            catch (Exception)
            {
                throw new UBWActionFailedException();
            }
            finally
            {
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }
        
        public void RemoveFromWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                // The default contains=true keeps only addresses currently on the list, so only
                // entries that really get removed are passed to the change log.
                ICollection<string> l = FilterAddresses<Whitelist>(userid, Root.UserlistType.Whitelist, addresses);

                if (!_remotingClient.UBWRemoveFromListOfUser((long)Root.UserlistType.Whitelist, userid, addresses))
                {
                    throw new UBWActionFailedException();
                }

                _changeLogService.RemoveFromWhitelist(l, delegatedBy);
            }
            catch (Exception)
            {
                throw new UBWActionFailedException();
            }
            finally
            {
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }
        
        public void RemoveFromBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                ICollection<string> l = FilterAddresses<Blacklist>(userid, Root.UserlistType.Blacklist, addresses);

                if (!_remotingClient.UBWRemoveFromListOfUser((long)Root.UserlistType.Blacklist, userid, addresses))
                {
                    throw new UBWActionFailedException();
                }

                _changeLogService.RemoveFromBlacklist(l, delegatedBy);
            }
            catch (Exception)
            {
                throw new UBWActionFailedException();
            }
            finally
            {
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// Reads have no catch block, so parsing or remoting errors propagate unchanged.
        /// </summary>
        public ICollection<Userlist> GetWhitelist(string userid)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                return GetUserlist<Whitelist>(userid, Root.UserlistType.Whitelist);
            }
            finally
            {
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }

        public ICollection<Userlist> GetBlacklist(string userid)
        {
            Stopwatch s = Stopwatch.StartNew();
            try
            {
                return GetUserlist<Blacklist>(userid, Root.UserlistType.Blacklist);
            }
            finally
            {
                MethodTimeLogger.Log(MethodBase.GetCurrentMethod(), s.ElapsedMilliseconds);
            }
        }
    }
}
