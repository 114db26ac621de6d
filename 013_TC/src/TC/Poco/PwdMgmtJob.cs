using System;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TC;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// This POCO is a password of a job managed by the password management.
    /// </summary>
    public class PwdMgmtJob : SellenorDBEntityTC
    {
        #region Data members

        /// <summary>
        /// Generation
        /// Gemini member information:
        /// Property number in gemini entity class: 3602
        /// GUI Name: Generation
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? Generation;
        /// <summary>
        /// Password
        /// Gemini member information:
        /// Property number in gemini entity class: 5301
        /// Unlimited text
        /// GUI Name: Password
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string Password;
        /// <summary>
        /// Password Usage
        /// Gemini member information:
        /// Property number in gemini entity class: 2794
        /// GUI Name: PasswordUsage
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? PasswordUsage;
        /// <summary>
        /// GlobalConfig
        /// Gemini member information:
        /// Entity class number in Gemini entity class  3701
        /// Property number in gemini entity class: 3703
        /// GUI Name: GlobalConfig
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public PwdMgmt GlobalConfig;
        /// <summary>
        /// See GlobalConfig
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public PwdMgmt.ReferenceObject GlobalConfig_Ref ;
        /// <summary>
        /// Job
        /// Gemini member information:
        /// Entity class number in Gemini entity class  3601
        /// Property number in gemini entity class: 5302
        /// GUI Name: Job
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public JobBase Job;
        /// <summary>
        /// See Job
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public JobBase.ReferenceObject Job_Ref ;
        #endregion

        /// <summary>
        /// Do not use this constructor in your application, it is for
        /// deserialization purposes only!
        /// </summary>
        public PwdMgmtJob()
        {
            // The import keys are registered with null, meaning reference only. FillAutomatically
            // therefore fills Job_Ref and GlobalConfig_Ref, never the embedded Job or
            // GlobalConfig, unless an ImportInfo replaces the null.
            ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job] = null;
            ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] = null;

            // Only GlobalConfig is registered for export. Job has no export key here, so
            // ExportReferencedObjects leaves the entity's Job link unchanged unless a key is
            // added.
            ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] = null;
        }
        /// <summary>
        /// Decides if the object can be created (saved the first time)
        /// Automatically generated code.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool CanCreate(out string msg)
        {
            // Creating is never refused for this type, and msg is always null.
            msg = null;
            return true;
        }

        /// <summary>
        /// This Method should only be called by Fill() !
        /// Add Member to <see cref="ExclusiveMembers"/> or <see cref="SharedMembers"/> if they are no TC default members.
        /// </summary>
        /// <param name="e">Database entity object</param>
        /// <param name="noid">If true the id property will not be copied</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when e is not a TC.PwdMgmtJob.
            TC.PwdMgmtJob c = (TC.PwdMgmtJob)e;
            base.FillAutomatically(c, noid);

            if (!Generation_Gemini2Poco_Ignore)
            {
                Generation = c.Generation;
            }

            if (!Password_Gemini2Poco_Ignore)
            {
                // The entity's Password is copied as it is stored. Encryption happens only later,
                // when ProtectAutomatically runs.
                Password = c.Password;
            }

            if (!PasswordUsage_Gemini2Poco_Ignore)
            {
                PasswordUsage = c.PasswordUsage;
            }

            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                TC.PwdMgmt p = c.GlobalConfig;
                // A null link on the entity leaves GlobalConfig and GlobalConfig_Ref as they were.
                if (p != null) {
                    ImportInfo info = ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig];
                    if (info == null) {
                        GlobalConfig_Ref = new PwdMgmt.ReferenceObject();
                        GlobalConfig_Ref.Fill(p);
                    } else {
                        GlobalConfig = new PwdMgmt();
                        GlobalConfig.FillEmbedded(p, noid, info);
                    }
                }
            }

            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                TC.JobBase p = c.Job;
                if (p != null) {
                    ImportInfo info = ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job];
                    if (info == null) {
                        Job_Ref = new JobBase.ReferenceObject();
                        Job_Ref.Fill(p);
                    } else {
                        Job = new JobBase();
                        Job.FillEmbedded(p, noid, info);
                    }
                }
            }
        }

        /// <summary>
        /// Protects password properties etc. after filling the POCO automatically.
        /// If you are doing this manually implement ProtectMemberManually().
        /// Do not use names PasswordEncrypted or cleartext password for special member handling!
        /// Use this to encrypt password or other sensitive data.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The job's own password is protected first, independently of the linked objects
            // below.
            ProtectPassword(dataProtector);

            // Linked objects are protected only when embedded (non-null info). With the null
            // values set by the constructor, neither GlobalConfig nor Job is protected here. The
            // export table is checked only when the import table lacks the key.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                if (ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] != null) {
                    GlobalConfig?.Protect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                if (ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] != null) {
                    GlobalConfig?.Protect(dataProtector);
                }
            }


            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                if (ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job] != null) {
                    Job?.Protect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                if (ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job] != null) {
                    Job?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Unprotects password properties etc. after filling the POCO automatically.
        /// If you are doing this manually override UnprotectMemberManually().
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // This mirrors ProtectAutomatically: the own password first, then embedded links under
            // the same conditions.
            UnprotectPassword(dataProtector);

            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                if (ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] != null) {
                    GlobalConfig?.Unprotect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                if (ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig] != null) {
                    GlobalConfig?.Unprotect(dataProtector);
                }
            }


            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                if (ImportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job] != null) {
                    Job?.Unprotect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                if (ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job] != null) {
                    Job?.Unprotect(dataProtector);
                }
            }
        }
        #region password management

        /// <summary>
        /// Encrypted form of the Password property. It is set when the password is protected.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string PasswordEncrypted { get; private set; }

        /// <summary>
        /// Determines if the password property is currently protected (in encrypted form) and will remain protected at export to gemini object.
        /// At property setter IsPasswordEncrypted NO protection is executed no matter the value you set.
        /// Protection and Unprotection of the entity must be done explicitly by calling Protect() or Unprotect()
        /// </summary>
        public bool IsPasswordEncrypted { get; set; }

        /// <summary>
        /// Ignore Protection for member Password.
        /// Like IgnorProtection in SellenorDBEntityTC but only for Password.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForPassword { get; set; }

        /// <summary>
        /// Unprotects Password and assigns cleartext value to Password property
        /// </summary>
        /// <param name="dataProtector"></param>
        protected void UnprotectPassword(IDataProtector dataProtector)
        {
            // The method returns quietly when there is nothing encrypted or protection is ignored,
            // so a second call is harmless. The protector is required only when decryption really
            // happens.
            if (!IsPasswordEncrypted || PasswordEncrypted == null || IgnoreProtectionForPassword)
            {
                return;
            }

            if (dataProtector == null)
            {
                throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
            }

            // If Unprotect throws, the flag and Password stay unchanged, because both are set only
            // after it returns.
            string cleartext = dataProtector.Unprotect(PasswordEncrypted);

            // PasswordEncrypted keeps its value after decryption. IsPasswordEncrypted, not that
            // field, tells which form is current.
            IsPasswordEncrypted = false;
            Password = cleartext;
        }

        /// <summary>
        /// Protects Password and assigns encrypted value to PasswordEncrypted property and sets IsPasswordEncrypted to true.
        /// </summary>
        /// <param name="dataProtector"></param>
        protected void ProtectPassword(IDataProtector dataProtector)
        {
            // The method is a no-op when already encrypted, when there is no cleartext, or when
            // protection is ignored, so repeated calls encrypt only once.
            if (IsPasswordEncrypted || Password == null || IgnoreProtectionForPassword)
            {
                return;
            }

            if (dataProtector == null)
            {
                throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
            }

            // If Protect throws, nothing has changed yet. Newtonsoft.Json can set
            // PasswordEncrypted's private setter because the property carries JsonProperty, so the
            // encrypted value survives a JSON round trip.
            PasswordEncrypted = dataProtector.Protect(Password);
            IsPasswordEncrypted = true;

            // With Password null, NullValueHandling.Ignore leaves it out of the JSON. A protected
            // object then carries only PasswordEncrypted and IsPasswordEncrypted.
            Password = null;
        }
        #endregion password management

        #region ignore logic

        /// <summary>
        /// Ignore Member Generation from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool Generation_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member Password from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool Password_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member PasswordUsage from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool PasswordUsage_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivates Gemini2Poco for all members by ignoring them. E.g. for copy method
        /// </summary>
        protected void DeactivateAllGemini2Poco () {
            // Password is included, so after this call Fill no longer brings the stored cleartext
            // into the POCO.
            Generation_Gemini2Poco_Ignore = true;
            Password_Gemini2Poco_Ignore = true;
            PasswordUsage_Gemini2Poco_Ignore = true;

        }

        /// <summary>
        /// Ignore Member Generation from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool Generation_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member Password from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool Password_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member PasswordUsage from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool PasswordUsage_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivates Poco2Gemini for all members by ignoring them. E.g. for copy method
        /// </summary>
        protected void DeactivateAllPoco2Gemini () {
            Generation_Poco2Gemini_Ignore = true;
            Password_Poco2Gemini_Ignore = true;
            PasswordUsage_Poco2Gemini_Ignore = true;

        }
        #endregion

        #region Poco2Gemini

        /// <summary>
        /// Members are overwritten - members null or nulled are not overwritten (direction Poco2Gemini).
        /// </summary>
        /// <param name="entity"></param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // A null member leaves the entity value alone; the casts follow null checks.
            TC.PwdMgmtJob c = (TC.PwdMgmtJob)entity;
            base.ExportToGeminiObject(c);
            if (!Generation_Poco2Gemini_Ignore && Generation != null)
            {
                c.Generation = (long)Generation;
            }

            // While the password is encrypted, nothing is written, so the entity keeps its stored
            // password. PasswordEncrypted is never written to the entity; it must be unprotected
            // first to change the password.
            if (!Password_Poco2Gemini_Ignore && !IsPasswordEncrypted && Password != null)
            {
                c.Password = Password;
            }

            if (!PasswordUsage_Poco2Gemini_Ignore && PasswordUsage != null)
            {
                c.PasswordUsage = (long)PasswordUsage;
            }

        }
        #endregion

        /// <summary>
        /// Assigns referenced objects to the model class object
        /// </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity) {
            TC.PwdMgmtJob c = (TC.PwdMgmtJob)entity;
            base.ExportReferencedObjects(ctx, c);

            // Without the key the link is untouched. With an ExportInfo, the embedded object is
            // written and _Ref is ignored. With null, only _Ref is used.
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.GlobalConfig))
            {
                ExportInfo info = ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.GlobalConfig];

                if (info != null) {
                    if (GlobalConfig != null) {
                        Services.SetChangeLogObject(this, TC.PwdMgmtJob.MemberSchema.GlobalConfig, GlobalConfig, info.LogAsReference);
                        Services.SetSingleObject <PwdMgmt, TC.PwdMgmt> (ctx, GlobalConfig, c, TC.PwdMgmtJob.MemberSchema.GlobalConfig, IsCreating(c), info);
                    }
                } else {
                    if (GlobalConfig_Ref != null) {
                        Services.SetChangeLogReference(this, TC.PwdMgmtJob.MemberSchema.GlobalConfig, GlobalConfig_Ref);
                        Services.SetSingleReference <PwdMgmt.ReferenceObject, TC.PwdMgmt> (ctx, GlobalConfig_Ref, c, TC.PwdMgmtJob.MemberSchema.GlobalConfig);
                    }
                }
            }

            // The constructor adds no export key for Job, so this block runs only when a caller
            // registers one.
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtJob.MemberSchema.Job))
            {
                ExportInfo info = ExportReferenceHandling[TC.PwdMgmtJob.MemberSchema.Job];

                if (info != null) {
                    if (Job != null) {
                        Services.SetChangeLogObject(this, TC.PwdMgmtJob.MemberSchema.Job, Job, info.LogAsReference);
                        Services.SetSingleObject <JobBase, TC.JobBase> (ctx, Job, c, TC.PwdMgmtJob.MemberSchema.Job, IsCreating(c), info);
                    }
                } else {
                    if (Job_Ref != null) {
                        Services.SetChangeLogReference(this, TC.PwdMgmtJob.MemberSchema.Job, Job_Ref);
                        Services.SetSingleReference <JobBase.ReferenceObject, TC.JobBase> (ctx, Job_Ref, c, TC.PwdMgmtJob.MemberSchema.Job);
                    }
                }
            }
}

        /// <summary>
        /// Reference representation of POCO with some members only.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {

            /// <summary>
            /// Assigns ReferenceObject values with TC first level entity values.
            /// Automatically generated code.
            /// </summary>
            /// <param name="e">Database entity object</param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // No members are added beyond the base reference members.
                TC.PwdMgmtJob c = (TC.PwdMgmtJob)e;
                base.FillAutomatically(c);

            }
        }
    }
}
