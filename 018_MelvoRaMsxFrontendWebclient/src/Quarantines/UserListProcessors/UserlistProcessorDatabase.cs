/*
 * Implements user white and black lists directly against a database connection. Writes open a
 * serializable transaction and build one selector for the owner's non-deleted rows whose address
 * matches any given address. They then insert or delete rows, commit, and return the deduplicated
 * addresses that were affected. The public methods then write one change-log entry per returned
 * address; since the helpers return finished collections, the commit happens before any change-log
 * call. Reads open the database without a transaction and return Userlist POCOs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Msx.Frontend.Webclient.Changelogs;
using MelvoRa.Msx.ConfigData;

using MelvoRa.Msx.Frontend.Webclient.Quarantines;
using SellenorDBDatabaseDB =  MelvoRa.Gemini.Serializer.Db.SellenorDBDatabaseDB;
using SellenorDBDatabaseDBServices =  MelvoRa.Gemini.Serializer.Db.SellenorDBDatabaseDBServices;
using Userlist = DBSchema.Poco.Userlist;
using ToolConfiguration = MelvoRa.Gemini.ToolConfiguration;

namespace MelvoRa.Msx.Frontend.Webclient.Quarantines.UserListProcessors
{
    public class UserlistProcessorDatabase : IUserlistProcessor
    {
        private const string DefaultSplitChar = ";";
        private static readonly string[] SplitChars = { DefaultSplitChar };

        /// <summary>
        /// The single connection that every OpenDatabase call builds a new database object from.
        /// </summary>
        private readonly ToolConfiguration.DatabaseConnection _connection;

        private readonly IChangeLogService _changeLogService;

        public UserlistProcessorDatabase(
            ToolConfiguration.DatabaseConnection connection,
            IChangeLogService changeLogService)
        {
            _connection = connection;
            _changeLogService = changeLogService;
        }

        public void AddToBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            foreach (string address in AddToList<Blacklist>(userid, addresses))
            {
                _changeLogService.AddToBlacklist(address, delegatedBy);
            }
        }

        public void AddToWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            foreach (string address in AddToList<Whitelist>(userid, addresses))
            {
                _changeLogService.AddToWhitelist(address, delegatedBy);
            }
        }

        public ICollection<Userlist> GetBlacklist(string userid)
        {
            return GetList<Blacklist>(userid);
        }

        public ICollection<Userlist> GetWhitelist(string userid)
        {
            return GetList<Whitelist>(userid);
        }

        public void RemoveFromBlacklist(string userid, string addresses, string delegatedBy = null)
        {
            foreach (string address in RemoveFromList<Blacklist>(userid, addresses))
            {
                _changeLogService.RemoveFromBlacklist(address, delegatedBy);
            }
        }

        public void RemoveFromWhitelist(string userid, string addresses, string delegatedBy = null)
        {
            foreach (string address in RemoveFromList<Whitelist>(userid, addresses))
            {
                _changeLogService.RemoveFromWhitelist(address, delegatedBy);
            }
        }

        /// <summary>
        /// The set returned by CreateSelector is case-insensitive, so removing the existing
        /// addresses ignores case too. Example: given "A@x;a@x;b@x" with "a@x" stored: the set
        /// keeps "A@x" and "b@x", the stored "a@x" removes "A@x", and only "b@x" is inserted and
        /// returned. The using declaration disposes the database at method end.
        /// </summary>
        private IEnumerable<string> AddToList<T>(string userid, string givenAddresses) where T : DBSchema.Userlist, new()
        {
            using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> dbAc = OpenDatabase(true);
            
            SellenorDBSelector selector = CreateSelector(userid, givenAddresses, out ICollection<string> col);
                            
            SellenorDBContext context = dbAc.DB.CreateContext();
                
            context.LoadEntities(out SellenorDBCollection<T> colUserlist, selector);

            // loop over all existing in database and remove addresses
            foreach (T element in colUserlist)
            {
                col.Remove(element.RestrictedAddress);
            }

            // loop over all addresses and insert into database
            foreach (string address in col)
            {
                // Each new entity is created in the same context and gets the owner and address
                // before UpdateEntity.
                var entry = Contexts.CreateInstance<T>(context);
                
                entry.OwnerAddress = userid;
                entry.RestrictedAddress = address;
                context.UpdateEntity(entry);
            }

            // Nothing is written before this commit, which happens inside the serializable
            // transaction started by OpenDatabase(true).
            dbAc.DB.Commit();
            return col;
        }

        /// <summary>
        /// Returns only non-deleted rows of the given owner, sorted by RestrictedAddress.
        /// </summary>
        private ICollection<Userlist> GetList<T>(string userid) where T : DBSchema.Userlist, new()
        {
            using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> dbAc = OpenDatabase(false);

            SellenorDBSelector selector = new SellenorDBSelector(true);
            selector.AddNode(SellenorDBFilter.F(DBSchema.Userlist.MemberSchema.Deleted, false));
            selector.AddNode(SellenorDBFilter.F(DBSchema.Userlist.MemberSchema.OwnerAddress, userid));
            selector.AddNode(SellenorDBSort.S(DBSchema.Userlist.MemberSchema.RestrictedAddress, true));

            SellenorDBContext context = dbAc.DB.CreateContext();

            context.LoadEntities(out SellenorDBCollection<T> colUserlist, selector);

            List<Userlist> result = new List<Userlist>();

            foreach (T element in colUserlist)
            {
                Userlist l = new Userlist();

                l.Fill(element, true);

                result.Add(l);
            }

            return result;
        }

        /// <summary>
        /// Deletes every matching row in one call and returns the whole deduplicated given set.
        /// Addresses that had no row are therefore still passed to the change log.
        /// </summary>
        private IEnumerable<string> RemoveFromList<T>(string userid, string givenAddresses) where T : DBSchema.Userlist, new()
        {
            using SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> dbAc = OpenDatabase(true);

            SellenorDBSelector selector = CreateSelector(userid, givenAddresses, out ICollection<string> col);

            dbAc.DB.Delete(new T().Schema, selector);

            dbAc.DB.Commit();

            return col;
        }

        /// <summary>
        /// Splitting drops empty entries, and the HashSet removes duplicates that differ only in
        /// case, keeping the first spelling. The selector ANDs not-deleted and owner with an OR
        /// bracket holding one equality filter per address. The set itself is handed back through
        /// col so callers work on the same deduplicated addresses. A null givenAddresses throws on
        /// Split.
        /// </summary>
        private SellenorDBSelector CreateSelector(string userid, string givenAddresses, out ICollection<string> col)
        {
            HashSet<string> hashSet = new HashSet<string>(givenAddresses.Split(SplitChars, StringSplitOptions.RemoveEmptyEntries), StringComparer.InvariantCultureIgnoreCase);

            SellenorDBSelector selector = new SellenorDBSelector(SellenorDBFilter.Binding.AND);
            selector.AddNode(SellenorDBFilter.F(DBSchema.Userlist.MemberSchema.Deleted, false));
            selector.AddNode(SellenorDBFilter.F(DBSchema.Userlist.MemberSchema.OwnerAddress, userid));
            SellenorDBFilter.Bracket bracket = new SellenorDBFilter.Bracket(SellenorDBFilter.Binding.OR);
            selector.AddNode(bracket);
            foreach (string address in hashSet)
            {
                bracket.AddNode(SellenorDBFilter.F(DBSchema.Userlist.MemberSchema.RestrictedAddress, address, SellenorDBFilter.Compare.EQ, false));
            }

            col = hashSet;
            return selector;
        }

        /// <summary>
        /// Registers the DBSchema root schema on the new database before opening it. Only writes
        /// pass transact=true and get a serializable transaction.
        /// </summary>
        private SellenorDBDatabaseAutoClose<SellenorDBDatabaseDB> OpenDatabase(bool transact)
        {
            SellenorDBDatabaseDB db = SellenorDBDatabaseDBServices.CreateDB(DatabaseServices.GetConfigByConnection(_connection));
            db.DisplayName = "User list";
            DBSchema.Root.RegisterSchema(db.SchemaSet);
            
            db.Open();

            if (transact)
            {
                db.StartTransaction(IsolationLevel.Serializable);
            }
            return db;
        }
    }
}
