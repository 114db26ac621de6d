using TC;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// Represents a PwdMgmt object.
    /// </summary>
    public class PwdMgmt : SellenorDBEntityTC
    {
        /// <summary>
        /// The DisplayName property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName;

        /// <summary>
        /// The Identifier property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Identifier;

        /// <summary>
        /// The NotificationType property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? NotificationType;

        /// <summary>
        /// The DeleteOldPasswords property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? DeleteOldPasswords;

        /// <summary>
        /// The DeleteObsoleteOnly property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? DeleteObsoleteOnly;

        /// <summary>
        /// The MaxAgeDays property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? MaxAgeDays;

        /// <summary>
        /// The RegenerateDays property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? RegenerateDays;

        /// <summary>
        /// The RegeneratePasswords property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? RegeneratePasswords;

        /// <summary>
        /// The DenyAccessForSender property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? DenyAccessForSender;

        /// <summary>
        /// The DenyAccessForRecipients property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? DenyAccessForRecipients;

        /// <summary>
        /// The ExplicitAccessList property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<string> ExplicitAccessList;

        /// <summary>
        /// The LNDReqMailAddress property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string LNDReqMailAddress;

        /// <summary>
        /// The Path property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Path;

        /// <summary>
        /// The Comment property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment;

        /// <summary>
        /// The PostProcessPwdReq property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? PostProcessPwdReq;

        /// <summary>
        /// The UseAltSenderAddress property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? UseAltSenderAddress;

        /// <summary>
        /// The AltSenderAddress property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AltSenderAddress;

        /// <summary>
        /// The VerifyRecipient property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? VerifyRecipient;

        /// <summary>
        /// The IgnoreComplexOnManSet property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? IgnoreComplexOnManSet;

        /// <summary>
        /// The UseSqlite property.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? UseSqlite;

        /// <summary>
        /// The PasswordNotificationTpl object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NotificationTPL PasswordNotificationTpl;

        /// <summary>
        /// The PasswordNotificationTpl reference object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public NotificationTPL.ReferenceObject PasswordNotificationTpl_Ref;

        /// <summary>
        /// The Database object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DBConnection Database;

        /// <summary>
        /// The Database reference object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject Database_Ref;

        /// <summary>
        /// The Complexity object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PwdMgmtComplex Complexity;

        /// <summary>
        /// The Complexity reference object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public PwdMgmtComplex.ReferenceObject Complexity_Ref;

        /// <summary>
        /// The JobConfigs collection.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<PwdMgmtJob> JobConfigs;

        /// <summary>
        /// The JobConfigs reference object.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<PwdMgmtJob.ReferenceObject> JobConfigs_Ref;

        /// <summary>
        /// Initializes a new instance of the <see cref="PwdMgmt" /> class
        /// using the provided <see cref="TC.PwdMgmt" />.
        /// </summary>
        /// <param name="p">The TC.PwdMgmt object to build the new <see cref="PwdMgmt" /> object from.</param>
        /// <param name="noid">Is no id import?.</param>
        public PwdMgmt(TC.PwdMgmt p, bool noid)
            : this()
        {
            // Chaining to the parameterless constructor first means the ignore flags and
            // reference-handling maps are already set when Fill runs. Setting them after Fill
            // would not affect the values already copied.
            Fill(p, noid);
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="PwdMgmt" /> class.
        /// </summary>
        public PwdMgmt()
        {
            // The constructor turns off the record-to-object copy for DenyAccessForRecipients,
            // DenyAccessForSender, ExplicitAccessList and LNDReqMailAddress. A filled object
            // leaves these four null, and JSON output omits them. The matching Poco2Gemini flags
            // stay off, so ExportToGeminiObject still writes any of the four that a caller sets to
            // a non-null value.
            DenyAccessForRecipients_Gemini2Poco_Ignore = true;
            DenyAccessForSender_Gemini2Poco_Ignore = true;
            ExplicitAccessList_Gemini2Poco_Ignore = true;
            LNDReqMailAddress_Gemini2Poco_Ignore = true;
            // A non-null ImportInfo makes import build a full embedded object and pass this info
            // down to its own fill. Complexity and JobConfigs are imported this way; Database and
            // PasswordNotificationTpl stay references.
            ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] = new ImportInfo();
            // A present key with a null value means "handle as a reference". The member is read
            // into Database_Ref rather than Database. Removing the key is different: import then
            // skips the member entirely, and Protect and Unprotect fall through to the export map.
            ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] = null;
            ImportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs] = new ImportInfo();
            ImportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] = null;
            // Complexity is the only member exported as containment. Database and
            // PasswordNotificationTpl are exported through their _Ref fields.
            ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] = ExportInfo.CreateContainment();
            ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] = null;
            // JobConfigs gets no entry in ExportReferenceHandling. ExportReferencedObjects
            // therefore skips it: neither JobConfigs nor JobConfigs_Ref is written back, even
            // though the import map has an entry for it.
            ExportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] = null;
    
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="PwdMgmt.ReferenceObject" /> class
        /// using the provided values from <see cref="PwdMgmt" />.
        /// </summary>
        /// <returns>Returns a new Poco PwdMgmt.ReferenceObject object</returns>
        public ReferenceObject AsReferenceObject()
        {
            // The reference object holds the ID and DisplayName as they are at the time of the
            // call. Later changes to this object do not reach it.
            return new ReferenceObject(this);
        }
    
        /// <summary>
        /// Fill the properties of this POCO object with the values of the Gemini object.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if e is not a TC.PwdMgmt. Callers must
            // pass the matching record type.
            TC.PwdMgmt gemobj = (TC.PwdMgmt)e;
            
            // Base members are filled before this type's members, so values set here win over
            // anything the base fill touches.
            base.FillAutomatically(gemobj, noid);
            if (!DisplayName_Gemini2Poco_Ignore)
            {
                DisplayName = gemobj.DisplayName;
            }
            if (!Identifier_Gemini2Poco_Ignore)
            {
                Identifier = gemobj.Identifier;
            }
            if (!NotificationType_Gemini2Poco_Ignore)
            {
                NotificationType = gemobj.NotificationType;
            }
            if (!DeleteOldPasswords_Gemini2Poco_Ignore)
            {
                DeleteOldPasswords = gemobj.DeleteOldPasswords;
            }
            if (!DeleteObsoleteOnly_Gemini2Poco_Ignore)
            {
                DeleteObsoleteOnly = gemobj.DeleteObsoleteOnly;
            }
            if (!MaxAgeDays_Gemini2Poco_Ignore)
            {
                MaxAgeDays = gemobj.MaxAgeDays;
            }
            if (!RegenerateDays_Gemini2Poco_Ignore)
            {
                RegenerateDays = gemobj.RegenerateDays;
            }
            if (!RegeneratePasswords_Gemini2Poco_Ignore)
            {
                RegeneratePasswords = gemobj.RegeneratePasswords;
            }
            if (!DenyAccessForSender_Gemini2Poco_Ignore)
            {
                DenyAccessForSender = gemobj.DenyAccessForSender;
            }
            if (!DenyAccessForRecipients_Gemini2Poco_Ignore)
            {
                DenyAccessForRecipients = gemobj.DenyAccessForRecipients;
            }
            if (!ExplicitAccessList_Gemini2Poco_Ignore)
            {
                // With the constructor's defaults this line is never reached. The access list is
                // converted from the record's string array only after the flag is cleared.
                ExplicitAccessList = PocoEntity.ConvertSellenorWStringArray(gemobj.ExplicitAccessList);
            }
            if (!LNDReqMailAddress_Gemini2Poco_Ignore)
            {
                LNDReqMailAddress = gemobj.LNDReqMailAddress;
            }
            if (!Path_Gemini2Poco_Ignore)
            {
                Path = gemobj.Path;
            }
            if (!Comment_Gemini2Poco_Ignore)
            {
                Comment = gemobj.Comment;
            }
            if (!PostProcessPwdReq_Gemini2Poco_Ignore)
            {
                PostProcessPwdReq = gemobj.PostProcessPwdReq;
            }
            if (!UseAltSenderAddress_Gemini2Poco_Ignore)
            {
                UseAltSenderAddress = gemobj.UseAltSenderAddress;
            }
            if (!AltSenderAddress_Gemini2Poco_Ignore)
            {
                AltSenderAddress = gemobj.AltSenderAddress;
            }
            if (!VerifyRecipient_Gemini2Poco_Ignore)
            {
                VerifyRecipient = gemobj.VerifyRecipient;
            }
            if (!IgnoreComplexOnManSet_Gemini2Poco_Ignore)
            {
                IgnoreComplexOnManSet = gemobj.IgnoreComplexOnManSet;
            }
            if (!UseSqlite_Gemini2Poco_Ignore)
            {
                UseSqlite = gemobj.UseSqlite;
            }
            
            // A missing key skips the member entirely. A present key with a null value imports it
            // as a reference.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl))
            {
                // When the record has no template, neither field is assigned, so both keep
                // whatever value they had before the fill.
                if (gemobj.PasswordNotificationTpl != null)
                {
                    var importInfo = ImportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl];
                    // A null info fills only PasswordNotificationTpl_Ref; PasswordNotificationTpl
                    // is left untouched. A non-null info fills only the embedded object. At most
                    // one of the pair is set per import.
                    if (importInfo == null)
                    {
                        PasswordNotificationTpl_Ref = new NotificationTPL.ReferenceObject();
                        PasswordNotificationTpl_Ref.Fill(gemobj.PasswordNotificationTpl);
                    }
                    else
                    {
                        PasswordNotificationTpl = new NotificationTPL();
                        PasswordNotificationTpl.FillEmbedded(gemobj.PasswordNotificationTpl, noid, ImportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl]);
                    }
                }
            }
            // When the record has no database connection, both Database and Database_Ref keep
            // their prior values.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database))
            {
                if (gemobj.Database != null)
                {
                    var importInfo = ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Database];
                    if (importInfo == null)
                    {
                        Database_Ref = new DBConnection.ReferenceObject();
                        Database_Ref.Fill(gemobj.Database);
                    }
                    else
                    {
                        Database = new DBConnection();
                        Database.FillEmbedded(gemobj.Database, noid, ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Database]);
                    }
                }
            }
            // Complexity is mapped to a non-null ImportInfo by default, so this normally builds an
            // embedded PwdMgmtComplex.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity))
            {
                if (gemobj.Complexity != null)
                {
                    var importInfo = ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity];
                    if (importInfo == null)
                    {
                        Complexity_Ref = new PwdMgmtComplex.ReferenceObject();
                        Complexity_Ref.Fill(gemobj.Complexity);
                    }
                    else
                    {
                        Complexity = new PwdMgmtComplex();
                        Complexity.FillEmbedded(gemobj.Complexity, noid, ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity]);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
            {
                // An empty collection sets neither JobConfigs nor JobConfigs_Ref. Both stay null
                // and are left out of JSON output rather than written as an empty list.
                if (gemobj.JobConfigs.Count > 0)
                {
                    var importInfo = ImportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs];
                    if (importInfo == null)
                    {
                        // A new list replaces any earlier JobConfigs_Ref rather than appending to
                        // it. Order follows the record's collection.
                        JobConfigs_Ref = new List<PwdMgmtJob.ReferenceObject>();
                        foreach (var element in gemobj.JobConfigs)
                        {
                            var refObj = new PwdMgmtJob.ReferenceObject();
                            refObj.Fill(element);
                            JobConfigs_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        // A new list replaces any earlier JobConfigs. Every element is filled with
                        // the same ImportInfo as the parent member.
                        JobConfigs = new List<PwdMgmtJob>();
                        foreach (var element in gemobj.JobConfigs)
                        {
                            var pocObj = new PwdMgmtJob();
                            // noid is passed through unchanged, so embedded jobs follow the same
                            // identity rule as this object.
                            pocObj.FillEmbedded(element, noid, ImportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs]);
                            JobConfigs.Add(pocObj);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Protects the automatically.
        /// </summary>
        /// <param name="dataProtector">The data protector.</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The import map is checked first, and the export map only when the member has no
            // import key. With the constructor's defaults all four members have import keys, so
            // the export branches are reached only after a key is removed from
            // ImportReferenceHandling.
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] != null) {
                    // Only embedded objects are passed to Protect. A member handled by reference
                    // (null info) is skipped, and so is its _Ref field.
                    PasswordNotificationTpl?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] != null) {
                    PasswordNotificationTpl?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] != null) {
                    Database?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] != null) {
                    Database?.Protect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] != null) {
                    Complexity?.Protect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] != null) {
                    Complexity?.Protect(dataProtector);
                }
            }
            // A null JobConfigs list skips both maps. Elements use ?. because a deserialized list
            // can contain null entries.
            if (JobConfigs != null) {
                
                if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
                {
                    if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs] != null)
                    {
                        foreach (var element in JobConfigs)
                        {
                            // Protection runs per element, so each job applies its own rules for
                            // what it protects.
                            element?.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
                {
                    if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs] != null)
                    {
                        foreach (var element in JobConfigs)
                        {
                            element?.Protect(dataProtector);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unprotects the automatically.
        /// </summary>
        /// <param name="dataProtector">The data protector.</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // This must make the same map decisions as ProtectAutomatically, so that every member
            // protected there is unprotected here. Changing either map between the two calls would
            // leave a member protected or unprotect one that never was.
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] != null) {
                    PasswordNotificationTpl?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl] != null) {
                    PasswordNotificationTpl?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] != null) {
                    Database?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Database] != null) {
                    Database?.Unprotect(dataProtector);
                }
            }
            if(ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity)) {
                
                if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] != null) {
                    Complexity?.Unprotect(dataProtector);
                }
            } else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity)) {
                if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity] != null) {
                    Complexity?.Unprotect(dataProtector);
                }
            }
            if (JobConfigs != null) {
                
                if (ImportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
                {
                    if (ImportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs] != null)
                    {
                        foreach (var element in JobConfigs)
                        {
                            element?.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
                {
                    if (ExportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs] != null)
                    {
                        foreach (var element in JobConfigs)
                        {
                            element?.Unprotect(dataProtector);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether DisplayName the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Identifier the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Identifier_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether NotificationType the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool NotificationType_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DeleteOldPasswords the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DeleteOldPasswords_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DeleteObsoleteOnly the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DeleteObsoleteOnly_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether MaxAgeDays the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool MaxAgeDays_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether RegenerateDays the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool RegenerateDays_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether RegeneratePasswords the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool RegeneratePasswords_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DenyAccessForSender the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DenyAccessForSender_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DenyAccessForRecipients the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DenyAccessForRecipients_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether ExplicitAccessList the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool ExplicitAccessList_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether LNDReqMailAddress the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool LNDReqMailAddress_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Path the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Path_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Comment the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether PostProcessPwdReq the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool PostProcessPwdReq_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether UseAltSenderAddress the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool UseAltSenderAddress_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether AltSenderAddress the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool AltSenderAddress_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether VerifyRecipient the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool VerifyRecipient_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether IgnoreComplexOnManSet the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool IgnoreComplexOnManSet_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether UseSqlite the Gemini2Poco transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool UseSqlite_Gemini2Poco_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Deactivates all Gemini2Poco transfer.
        /// </summary>
        
        protected void DeactivateAllGemini2Poco()
        {
            // Only the scalar copies are turned off. Linked members are governed by
            // ImportReferenceHandling and still load unless their keys are removed.
            DisplayName_Gemini2Poco_Ignore = true;
            Identifier_Gemini2Poco_Ignore = true;
            NotificationType_Gemini2Poco_Ignore = true;
            DeleteOldPasswords_Gemini2Poco_Ignore = true;
            DeleteObsoleteOnly_Gemini2Poco_Ignore = true;
            MaxAgeDays_Gemini2Poco_Ignore = true;
            RegenerateDays_Gemini2Poco_Ignore = true;
            RegeneratePasswords_Gemini2Poco_Ignore = true;
            DenyAccessForSender_Gemini2Poco_Ignore = true;
            DenyAccessForRecipients_Gemini2Poco_Ignore = true;
            ExplicitAccessList_Gemini2Poco_Ignore = true;
            LNDReqMailAddress_Gemini2Poco_Ignore = true;
            Path_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            PostProcessPwdReq_Gemini2Poco_Ignore = true;
            UseAltSenderAddress_Gemini2Poco_Ignore = true;
            AltSenderAddress_Gemini2Poco_Ignore = true;
            VerifyRecipient_Gemini2Poco_Ignore = true;
            IgnoreComplexOnManSet_Gemini2Poco_Ignore = true;
            UseSqlite_Gemini2Poco_Ignore = true;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DisplayName the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Identifier the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Identifier_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether NotificationType the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool NotificationType_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DeleteOldPasswords the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DeleteOldPasswords_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DeleteObsoleteOnly the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DeleteObsoleteOnly_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether MaxAgeDays the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool MaxAgeDays_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether RegenerateDays the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool RegenerateDays_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether RegeneratePasswords the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool RegeneratePasswords_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DenyAccessForSender the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DenyAccessForSender_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether DenyAccessForRecipients the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DenyAccessForRecipients_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether ExplicitAccessList the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool ExplicitAccessList_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether LNDReqMailAddress the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool LNDReqMailAddress_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Path the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Path_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether Comment the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether PostProcessPwdReq the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool PostProcessPwdReq_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether UseAltSenderAddress the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool UseAltSenderAddress_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether AltSenderAddress the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool AltSenderAddress_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether VerifyRecipient the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool VerifyRecipient_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether IgnoreComplexOnManSet the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool IgnoreComplexOnManSet_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Gets or sets a value indicating whether UseSqlite the Poco2Gemini transfer is ignored.
        /// </summary>
        /// <value><c>true</c> if Ignore; otherwise, <c>false</c>.</value>
        [Newtonsoft.Json.JsonIgnore]
        protected bool UseSqlite_Poco2Gemini_Ignore
        {
            get;
            set;
        }
    
        /// <summary>
        /// Deactivates all Poco2Gemini transfer.
        /// </summary>
        
        protected void DeactivateAllPoco2Gemini()
        {
            // Only ExportToGeminiObject is affected. ExportReferencedObjects still writes linked
            // members according to ExportReferenceHandling.
            DisplayName_Poco2Gemini_Ignore = true;
            Identifier_Poco2Gemini_Ignore = true;
            NotificationType_Poco2Gemini_Ignore = true;
            DeleteOldPasswords_Poco2Gemini_Ignore = true;
            DeleteObsoleteOnly_Poco2Gemini_Ignore = true;
            MaxAgeDays_Poco2Gemini_Ignore = true;
            RegenerateDays_Poco2Gemini_Ignore = true;
            RegeneratePasswords_Poco2Gemini_Ignore = true;
            DenyAccessForSender_Poco2Gemini_Ignore = true;
            DenyAccessForRecipients_Poco2Gemini_Ignore = true;
            ExplicitAccessList_Poco2Gemini_Ignore = true;
            LNDReqMailAddress_Poco2Gemini_Ignore = true;
            Path_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            PostProcessPwdReq_Poco2Gemini_Ignore = true;
            UseAltSenderAddress_Poco2Gemini_Ignore = true;
            AltSenderAddress_Poco2Gemini_Ignore = true;
            VerifyRecipient_Poco2Gemini_Ignore = true;
            IgnoreComplexOnManSet_Poco2Gemini_Ignore = true;
            UseSqlite_Poco2Gemini_Ignore = true;
        }
    
        /// <summary>
        /// Transfers the Poco properties to the Gemini object. This function is used to update a database object with the values from the Poco object.
        /// </summary>
        /// <param name="entity">The Gemini object until to transfer the Poco properties.</param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException if entity is not a TC.PwdMgmt.
            TC.PwdMgmt geminiObject = (TC.PwdMgmt)entity;
            
            // Base members are written before this type's members.
            base.ExportToGeminiObject(geminiObject);
            // A null field means "keep the stored value", so a null cannot clear anything on the
            // record. Example: MaxAgeDays = null and RegenerateDays = 30 writes RegenerateDays as
            // 30 and leaves the stored MaxAgeDays as it was. A JSON body that omits a field
            // behaves the same way.
            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                geminiObject.DisplayName = DisplayName;
            }
            if (!Identifier_Poco2Gemini_Ignore && Identifier != null)
            {
                geminiObject.Identifier = Identifier;
            }
            if (!NotificationType_Poco2Gemini_Ignore && NotificationType != null)
            {
                // The cast cannot throw here, because the same condition has already ruled out
                // null.
                geminiObject.NotificationType = (long)NotificationType;
            }
            if (!DeleteOldPasswords_Poco2Gemini_Ignore && DeleteOldPasswords != null)
            {
                geminiObject.DeleteOldPasswords = (long)DeleteOldPasswords;
            }
            if (!DeleteObsoleteOnly_Poco2Gemini_Ignore && DeleteObsoleteOnly != null)
            {
                geminiObject.DeleteObsoleteOnly = (bool)DeleteObsoleteOnly;
            }
            if (!MaxAgeDays_Poco2Gemini_Ignore && MaxAgeDays != null)
            {
                geminiObject.MaxAgeDays = (long)MaxAgeDays;
            }
            if (!RegenerateDays_Poco2Gemini_Ignore && RegenerateDays != null)
            {
                geminiObject.RegenerateDays = (long)RegenerateDays;
            }
            if (!RegeneratePasswords_Poco2Gemini_Ignore && RegeneratePasswords != null)
            {
                geminiObject.RegeneratePasswords = (bool)RegeneratePasswords;
            }
            if (!DenyAccessForSender_Poco2Gemini_Ignore && DenyAccessForSender != null)
            {
                geminiObject.DenyAccessForSender = (bool)DenyAccessForSender;
            }
            if (!DenyAccessForRecipients_Poco2Gemini_Ignore && DenyAccessForRecipients != null)
            {
                geminiObject.DenyAccessForRecipients = (bool)DenyAccessForRecipients;
            }
            if (!ExplicitAccessList_Poco2Gemini_Ignore && ExplicitAccessList != null)
            {
                // A non-null empty list is still written, so it replaces the stored access list
                // with an empty one. Only null leaves it untouched.
                geminiObject.ExplicitAccessList = PocoEntity.ConvertSellenorWStringArray(ExplicitAccessList);
            }
            if (!LNDReqMailAddress_Poco2Gemini_Ignore && LNDReqMailAddress != null)
            {
                geminiObject.LNDReqMailAddress = LNDReqMailAddress;
            }
            if (!Path_Poco2Gemini_Ignore && Path != null)
            {
                geminiObject.Path = Path;
            }
            if (!Comment_Poco2Gemini_Ignore && Comment != null)
            {
                geminiObject.Comment = Comment;
            }
            if (!PostProcessPwdReq_Poco2Gemini_Ignore && PostProcessPwdReq != null)
            {
                geminiObject.PostProcessPwdReq = (bool)PostProcessPwdReq;
            }
            if (!UseAltSenderAddress_Poco2Gemini_Ignore && UseAltSenderAddress != null)
            {
                geminiObject.UseAltSenderAddress = (bool)UseAltSenderAddress;
            }
            if (!AltSenderAddress_Poco2Gemini_Ignore && AltSenderAddress != null)
            {
                geminiObject.AltSenderAddress = AltSenderAddress;
            }
            if (!VerifyRecipient_Poco2Gemini_Ignore && VerifyRecipient != null)
            {
                geminiObject.VerifyRecipient = (bool)VerifyRecipient;
            }
            if (!IgnoreComplexOnManSet_Poco2Gemini_Ignore && IgnoreComplexOnManSet != null)
            {
                geminiObject.IgnoreComplexOnManSet = (bool)IgnoreComplexOnManSet;
            }
            if (!UseSqlite_Poco2Gemini_Ignore && UseSqlite != null)
            {
                geminiObject.UseSqlite = (bool)UseSqlite;
            }
        }
    
        /// <summary>
        /// Exports as reference objects.
        /// </summary>
        /// <param name="ctx">The context.</param> 
        /// <param name="entity">The entity.</param> 
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException if entity is not a TC.PwdMgmt.
            TC.PwdMgmt geminiObject = (TC.PwdMgmt)entity;
            
            // Base references are exported before this type's members.
            base.ExportReferencedObjects(ctx, geminiObject);
            
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.PasswordNotificationTpl))
            {
                var exportInfo = ExportReferenceHandling[TC.PwdMgmt.MemberSchema.PasswordNotificationTpl];
                
                // In object mode only the embedded field is exported. A
                // PasswordNotificationTpl_Ref set at the same time is ignored, and a null object
                // means nothing is written for this member.
                if (exportInfo != null)
                {
                    if (PasswordNotificationTpl != null)
                    {
                        // The change-log entry is recorded before the object is written to the
                        // record. Both calls receive the same member key, so they must stay
                        // paired.
                        Services.SetChangeLogObject(this, TC.PwdMgmt.MemberSchema.PasswordNotificationTpl, PasswordNotificationTpl, exportInfo.LogAsReference);
                        Services.SetSingleObject<NotificationTPL, TC.NotificationTPL>(
                                   ctx, PasswordNotificationTpl, geminiObject, TC.PwdMgmt.MemberSchema.PasswordNotificationTpl, IsCreating(geminiObject), exportInfo);
                    }
                }
                else
                {
                    // In reference mode only the _Ref field counts. An embedded
                    // PasswordNotificationTpl set here is silently dropped.
                    if (PasswordNotificationTpl_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.PwdMgmt.MemberSchema.PasswordNotificationTpl, PasswordNotificationTpl_Ref);
                        Services.SetSingleReference<NotificationTPL.ReferenceObject, TC.NotificationTPL>(ctx, 
                                   PasswordNotificationTpl_Ref, geminiObject, TC.PwdMgmt.MemberSchema.PasswordNotificationTpl);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Database))
            {
                var exportInfo = ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Database];
                
                if (exportInfo != null)
                {
                    if (Database != null)
                    {
                        // The Database member follows the same pairing rule: log first, then
                        // write. Only the embedded object is used in this branch.
                        Services.SetChangeLogObject(this, TC.PwdMgmt.MemberSchema.Database, Database, exportInfo.LogAsReference);
                        Services.SetSingleObject<DBConnection, TC.DBConnection>(
                                   ctx, Database, geminiObject, TC.PwdMgmt.MemberSchema.Database, IsCreating(geminiObject), exportInfo);
                    }
                }
                else
                {
                    // Database is mapped to null by default, so the connection is normally linked
                    // through Database_Ref and its own contents are not written.
                    if (Database_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.PwdMgmt.MemberSchema.Database, Database_Ref);
                        Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, 
                                   Database_Ref, geminiObject, TC.PwdMgmt.MemberSchema.Database);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.Complexity))
            {
                var exportInfo = ExportReferenceHandling[TC.PwdMgmt.MemberSchema.Complexity];
                
                if (exportInfo != null)
                {
                    if (Complexity != null)
                    {
                        // Complexity is exported as containment by default, so this branch is the
                        // one normally taken for it.
                        Services.SetChangeLogObject(this, TC.PwdMgmt.MemberSchema.Complexity, Complexity, exportInfo.LogAsReference);
                        Services.SetSingleObject<PwdMgmtComplex, TC.PwdMgmtComplex>(
                                   ctx, Complexity, geminiObject, TC.PwdMgmt.MemberSchema.Complexity, IsCreating(geminiObject), exportInfo);
                    }
                }
                else
                {
                    if (Complexity_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.PwdMgmt.MemberSchema.Complexity, Complexity_Ref);
                        Services.SetSingleReference<PwdMgmtComplex.ReferenceObject, TC.PwdMgmtComplex>(ctx, 
                                   Complexity_Ref, geminiObject, TC.PwdMgmt.MemberSchema.Complexity);
                    }
                }
            }
            // With the constructor's defaults this condition is false, because JobConfigs has no
            // export entry.
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmt.MemberSchema.JobConfigs))
            {
                var exportInfo = ExportReferenceHandling[TC.PwdMgmt.MemberSchema.JobConfigs];
                
                if (exportInfo != null)
                {
                    if (JobConfigs != null)
                    {
                        // The whole list is logged and written in one call. Elements are passed as
                        // they stand, without a per-element null check here.
                        Services.SetChangeLogObject<PwdMgmt, PwdMgmtJob>(this, TC.PwdMgmt.MemberSchema.JobConfigs, JobConfigs, exportInfo.LogAsReference);
                        Services.SetMultiObject<PwdMgmtJob, TC.PwdMgmtJob>(
                                   ctx, JobConfigs, geminiObject, TC.PwdMgmt.MemberSchema.JobConfigs, IsCreating(geminiObject), exportInfo);
                        // This block is the last one in the method, so the return ends nothing
                        // early today. Any step added below it would be skipped whenever
                        // JobConfigs is exported as objects.
                        return;
                    }
                }
                else
                {
                    if (JobConfigs_Ref != null)
                    {
                        Services.SetChangeLogReference<PwdMgmt, PwdMgmtJob.ReferenceObject>(this, TC.PwdMgmt.MemberSchema.JobConfigs, JobConfigs_Ref);
                        Services.SetMultiReference<PwdMgmtJob.ReferenceObject, TC.PwdMgmtJob>(ctx, 
                                   JobConfigs_Ref, geminiObject, TC.PwdMgmt.MemberSchema.JobConfigs);
                    }
                }
            }
        }
    
        /// <summary>
        /// Klasse PwdMgmt.ReferenceObject
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ReferenceObject" /> class.
            /// </summary>
            public ReferenceObject()
            {
            }
    
            /// <summary>
            /// Initializes a new instance of the <see cref="ReferenceObject" /> class
            /// using the provided <see cref="PwdMgmt" />.
            /// </summary>
            /// <param name="passwordManager">The <see cref="PwdMgmt" /> object to build the new <see cref="PwdMgmt.ReferenceObject" /> object from.</param>
            public ReferenceObject(PwdMgmt passwordManager)
            {
                // Only the ID and DisplayName are carried; every setting and linked member is left
                // out.
                ObjectID = passwordManager.ID;
                DisplayName = passwordManager.DisplayName;
            }
    
            /// <summary>
            /// Fill the properties of this POCO object with the values of the Gemini object.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.PwdMgmt gemobj = (TC.PwdMgmt)e;
            
                base.FillAutomatically(gemobj);
                // The display name is set after the base fill, so this value wins over anything
                // the base sets for it.
                DisplayName = gemobj.DisplayName;
            }
    
        }
    }
}
