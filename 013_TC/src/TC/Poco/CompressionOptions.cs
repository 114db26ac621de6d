using System;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TC;

namespace TC.Poco
{
    /// <summary>
    /// Serializable counterpart of TC.CompressionOptions: FillAutomatically copies values in from a
    /// frontend object, ExportToGeminiObject and ExportReferencedObjects write them back, and the
    /// Protect/Unprotect pair swaps Password between plain text and PasswordEncrypted so that only
    /// one of them is populated at a time.
    /// </summary>
    public class CompressionOptions: SellenorDBEntityTC
    {
        /// <summary>
        /// The field of the member 'Password'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Password;

        /// <summary>
        /// The field of the member 'Level'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Level;

        /// <summary>
        /// The field of the member 'Method'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Method;

        /// <summary>
        /// The field of the member 'EncryptionMethod'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? EncryptionMethod;

        /// <summary>
        /// The field of the member 'UseEncryption'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseEncryption;

        /// <summary>
        /// The field of the member 'AddSellenorFileTag'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? AddSellenorFileTag;

        /// <summary>
        /// The field of the member 'PasswordUsage'.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? PasswordUsage;

        /// <summary>
        /// The field of the 1:1 relationaship member "JobComp" with the JobBase Frontend.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobComp;

        /// <summary>
        /// The field of the 0,1:1 relationaship member "JobComp" with the JobBase Frontend.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobComp_Ref;

        /// <summary>
        /// No checks are made here, so creation is always allowed and msg is always null.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            msg = null;
            return true;
        }

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if e is not a TC.CompressionOptions, before the
            // base class sees it.
            TC.CompressionOptions frontendObj = (TC.CompressionOptions)e;
            base.FillAutomatically(frontendObj, noid);

            // Each scalar is copied unless its Gemini2Poco ignore flag is set; all flags default
            // to false, so every scalar is copied unless DeactivateAllGemini2Poco or a setter ran
            // before this call.
            if (!this.Password_Gemini2Poco_Ignore)
            {
                // Password is copied as plain text and IsPasswordEncrypted is not touched here, so
                // ProtectAutomatically must run afterwards for it to be moved into
                // PasswordEncrypted.
                this.Password = frontendObj.Password;
            }

            if (!this.Level_Gemini2Poco_Ignore)
            {
                this.Level = frontendObj.Level;
            }

            if (!this.Method_Gemini2Poco_Ignore)
            {
                this.Method = frontendObj.Method;
            }

            if (!this.EncryptionMethod_Gemini2Poco_Ignore)
            {
                this.EncryptionMethod = frontendObj.EncryptionMethod;
            }

            if (!this.UseEncryption_Gemini2Poco_Ignore)
            {
                this.UseEncryption = frontendObj.UseEncryption;
            }

            if (!this.AddSellenorFileTag_Gemini2Poco_Ignore)
            {
                this.AddSellenorFileTag = frontendObj.AddSellenorFileTag;
            }

            if (!this.PasswordUsage_Gemini2Poco_Ignore)
            {
                this.PasswordUsage = frontendObj.PasswordUsage;
            }

