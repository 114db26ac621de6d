/*
 * Holds a serializable copy of the decompression option values and moves them to and from a
 * TC.DecompressionOptions entity. FillAutomatically copies values from the entity into this
 * object, and ExportToGeminiObject writes them back. Per-field ignore flags can switch off each
 * direction for each value. The linked JobDecomp job is held either as a full embedded JobBase or
 * as a lightweight JobDecomp_Ref, depending on the import and export reference handling entries.
 * Protect and unprotect swap Password with PasswordEncrypted through a supplied IDataProtector,
 * and the linked job is protected with it only when it is held embedded.
 */
using Newtonsoft.Json;

namespace TC.Poco
{
    public class DecompressionOptions : SellenorDBEntityTC
    {

        /// <summary>
        /// NullValueHandling.Ignore leaves null members out of the JSON, so a null here means the
        /// value is unset rather than serialized as null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxOutfileCount;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxOutfileSizeKB;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ExtractionDepth;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaxSizeRatio;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseMaxSizeRatio;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Password;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UsePassword;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? PasswordUsage;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ExtractPdf;
        /// <summary>
        /// Holds the linked job as a full object, filled only when the import handling entry for
        /// JobDecomp is non-null; otherwise JobDecomp_Ref is used instead.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobDecomp;

        /// <summary>
        /// Holds only a reference to the linked job, filled when the import handling entry for
        /// JobDecomp exists but is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobDecomp_Ref;

        /// <summary>
        /// Puts no conditions on creation: msg is always null and the result is always true.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        /// <summary>
        /// Runs the base fill first, then copies each option unless its Gemini2Poco ignore flag is
        /// set; null entity values are copied as null.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var o = (TC.DecompressionOptions)e;

            base.FillAutomatically(o, noid);

            if (!MaxOutfileCount_Gemini2Poco_Ignore)
            {
                this.MaxOutfileCount = o.MaxOutfileCount;
            }

            if (!MaxOutfileSizeKB_Gemini2Poco_Ignore)
            {
                this.MaxOutfileSizeKB = o.MaxOutfileSizeKB;
            }

            if (!ExtractionDepth_Gemini2Poco_Ignore)
            {
                this.ExtractionDepth = o.ExtractionDepth;
            }

            if (!MaxSizeRatio_Gemini2Poco_Ignore)
            {
                this.MaxSizeRatio = o.MaxSizeRatio;
            }

            if (!UseMaxSizeRatio_Gemini2Poco_Ignore)
            {
                this.UseMaxSizeRatio = o.UseMaxSizeRatio;
            }

            if (!Password_Gemini2Poco_Ignore)
            {
                this.Password = o.Password;
            }

            if (!UsePassword_Gemini2Poco_Ignore)
            {
                this.UsePassword = o.UsePassword;
            }

            if (!PasswordUsage_Gemini2Poco_Ignore)
            {
                this.PasswordUsage = o.PasswordUsage;
            }

            if (!ExtractPdf_Gemini2Poco_Ignore)
            {
                this.ExtractPdf = o.ExtractPdf;
            }

