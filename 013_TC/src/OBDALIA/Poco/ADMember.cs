/*
 * Carries one TC.ADMember record between the store and JSON in both directions. FillAutomatically
 * reads a stored record into the public fields, and ExportToGeminiObject writes them back onto a
 * stored record; each first runs the base class for the shared fields. Two sets of per-field flags
 * steer the copies: the Gemini2Poco flags skip fields on reading and the Poco2Gemini flags skip
 * them on writing. Each DeactivateAll method switches a whole set on at once. The record has no
 * links, so ExportReferencedObjects and the nested ReferenceObject only pass through to the base
 * class.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Transfer object for a stored TC.ADMember. Each data field is left out of the JSON when
    /// null, so a missing property and a null value read back the same.
    /// </summary>
    public class ADMember : SellenorDBEntityTC
    {
        /// <summary>
        /// All eight data fields start as null, so a freshly built object writes none of them to
        /// JSON and ExportToGeminiObject copies none of them to the store.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string Displayname;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string LDAP;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string Mail;

        /// <summary>
        /// Being nullable, an absent value stays distinct from 0, and export copies it only when
        /// HasValue is true.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public System.Nullable<long> EntryType;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string GUID;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string Server;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public string PrincipalName;

        /// <summary>
        /// Same pattern as EntryType: null means no value was given, and export then leaves the
        /// stored flag as it was.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]

        public System.Nullable<bool> IsArchiveMailbox;

        /// <summary>
        /// Copies the stored record into this object after the base fields. The cast throws if e is
        /// not a TC.ADMember. A field whose Gemini2Poco flag is set keeps its current value.
        /// Every other field is overwritten, with null when the record holds null.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            TC.ADMember o = (TC.ADMember)e;
            base.FillAutomatically(o, noid);
            // The flags are false by default, so each field is copied unless this class or a
            // subclass has set its flag, for example through DeactivateAllGemini2Poco.
            if (true != this.Displayname_Gemini2Poco_Ignore)
            {
                this.Displayname = o.Displayname;
            }
            if (true != this.LDAP_Gemini2Poco_Ignore)
            {
                this.LDAP = o.LDAP;
            }
            if (true != this.Mail_Gemini2Poco_Ignore)
            {
                this.Mail = o.Mail;
            }
            if (true != this.EntryType_Gemini2Poco_Ignore)
            {
                this.EntryType = o.EntryType;
            }
            if (true != this.GUID_Gemini2Poco_Ignore)
            {
                this.GUID = o.GUID;
            }
            if (true != this.Server_Gemini2Poco_Ignore)
            {
                this.Server = o.Server;
            }
            if (true != this.PrincipalName_Gemini2Poco_Ignore)
            {
                this.PrincipalName = o.PrincipalName;
            }
            if (true != this.IsArchiveMailbox_Gemini2Poco_Ignore)
            {
                this.IsArchiveMailbox = o.IsArchiveMailbox;
            }
            return;
        }

        /// <summary>
        /// This override handles no fields and returns at once; UnprotectAutomatically below does
        /// the same.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            return;
        }

        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            return;
        }

        /// <summary>
        /// Kept out of JSON, so the flag exists only on this object in memory and is neither sent
        /// nor received.
        /// </summary>
        [JsonIgnore]

        protected bool Displayname_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool LDAP_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool Mail_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool EntryType_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool GUID_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool Server_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool PrincipalName_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool IsArchiveMailbox_Gemini2Poco_Ignore
        {
            get; 
            set;
        }

        /// <summary>
        /// After this call a later FillAutomatically copies only the base fields. To copy just a
        /// few fields, call this first and then clear those fields' flags. The fill itself does not
        /// reset the flags.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.Displayname_Gemini2Poco_Ignore = true;
            this.LDAP_Gemini2Poco_Ignore = true;
            this.Mail_Gemini2Poco_Ignore = true;
            this.EntryType_Gemini2Poco_Ignore = true;
            this.GUID_Gemini2Poco_Ignore = true;
            this.Server_Gemini2Poco_Ignore = true;
            this.PrincipalName_Gemini2Poco_Ignore = true;
            this.IsArchiveMailbox_Gemini2Poco_Ignore = true;
            return;
        }

        /// <summary>
        /// Same pattern as the Gemini2Poco flags, but read by ExportToGeminiObject when writing to
        /// the store.
        /// </summary>
        [JsonIgnore]

        protected bool Displayname_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool LDAP_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool Mail_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool EntryType_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool GUID_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool Server_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool PrincipalName_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        [JsonIgnore]

        protected bool IsArchiveMailbox_Poco2Gemini_Ignore
        {
            get; 
            set;
        }

        /// <summary>
        /// After this call ExportToGeminiObject writes only what the base class writes.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.Displayname_Poco2Gemini_Ignore = true;
            this.LDAP_Poco2Gemini_Ignore = true;
            this.Mail_Poco2Gemini_Ignore = true;
            this.EntryType_Poco2Gemini_Ignore = true;
            this.GUID_Poco2Gemini_Ignore = true;
            this.Server_Poco2Gemini_Ignore = true;
            this.PrincipalName_Poco2Gemini_Ignore = true;
            this.IsArchiveMailbox_Poco2Gemini_Ignore = true;
            return;
        }

        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.ADMember o = (TC.ADMember)entity;
            base.ExportToGeminiObject(o);
            // A field is written only when its flag is clear and it holds a value, so a null
            // leaves the stored value as it was and this path cannot clear a field. Example: with
            // Mail null and Server set to "x", only o.Server changes.
            if ((false == this.Displayname_Poco2Gemini_Ignore) && (null != this.Displayname))
            {
                o.Displayname = this.Displayname;
            }
            if ((false == this.LDAP_Poco2Gemini_Ignore) && (null != this.LDAP))
            {
                o.LDAP = this.LDAP;
            }
            if ((false == this.Mail_Poco2Gemini_Ignore) && (null != this.Mail))
            {
                o.Mail = this.Mail;
            }
            if ((false == this.EntryType_Poco2Gemini_Ignore) && (this.EntryType.HasValue))
            {
                o.EntryType = this.EntryType.Value;
            }
            if ((false == this.GUID_Poco2Gemini_Ignore) && (null != this.GUID))
            {
                o.GUID = this.GUID;
            }
            if ((false == this.Server_Poco2Gemini_Ignore) && (null != this.Server))
            {
                o.Server = this.Server;
            }
            if ((false == this.PrincipalName_Poco2Gemini_Ignore) && (null != this.PrincipalName))
            {
                o.PrincipalName = this.PrincipalName;
            }
            if ((false == this.IsArchiveMailbox_Poco2Gemini_Ignore) && (this.IsArchiveMailbox.HasValue))
            {
                o.IsArchiveMailbox = this.IsArchiveMailbox.Value;
            }
            return;
        }

        /// <summary>
        /// Passes straight to the base; the cast still rejects a record of any other type.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.ADMember o = (TC.ADMember)entity;
            base.ExportReferencedObjects(ctx, o);
            return;
        }

        /// <summary>
        /// Reference form of this record; it carries only what the base reference type fills.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                TC.ADMember o = (TC.ADMember)e;
                base.FillAutomatically(o);
                return;
            }
        }
    }
}
