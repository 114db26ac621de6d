// Stand-in for the mail server's password manager: it keeps the entries it is sent, per password manager identifier, in a
// memory database and lists them back through the selector the web client sends (the format of SellenorDBSelector.Serialize).
// Entries for a recipient domain carry the flag RecipientIsDomain, for a recipient ConsiderRecipient, for sender and
// recipient both ConsiderSender and ConsiderRecipient: the flags the web client's lists select by.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Serializer.xml;
using MelvoRa.Mail.Msx.Remoting.Internal;
using Flags = TC.Root.PasswordEntryFlags;

namespace MailServer
{
    public partial class MailServerService
    {
        SellenorDBContext _passwords;

        SellenorDBContext Passwords()
        {
            if (_passwords != null) return _passwords;
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            return _passwords = db.CreateContext();
        }

        IEnumerable<TC.PasswordEntry> Entries(string manager)
        {
            Passwords().LoadEntities(out SellenorDBCollection<TC.PasswordEntry> all);
            return all.Where(e => manager == null || e.PwdMgrKey == manager);
        }

        TC.PasswordEntry Find(string manager, Flags flags, string sender, string recipient) =>
            Entries(manager).FirstOrDefault(e => e.Flags == (long)flags && e.Sender == (sender ?? "") && string.Join(";", e.Recipients) == recipient);

        // Add sets the password of the entry for these addresses (a new entry if there is none); create refuses an existing one.
        bool SetEntry(string manager, Flags flags, string sender, string recipient, string password, string sms, bool mayExist)
        {
            var entry = Find(manager, flags, sender, recipient);
            if (entry != null && !mayExist) return false;
            if (entry == null)
            {
                entry = Passwords().CreateInstance<TC.PasswordEntry>();
                entry.PwdMgrKey = manager;
                entry.Flags = (long)flags;
                entry.Sender = sender ?? "";
                entry.Recipients = new SellenorWStringArray(recipient, ";");
                entry.CreationDate = SellenorDateTime.Now;
            }
            entry.Password = password;
            entry.SMSRecipient = sms ?? "";
            Passwords().UpdateEntity(entry);
            return true;
        }

        bool UpdateEntry(string id, string manager, string sender, string recipient, string password, string sms)
        {
            var entry = Entries(manager).FirstOrDefault(e => e.ID.ToString() == id);
            if (entry == null) return false;
            if (sender != null) entry.Sender = sender;
            if (!string.IsNullOrEmpty(recipient)) entry.Recipients = new SellenorWStringArray(recipient, ";");
            if (!string.IsNullOrEmpty(password)) entry.Password = password;
            if (sms != null) entry.SMSRecipient = sms;
            Passwords().UpdateEntity(entry);
            return true;
        }

        // The entries the selector picks, as a document (without their passwords, which the lists do not show).
        string EntriesDocument(string manager, string selector)
        {
            var filter = Selector(selector);
            var db = SellenorDBDatabaseMemory.Create();
            TC.Root.RegisterSchema(db.SchemaSet);
            var ctx = db.CreateContext();
            foreach (var e in Entries(manager).Where(filter.Match))
            {
                var copy = ctx.CreateInstance<TC.PasswordEntry>();
                copy.PwdMgrKey = e.PwdMgrKey;
                copy.Flags = e.Flags;
                copy.Sender = e.Sender;
                copy.Recipients = e.Recipients;
                copy.SMSRecipient = e.SMSRecipient;
                copy.EMailIdentifier = e.EMailIdentifier;
                copy.CreationDate = e.CreationDate;
                copy.Obsolete = e.Obsolete;
                ctx.UpdateEntity(copy);
            }
            return SellenorDBSerializerXML.SerializeToString(ctx, new SellenorDBSerializerXML.Options());
        }

        // A selector read back from "limit;[AND;{2;True;Class:Column;==;data}&[OR;...]];sorter" (the filter part).
        static SellenorDBSelector Selector(string text)
        {
            var selector = new SellenorDBSelector();
            text = text ?? "";
            // Only the filter part is read: the limit before the first ';' and the sorter after
            // the filter are not applied, so every matching entry comes back in storage order.
            int at = text.IndexOf(';') + 1;
            if (at > 0 && at < text.Length && text[at] == '[') selector.AddNode(Bracket(text, ref at));
            return selector;
        }