            // No handling entry for JobDecomp means the link is not imported at all, and both
            // JobDecomp and JobDecomp_Ref keep their current values.
            if (ImportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                var referenceObject = o.JobDecomp;
                // An entity with no linked job leaves both link members unchanged.
                if (referenceObject == null)
                {
                }
                else
                {
                    var importInfo = ImportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp];
                    // A null handling entry selects reference-only import; a non-null one is
                    // passed to FillEmbedded to import the full job with those settings.
                    if (importInfo == null)
                    {
                        this.JobDecomp_Ref = new JobBase.ReferenceObject();
                        this.JobDecomp_Ref.Fill(referenceObject);
                    }
                    else
                    {
                        this.JobDecomp = new JobBase();
                        this.JobDecomp.FillEmbedded(referenceObject, noid, importInfo);
                    }
                }
            }

        }
        /// <summary>
        /// Encrypts the password first, then protects the linked job only when it is embedded. That
        /// means its import entry is non-null or, when there is no import entry, its export entry
        /// is non-null.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            ProtectPassword(dataProtector);

            // An import entry takes precedence, so the export entry is consulted only when there
            // is no import entry for JobDecomp.
            if (ImportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                if (ImportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp] != null)
                {
                    this.JobDecomp?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                if (ExportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp] != null)
                {
                    this.JobDecomp?.Protect(dataProtector);
                }

            }

        }
        /// <summary>
        /// Mirrors ProtectAutomatically: decrypts the password, then unprotects the embedded job
        /// under the same import-over-export rule.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            UnprotectPassword(dataProtector);

            if (ImportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                if (ImportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp] != null)
                {
                    this.JobDecomp?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                if (ExportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp] != null)
                {
                    this.JobDecomp?.Unprotect(dataProtector);
                }

            }
        }

        /// <summary>
        /// The JsonProperty attribute lets Json.NET set this value when deserializing, even though
        /// its setter is private.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PasswordEncrypted { get; private set; }
        /// <summary>
        /// Marks which of Password or PasswordEncrypted currently holds the live value. Both
        /// protect methods check and flip it, so repeated calls in the same direction do nothing.
        /// </summary>
        public bool IsPasswordEncrypted { get; set; }

        /// <summary>
        /// When true, both ProtectPassword and UnprotectPassword return without touching either
        /// field.
        /// </summary>
        [JsonIgnore]
        protected bool IgnoreProtectionForPassword { get; set; } = false;

        /// <summary>
        /// Returns early when nothing is encrypted, there is no cipher text, or protection is
        /// switched off. A protector is required only when there is real work to do.
        /// </summary>
        protected void UnprotectPassword(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (!IsPasswordEncrypted || PasswordEncrypted == null || IgnoreProtectionForPassword)
            {
                return;
            }
            if (dataProtector == null)
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
            }
            // PasswordEncrypted keeps its value after decryption. Because the flag is reset, a
            // later ProtectPassword encrypts Password again.
            string decryptedData = dataProtector.Unprotect(PasswordEncrypted);
            IsPasswordEncrypted = false;
            this.Password = decryptedData;
        }
        /// <summary>
        /// For example, with Password set and the flag false, this stores Protect(Password) in
        /// PasswordEncrypted, sets the flag, and clears Password. A second call then returns at the
        /// first check because the flag is true.
        /// </summary>
        protected void ProtectPassword(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (IsPasswordEncrypted || Password == null || IgnoreProtectionForPassword)
            {
                return;
            }
            if (dataProtector == null)
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
            }
            this.PasswordEncrypted = dataProtector.Protect(Password);
            IsPasswordEncrypted = true;
            // Clearing the plain value means that once the object is protected, only the encrypted
            // form is present in serialized output.
            this.Password = null;
        }
        /// <summary>
        /// Each Gemini2Poco ignore flag skips one field in FillAutomatically, leaving the current
        /// value on this object. JsonIgnore keeps these flags out of the JSON.
        /// </summary>
        [JsonIgnore]
        protected bool MaxOutfileCount_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool MaxOutfileSizeKB_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool ExtractionDepth_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool MaxSizeRatio_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool UseMaxSizeRatio_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool Password_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool UsePassword_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool PasswordUsage_Gemini2Poco_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool ExtractPdf_Gemini2Poco_Ignore { get; set; } = false;
        /// <summary>
        /// Sets every Gemini2Poco flag, so FillAutomatically copies only the base members and,
        /// through its separate rule, the JobDecomp link.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            MaxOutfileCount_Gemini2Poco_Ignore = true;
            MaxOutfileSizeKB_Gemini2Poco_Ignore = true;
            ExtractionDepth_Gemini2Poco_Ignore = true;
            MaxSizeRatio_Gemini2Poco_Ignore = true;
            UseMaxSizeRatio_Gemini2Poco_Ignore = true;
            Password_Gemini2Poco_Ignore = true;
            UsePassword_Gemini2Poco_Ignore = true;
            PasswordUsage_Gemini2Poco_Ignore = true;
            ExtractPdf_Gemini2Poco_Ignore = true;
        }
        /// <summary>
        /// Each Poco2Gemini ignore flag skips one field in ExportToGeminiObject, leaving that
        /// entity value as it was.
        /// </summary>
        [JsonIgnore]
        protected bool MaxOutfileCount_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool MaxOutfileSizeKB_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool ExtractionDepth_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool MaxSizeRatio_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool UseMaxSizeRatio_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool Password_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool UsePassword_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool PasswordUsage_Poco2Gemini_Ignore { get; set; } = false;
        [JsonIgnore]
        protected bool ExtractPdf_Poco2Gemini_Ignore { get; set; } = false;
        /// <summary>
        /// Sets every Poco2Gemini flag, so ExportToGeminiObject writes only what the base export
        /// writes.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            MaxOutfileCount_Poco2Gemini_Ignore = true;
            MaxOutfileSizeKB_Poco2Gemini_Ignore = true;
            ExtractionDepth_Poco2Gemini_Ignore = true;
            MaxSizeRatio_Poco2Gemini_Ignore = true;
            UseMaxSizeRatio_Poco2Gemini_Ignore = true;
            Password_Poco2Gemini_Ignore = true;
            UsePassword_Poco2Gemini_Ignore = true;
            PasswordUsage_Poco2Gemini_Ignore = true;
            ExtractPdf_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// Runs the base export, then writes each option that is neither ignored nor null. A null
        /// value leaves the entity's existing value unchanged rather than clearing it.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var e = (TC.DecompressionOptions)entity;
            base.ExportToGeminiObject(e);

            if (!MaxOutfileCount_Poco2Gemini_Ignore)
            {
                if (this.MaxOutfileCount == null)
                {
                }
                else
                {
                    e.MaxOutfileCount = this.MaxOutfileCount.Value;
                }
            }
            if (!MaxOutfileSizeKB_Poco2Gemini_Ignore)
            {
                if (this.MaxOutfileSizeKB == null)
                {
                }
                else
                {
                    e.MaxOutfileSizeKB = this.MaxOutfileSizeKB.Value;
                }
            }
            if (!ExtractionDepth_Poco2Gemini_Ignore)
            {
                if (this.ExtractionDepth == null)
                {
                }
                else
                {
                    e.ExtractionDepth = this.ExtractionDepth.Value;
                }
            }
            if (!MaxSizeRatio_Poco2Gemini_Ignore)
            {
                if (this.MaxSizeRatio == null)
                {
                }
                else
                {
                    e.MaxSizeRatio = this.MaxSizeRatio.Value;
                }
            }
            if (!UseMaxSizeRatio_Poco2Gemini_Ignore)
            {
                if (this.UseMaxSizeRatio == null)
                {
                }
                else
                {
                    e.UseMaxSizeRatio = this.UseMaxSizeRatio.Value;
                }
            }
            // The password is exported only while it is in plain form. After ProtectPassword the
            // flag is true and Password is null, so the entity keeps its current password.
            if (!Password_Poco2Gemini_Ignore && !IsPasswordEncrypted)
            {
                if (this.Password == null)
                {
                }
                else
                {
                    e.Password = this.Password;
                }
            }
            if (!UsePassword_Poco2Gemini_Ignore)
            {
                if (this.UsePassword == null)
                {
                }
                else
                {
                    e.UsePassword = this.UsePassword.Value;
                }
            }
            if (!PasswordUsage_Poco2Gemini_Ignore)
            {
                if (this.PasswordUsage == null)
                {
                }
                else
                {
                    e.PasswordUsage = this.PasswordUsage.Value;
                }
            }
            if (!ExtractPdf_Poco2Gemini_Ignore)
            {
                if (this.ExtractPdf == null)
                {
                }
                else
                {
                    e.ExtractPdf = this.ExtractPdf.Value;
                }
            }

        }
        /// <summary>
        /// Writes the JobDecomp link to the entity after the base export, using the export handling
        /// entry. A non-null entry sends the embedded job; a null entry sends only the reference.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var e = (TC.DecompressionOptions)entity;

            base.ExportReferencedObjects(ctx, e);

            if (ExportReferenceHandling.ContainsKey(TC.DecompressionOptions.MemberSchema.JobDecomp))
            {
                var exportInfo = ExportReferenceHandling[TC.DecompressionOptions.MemberSchema.JobDecomp];
                // Each branch records a change-log entry before setting the link. The embedded
                // branch also passes whether the entity is being created, along with the export
                // settings.
                if (exportInfo != null)
                {
                    // If the embedded job is null, nothing is written, so the entity's existing
                    // link stays as it was.
                    if (JobDecomp != null)
                    {
                        Services.SetChangeLogObject<DecompressionOptions, JobBase>(this, TC.DecompressionOptions.MemberSchema.JobDecomp, this.JobDecomp, exportInfo.LogAsReference);
                        Services.SetSingleObject<JobBase, TC.JobDecompression>(ctx, JobDecomp, e, TC.DecompressionOptions.MemberSchema.JobDecomp, this.IsCreating(e), exportInfo);
                    }
                }
                else
                {
                    // The reference branch writes nothing when JobDecomp_Ref is null, so the link
                    // on the entity keeps its current value.
                    if (JobDecomp_Ref != null)
                    {
                        Services.SetChangeLogReference<DecompressionOptions, JobBase.ReferenceObject>(this, TC.DecompressionOptions.MemberSchema.JobDecomp, this.JobDecomp_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, TC.JobDecompression>(ctx, this.JobDecomp_Ref, e, TC.DecompressionOptions.MemberSchema.JobDecomp);
                    }
                }
            }

        }
        public DecompressionOptions() : base()
        {
        }

        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds nothing beyond the base fill, because this type declares no members of its own.
            /// </summary>
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var l_entity = (TC.DecompressionOptions)e;

                base.FillAutomatically(l_entity);

                return;

            }

            public ReferenceObject()
            {
            }

        }
    }
}