            // JobComp is imported only when ImportReferenceHandling has an entry for it; without
            // that entry, both JobComp and JobComp_Ref keep whatever they held before.
            if (this.ImportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                if (frontendObj.JobComp != null)
                {
                    ImportInfo info = this.ImportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp];
                    // A null ImportInfo means only a reference is kept; a non-null one means a
                    // full embedded copy is built and the info is passed down for the nested fill.
                    if (info == null)
                    {
                        this.JobComp_Ref = new JobBase.ReferenceObject();
                        this.JobComp_Ref.Fill(frontendObj.JobComp);
                    }
                    else
                    {
                        this.JobComp = new JobBase();
                        this.JobComp.FillEmbedded(frontendObj.JobComp, noid, info);
                    }
                }
            }

        }
        /// <summary>
        /// Protection runs on Password first and then on JobComp, which is handled only when its
        /// handling entry holds non-null info, the case in which an embedded object rather than a
        /// reference is expected.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            this.ProtectPassword(dataProtector);

            // The import entry wins: when ImportReferenceHandling has the key, the export entry is
            // not consulted even if its info would be non-null.
            if (this.ImportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                if (this.ImportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp] != null)
                {
                    // The null-conditional call lets an embedded slot that was never filled pass
                    // without error.
                    this.JobComp?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                if (this.ExportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp] != null)
                {
                    this.JobComp?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirror of ProtectAutomatically with the same branch order, so an object protected and
        /// then unprotected under the same handling tables has both Password and JobComp restored.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            this.UnprotectPassword(dataProtector);

            if (this.ImportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                if (this.ImportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp] != null)
                {
                    this.JobComp?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                if (this.ExportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp] != null)
                {
                    this.JobComp?.Unprotect(dataProtector);
                }
            }
        }

        #region Is-Encrypted Members


       /// <summary>
       /// The private setter is still used by Json.NET on deserialization because of the
       /// JsonProperty attribute, so a stored ciphertext survives a round trip.
       /// </summary>
       [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
       public string PasswordEncrypted { get; private set; }

       /// <summary>
       /// This is serialized on every write, including false, and is the only signal the protect
       /// and unprotect methods use to decide which field is current.
       /// </summary>
       public bool IsPasswordEncrypted { get; set; }


       /// <summary>
       /// When true, both ProtectPassword and UnprotectPassword return without changes, leaving
       /// Password and PasswordEncrypted as they are.
       /// </summary>
       [JsonIgnore]
       protected bool IgnoreProtectionForPassword { get; set; }


       protected void UnprotectPassword(IDataProtector dataProtector)
       {

            // Returning early on a plain or missing value makes the call idempotent: a second call
            // after a successful unprotect does nothing, because the flag is already false.
            if (!this.IsPasswordEncrypted || this.PasswordEncrypted == null || this.IgnoreProtectionForPassword)
            {
                return;
            }

            // The null protector is only rejected once there is real ciphertext to decrypt, so
            // callers without a protector can still handle objects that were never encrypted.
            if (dataProtector == null)
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
            }

            string data = dataProtector.Unprotect(this.PasswordEncrypted);
            // PasswordEncrypted is left in place after decryption; only the flag marks it as
            // stale.
            this.IsPasswordEncrypted = false;
            this.Password = data;

       }

       protected void ProtectPassword(IDataProtector dataProtector)
       {
            // The flag check prevents double encryption; for example, with Password "x" the first
            // call stores the protected form and clears Password, and a second call returns here
            // because IsPasswordEncrypted is already true.
            if (this.IsPasswordEncrypted || this.Password == null || this.IgnoreProtectionForPassword)
            {
                return;
            }

            if (dataProtector == null)
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
            }

            // The flag is set and the plain text is cleared only after Protect returns, so an
            // exception from the protector leaves the object unchanged.
            this.PasswordEncrypted = dataProtector.Protect(this.Password);
            this.IsPasswordEncrypted = true;
            // With Password null, NullValueHandling.Ignore keeps the plain value out of serialized
            // output.
            this.Password = null;
       }
        #endregion


        #region Gemini2Poco-Ignore Fields

        [JsonIgnore]
        protected bool Password_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Level_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Method_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool EncryptionMethod_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool UseEncryption_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool AddSellenorFileTag_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool PasswordUsage_Gemini2Poco_Ignore { get; set; }


        /// <summary>
        /// This must be called before FillAutomatically to take effect, since the flags are only
        /// read during the fill.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.Password_Gemini2Poco_Ignore = true;
            this.Level_Gemini2Poco_Ignore = true;
            this.Method_Gemini2Poco_Ignore = true;
            this.EncryptionMethod_Gemini2Poco_Ignore = true;
            this.UseEncryption_Gemini2Poco_Ignore = true;
            this.AddSellenorFileTag_Gemini2Poco_Ignore = true;
            this.PasswordUsage_Gemini2Poco_Ignore = true;
        }

        #endregion


        #region Poco2Gemini-Ignore Fields

        [JsonIgnore]
        protected bool Password_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Level_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Method_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool EncryptionMethod_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool UseEncryption_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool AddSellenorFileTag_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool PasswordUsage_Poco2Gemini_Ignore { get; set; }


        /// <summary>
        /// This must be called before ExportToGeminiObject; afterwards, no scalar is written to the
        /// target entity.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.Password_Poco2Gemini_Ignore = true;
            this.Level_Poco2Gemini_Ignore = true;
            this.Method_Poco2Gemini_Ignore = true;
            this.EncryptionMethod_Poco2Gemini_Ignore = true;
            this.UseEncryption_Poco2Gemini_Ignore = true;
            this.AddSellenorFileTag_Poco2Gemini_Ignore = true;
            this.PasswordUsage_Poco2Gemini_Ignore = true;
        }


        #endregion

		/// <summary>
		/// Null values are skipped rather than written, so a target field keeps its existing value;
		/// for example, Level == null leaves e.Level unchanged instead of clearing it.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
            // This is the same unchecked cast as in FillAutomatically; a wrong entity type throws
            // InvalidCastException.
            TC.CompressionOptions e = (TC.CompressionOptions)entity;
            base.ExportToGeminiObject(e);

            // While the password is encrypted, Password is null and the ciphertext is never
            // copied, so the target keeps its old password until UnprotectAutomatically has run.
            if (!this.Password_Poco2Gemini_Ignore && !this.IsPasswordEncrypted)
            {
                if (this.Password != null)
                {
                    e.Password = this.Password;
                }
            }

            if (!this.Level_Poco2Gemini_Ignore)
            {
                if (this.Level != null)
                {
                    e.Level = this.Level.Value;
                }
            }

            if (!this.Method_Poco2Gemini_Ignore)
            {
                if (this.Method != null)
                {
                    e.Method = this.Method.Value;
                }
            }

            if (!this.EncryptionMethod_Poco2Gemini_Ignore)
            {
                if (this.EncryptionMethod != null)
                {
                    e.EncryptionMethod = this.EncryptionMethod.Value;
                }
            }

            if (!this.UseEncryption_Poco2Gemini_Ignore)
            {
                if (this.UseEncryption != null)
                {
                    e.UseEncryption = this.UseEncryption.Value;
                }
            }

            if (!this.AddSellenorFileTag_Poco2Gemini_Ignore)
            {
                if (this.AddSellenorFileTag != null)
                {
                    e.AddSellenorFileTag = this.AddSellenorFileTag.Value;
                }
            }

            if (!this.PasswordUsage_Poco2Gemini_Ignore)
            {
                if (this.PasswordUsage != null)
                {
                    e.PasswordUsage = this.PasswordUsage.Value;
                }
            }

		}


        /// <summary>
        /// JobComp is written only when ExportReferenceHandling has an entry for it; the scalar
        /// fields are handled separately by ExportToGeminiObject.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.CompressionOptions e = (TC.CompressionOptions)entity;
            base.ExportReferencedObjects(ctx, e);

            if (this.ExportReferenceHandling.ContainsKey(TC.CompressionOptions.MemberSchema.JobComp))
            {
                ExportInfo info = this.ExportReferenceHandling[TC.CompressionOptions.MemberSchema.JobComp];
                // Non-null ExportInfo exports the embedded JobComp, and a null info exports only
                // JobComp_Ref, matching the split used on import.
                if (info != null)
                {
                    if (this.JobComp != null)
                    {
                        // The change-log call comes before the write to the context, and
                        // info.LogAsReference is passed through for it.
                        Services.SetChangeLogObject(this , TC.CompressionOptions.MemberSchema.JobComp, this.JobComp, info.LogAsReference);
                        // IsCreating(e) is evaluated by the base class on the target entity and
                        // passed along with info.
                        Services.SetSingleObject<JobBase, TC.JobCompression>(ctx, this.JobComp, e, TC.CompressionOptions.MemberSchema.JobComp, base.IsCreating(e), info);
                    }
                }
                else
                {
                    // With null info and no reference object set, nothing is written and the
                    // target's JobComp is left as it was.
                    if (this.JobComp_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.CompressionOptions.MemberSchema.JobComp, this.JobComp_Ref);
                        Services.SetSingleReference<JobBase.ReferenceObject, TC.JobCompression>(ctx, this.JobComp_Ref, e, TC.CompressionOptions.MemberSchema.JobComp);
                    }
                }
            }

        }




        #region ReferenceObject
        /// <summary>
        /// The new modifier hides the base nested ReferenceObject, so code typed as
        /// CompressionOptions.ReferenceObject gets this variant.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The cast adds a type check before the base fill; no member beyond the base
                // fields is copied into the reference.
                TC.CompressionOptions frontendObj = (TC.CompressionOptions)e;
                base.FillAutomatically(frontendObj);
            }

        }
        #endregion

    }
}