        static SellenorDBFilter.Bracket Bracket(string text, ref int at)
        {
            int semi = text.IndexOf(';', at);
            var bracket = new SellenorDBFilter.Bracket((SellenorDBFilter.Binding)Enum.Parse(typeof(SellenorDBFilter.Binding), text.Substring(at + 1, semi - at - 1)));
            at = semi + 1;
            while (text[at] != ']')
            {
                bracket.AddNode(text[at] == '[' ? Bracket(text, ref at) : Node(text, ref at));
                if (text[at] == '&') at++;
            }
            at++;
            return bracket;
        }

        static readonly string[] Comparisons = { "<=", ">=", "==", "!=", "~=", "<", ">" };
        static readonly SellenorDBFilter.Compare[] Compares = { SellenorDBFilter.Compare.LE, SellenorDBFilter.Compare.GE, SellenorDBFilter.Compare.EQ, SellenorDBFilter.Compare.NE, SellenorDBFilter.Compare.LIKE, SellenorDBFilter.Compare.LT, SellenorDBFilter.Compare.GT };

        static SellenorDBFilter.SellenorDBFilterNode Node(string text, ref int at)
        {
            // {2;<case>;<class>:<column>;<comparison>;<data>}
            var parts = new List<string>();
            int start = at + 1;
            for (int i = 0; i < 4; i++) { int semi = text.IndexOf(';', start); parts.Add(text.Substring(start, semi - start)); start = semi + 1; }
            string data;
            if (text[start] == '"')
            {
                int end = start + 1;
                while (!(text[end] == '"' && (end + 1 >= text.Length || text[end + 1] != '"'))) end += text[end] == '"' ? 2 : 1;
                data = text.Substring(start + 1, end - start - 1).Replace("\"\"", "\"");
                start = end + 1;
            }
            else
            {
                int end = text.IndexOf('}', start);
                data = text.Substring(start, end - start);
                start = end;
            }
            at = start + 1;
            var className = parts[2].Split(':');
            Schemas.Value.FindSchemaByClassName(className[0], out SellenorRFLSchema schema);
            var element = schema.SE(className[1]);
            object value = data;
            if (element.Type == typeof(long)) value = long.Parse(data, CultureInfo.InvariantCulture);
            else if (element.Type == typeof(bool)) value = data == "1";
            return SellenorDBFilter.F(element, value, Compares[Array.IndexOf(Comparisons, parts[3])], bool.Parse(parts[1]));
        }

        static readonly Lazy<SellenorRFLSchemaSet> Schemas = new Lazy<SellenorRFLSchemaSet>(() => { var d = SellenorDBDatabaseMemory.Create(); TC.Root.RegisterSchema(d.SchemaSet); return d.SchemaSet; });

        public PwdMgmtAddEntryByDomResponse1 PwdMgmtAddEntryByDom(PwdMgmtAddEntryByDomRequest r) { var p = r.PwdMgmtAddEntryByDom; return Reply<PwdMgmtAddEntryByDomResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.RecipientIsDomain, null, p.domain, p.password, null, true)); }
        public PwdMgmtCreateEntryByDomResponse1 PwdMgmtCreateEntryByDom(PwdMgmtCreateEntryByDomRequest r) { var p = r.PwdMgmtCreateEntryByDom; return Reply<PwdMgmtCreateEntryByDomResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.RecipientIsDomain, null, p.domain, p.password, null, false)); }
        public PwdMgmtUpdateEntryByDomResponse1 PwdMgmtUpdateEntryByDom(PwdMgmtUpdateEntryByDomRequest r) { var p = r.PwdMgmtUpdateEntryByDom; return Reply<PwdMgmtUpdateEntryByDomResponse1>(UpdateEntry(p.pwdIdentifier, p.pwdMgrIdentifier, null, p.domain, p.password, null)); }
        public PwdMgmtAddEntryByRecSMSResponse1 PwdMgmtAddEntryByRecSMS(PwdMgmtAddEntryByRecSMSRequest r) { var p = r.PwdMgmtAddEntryByRecSMS; return Reply<PwdMgmtAddEntryByRecSMSResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.ConsiderRecipient, null, p.recipient, p.password, p.smsRecipient, true)); }
        public PwdMgmtCreateEntryByRecSMSResponse1 PwdMgmtCreateEntryByRecSMS(PwdMgmtCreateEntryByRecSMSRequest r) { var p = r.PwdMgmtCreateEntryByRecSMS; return Reply<PwdMgmtCreateEntryByRecSMSResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.ConsiderRecipient, null, p.recipient, p.password, p.smsRecipient, false)); }
        public PwdMgmtUpdateEntryByRecSMSResponse1 PwdMgmtUpdateEntryByRecSMS(PwdMgmtUpdateEntryByRecSMSRequest r) { var p = r.PwdMgmtUpdateEntryByRecSMS; return Reply<PwdMgmtUpdateEntryByRecSMSResponse1>(UpdateEntry(p.pwdIdentifier, p.pwdMgrIdentifier, null, p.recipient, p.password, p.smsRecipient)); }
        public PwdMgmtAddEntryBySndRecSMSResponse1 PwdMgmtAddEntryBySndRecSMS(PwdMgmtAddEntryBySndRecSMSRequest r) { var p = r.PwdMgmtAddEntryBySndRecSMS; return Reply<PwdMgmtAddEntryBySndRecSMSResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.ConsiderSender | Flags.ConsiderRecipient, p.sender, p.recipient, p.password, p.smsRecipient, true)); }
        public PwdMgmtCreateEntryBySndRecSMSResponse1 PwdMgmtCreateEntryBySndRecSMS(PwdMgmtCreateEntryBySndRecSMSRequest r) { var p = r.PwdMgmtCreateEntryBySndRecSMS; return Reply<PwdMgmtCreateEntryBySndRecSMSResponse1>(SetEntry(p.pwdMgrIdentifier, Flags.ConsiderSender | Flags.ConsiderRecipient, p.sender, p.recipient, p.password, p.smsRecipient, false)); }
        public PwdMgmtUpdateEntryBySndRecSMSResponse1 PwdMgmtUpdateEntryBySndRecSMS(PwdMgmtUpdateEntryBySndRecSMSRequest r) { var p = r.PwdMgmtUpdateEntryBySndRecSMS; return Reply<PwdMgmtUpdateEntryBySndRecSMSResponse1>(UpdateEntry(p.pwdIdentifier, p.pwdMgrIdentifier, p.sender, p.recipient, p.password, p.smsRecipient)); }
        public PwdMgmtGetEntriesResponse1 PwdMgmtGetEntries(PwdMgmtGetEntriesRequest r) => Reply<PwdMgmtGetEntriesResponse1>(EntriesDocument(null, r.PwdMgmtGetEntries.selector));
        public PwdMgmtGetEntriesByMgrResponse1 PwdMgmtGetEntriesByMgr(PwdMgmtGetEntriesByMgrRequest r) => Reply<PwdMgmtGetEntriesByMgrResponse1>(EntriesDocument(r.PwdMgmtGetEntriesByMgr.pwdMgrIdentifier, r.PwdMgmtGetEntriesByMgr.selector));

        // Deleting marks the selected entries obsolete; purging removes them.
        public PwdMgmtDeleteEntriesResponse1 PwdMgmtDeleteEntries(PwdMgmtDeleteEntriesRequest r)
        {
            var p = r.PwdMgmtDeleteEntries;
            foreach (var e in Entries(p.pwdMgrIdentifier).Where(Selector(p.selector).Match).ToList())
            {
                if (p.purge) Passwords().DeleteEntity(e);
                else { e.Obsolete = true; Passwords().UpdateEntity(e); }
            }
            return Reply<PwdMgmtDeleteEntriesResponse1>(true);
        }
    }
}
