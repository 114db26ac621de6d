/*
 * A Json.NET data object that mirrors the TC.EwsConfiguration entity field by field, with null
 * members left out of the JSON. FillAutomatically copies entity values in, ExportToGeminiObject
 * copies them back, and ExportReferencedObjects writes the Domain link; per-field ignore flags for
 * each direction let a subclass skip single fields. The scan password and the certificate password
 * can be switched between plain and encrypted form with an IDataProtector through
 * ProtectAutomatically and UnprotectAutomatically, and an Is…Encrypted flag records which form is
 * held. Domain is carried either as an embedded ToolDomain or as a ReferenceObject, chosen by
 * whether the handling entry for Domain is null.
 */
namespace TC.Poco
{
    using System;
    using System.Runtime.CompilerServices;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;

    public class EwsConfiguration : SellenorDBEntityTC
    {
        /// <summary>
        /// A null here is dropped from JSON, and ExportToGeminiObject treats null as "leave the
        /// entity value as it is", so a null can never clear the entity field.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ScanUsername;

        /// <summary>
        /// Holds plain text only while IsScanPasswordEncrypted is false; ProtectScanPassword moves
        /// the value into ScanPasswordEncrypted and sets this to null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ScanPassword;

        /// <summary>
        /// In this class only ProtectScanPassword assigns it, and UnprotectScanPassword reads it
        /// without clearing it, so after a decrypt the old ciphertext is still present.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public System.String ScanPasswordEncrypted
        {
            get;
            private set;
        }
        /// <summary>
        /// Has no ignore attribute, so as a public property it is written to JSON and travels with
        /// the ciphertext; true means the usable value is in ScanPasswordEncrypted.
        /// </summary>
        public bool IsScanPasswordEncrypted
        {
            get;
            set;
        }
		/// <summary>
		/// When true, both ProtectScanPassword and UnprotectScanPassword return without touching
		/// anything; it is kept out of JSON.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
        protected bool IgnoreProtectionForScanPassword
        {
            get;
            set;
        }
        /// <summary>
        /// Decrypts only when the flag says encrypted, ciphertext exists and protection is not
        /// ignored; the null check on the protector comes after that early return, so a null
        /// protector is accepted when there is nothing to decrypt.
        /// </summary>
        protected void UnprotectScanPassword(IDataProtector dataProtector)
        {
			if (! this.IsScanPasswordEncrypted || this.ScanPasswordEncrypted == null || this.IgnoreProtectionForScanPassword)
                return;
			if (dataProtector == null)
				throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of ScanPasswordEncrypted because protector is null.");
            // Decryption runs before the flag is cleared, so if Unprotect throws, the object is
            // still marked encrypted and stays consistent.
            System.String str = dataProtector.Unprotect(this.ScanPasswordEncrypted);
            this.IsScanPasswordEncrypted = false;
            this.ScanPassword = str;
		}
	
		/// <summary>
		/// Mirror of UnprotectScanPassword: skips when already encrypted, when there is no plain
		/// text, or when protection is ignored, and only then demands a protector.
		/// </summary>
		protected void ProtectScanPassword(IDataProtector dataProtector)
		{
			if (this.IsScanPasswordEncrypted || this.ScanPassword == null || this.IgnoreProtectionForScanPassword)
                return;
			if (dataProtector == null)
				throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of ScanPassword because protector is null.");
            this.ScanPasswordEncrypted = dataProtector.Protect(this.ScanPassword);
            this.IsScanPasswordEncrypted = true;
            // Clearing the plain text keeps it out of serialized output, since null members are
            // ignored, and also stops ExportToGeminiObject from writing it.
            this.ScanPassword = null;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ScanDomain;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CASName;

        /// <summary>
        /// Nullable so that "not set" differs from false; export writes the entity value only when
        /// HasValue.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Boolean? DoAutodiscover;

        /// <summary>
        /// Copied as a raw number in both directions, with no range check.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Int64? CASExchangeVersion;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Boolean? ConnectExchangeOnline;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Boolean? UpdateAutoReply;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UpdateAutoReplyTimer;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Boolean? UseCertificateToLogin;

        /// <summary>
        /// Copied as a string in both directions without conversion.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificateToLogin;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificateToLoginPassword;

        /// <summary>
        /// Same encrypted-form rules as ScanPasswordEncrypted, driven by the certificate-password
        /// protect and unprotect methods.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String CertificateToLoginPasswordEncrypted
        {
            get;
            private set;
        }
        public bool IsCertificateToLoginPasswordEncrypted
        {
            get;
            set;
        }
		/// <summary>
		/// When true, the certificate-password protect and unprotect methods do nothing.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
        protected bool IgnoreProtectionForCertificateToLoginPassword
        {
            get;
            set;
        }
        /// <summary>
        /// Same guard order as UnprotectScanPassword: the early return comes first, the protector
        /// null check second, the decrypt third and the flag change last.
        /// </summary>
        protected void UnprotectCertificateToLoginPassword(IDataProtector dataProtector)
        {
			if (! this.IsCertificateToLoginPasswordEncrypted || this.CertificateToLoginPasswordEncrypted == null || this.IgnoreProtectionForCertificateToLoginPassword)
                return;
			if (dataProtector == null)
				throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of CertificateToLoginPasswordEncrypted because protector is null.");
            System.String str = dataProtector.Unprotect(this.CertificateToLoginPasswordEncrypted);
            this.IsCertificateToLoginPasswordEncrypted = false;
            this.CertificateToLoginPassword = str;
		}
	
		/// <summary>
		/// After this runs, CertificateToLoginPassword is null and ExportToGeminiObject will not
		/// write it to the entity.
		/// </summary>
		protected void ProtectCertificateToLoginPassword(IDataProtector dataProtector)
		{
			if (this.IsCertificateToLoginPasswordEncrypted || this.CertificateToLoginPassword == null || this.IgnoreProtectionForCertificateToLoginPassword)
                return;
			if (dataProtector == null)
				throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of CertificateToLoginPassword because protector is null.");
            this.CertificateToLoginPasswordEncrypted = dataProtector.Protect(this.CertificateToLoginPassword);
            this.IsCertificateToLoginPasswordEncrypted = true;
            this.CertificateToLoginPassword = null;
        }

        /// <summary>
        /// Set by FillAutomatically only when the Domain import entry is non-null, holding a full
        /// embedded copy.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain Domain;

        /// <summary>
        /// Set by FillAutomatically only when the Domain import entry exists but is null, holding
        /// just a reference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ToolDomain.ReferenceObject Domain_Ref;

        /// <summary>
        /// The Gemini2Poco flags are read only by FillAutomatically; a true flag leaves that field
        /// with whatever value it already had.
        /// </summary>
        [JsonIgnore]
        protected bool ScanUsername_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ScanPassword_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ScanDomain_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CASName_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool DoAutodiscover_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CASExchangeVersion_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ConnectExchangeOnline_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UpdateAutoReply_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UpdateAutoReplyTimer_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UseCertificateToLogin_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CertificateToLogin_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CertificateToLoginPassword_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        /// <summary>
        /// Covers the twelve scalar fields only; Domain is still governed by
        /// ImportReferenceHandling, and base fields are still filled by the base call.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.ScanUsername_Gemini2Poco_Ignore = true;
            this.ScanPassword_Gemini2Poco_Ignore = true;
            this.ScanDomain_Gemini2Poco_Ignore = true;
            this.CASName_Gemini2Poco_Ignore = true;
            this.DoAutodiscover_Gemini2Poco_Ignore = true;
            this.CASExchangeVersion_Gemini2Poco_Ignore = true;
            this.ConnectExchangeOnline_Gemini2Poco_Ignore = true;
            this.UpdateAutoReply_Gemini2Poco_Ignore = true;
            this.UpdateAutoReplyTimer_Gemini2Poco_Ignore = true;
            this.UseCertificateToLogin_Gemini2Poco_Ignore = true;
            this.CertificateToLogin_Gemini2Poco_Ignore = true;
            this.CertificateToLoginPassword_Gemini2Poco_Ignore = true;
        }
        /// <summary>
        /// The cast throws InvalidCastException for any other entity type. Unlike export, each
        /// enabled field is copied even when the entity value is null, so filling can overwrite a
        /// POCO value with null.
        /// </summary>
        protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            #pragma warning disable 168
            global::TC.EwsConfiguration entity = (global::TC.EwsConfiguration)e;
            base.FillAutomatically(entity, noid);
            if (!this.ScanUsername_Gemini2Poco_Ignore)
 this.ScanUsername = entity.ScanUsername;
            if (!this.ScanPassword_Gemini2Poco_Ignore)
 this.ScanPassword = entity.ScanPassword;
            if (!this.ScanDomain_Gemini2Poco_Ignore)
 this.ScanDomain = entity.ScanDomain;
            if (!this.CASName_Gemini2Poco_Ignore)
 this.CASName = entity.CASName;
            if (!this.DoAutodiscover_Gemini2Poco_Ignore)
 this.DoAutodiscover = entity.DoAutodiscover;
            if (!this.CASExchangeVersion_Gemini2Poco_Ignore)
 this.CASExchangeVersion = entity.CASExchangeVersion;
            if (!this.ConnectExchangeOnline_Gemini2Poco_Ignore)
 this.ConnectExchangeOnline = entity.ConnectExchangeOnline;
            if (!this.UpdateAutoReply_Gemini2Poco_Ignore)
 this.UpdateAutoReply = entity.UpdateAutoReply;
            // The timer is the only field that is converted, with ConvertSellenorTimer, in both
            // directions.
            if (!this.UpdateAutoReplyTimer_Gemini2Poco_Ignore)
                    this.UpdateAutoReplyTimer = PocoEntity.ConvertSellenorTimer(entity.UpdateAutoReplyTimer);
            if (!this.UseCertificateToLogin_Gemini2Poco_Ignore)
 this.UseCertificateToLogin = entity.UseCertificateToLogin;
            if (!this.CertificateToLogin_Gemini2Poco_Ignore)
 this.CertificateToLogin = entity.CertificateToLogin;
            if (!this.CertificateToLoginPassword_Gemini2Poco_Ignore)
 this.CertificateToLoginPassword = entity.CertificateToLoginPassword;
			#pragma warning restore 168
			// Domain is read only when an import entry for it exists; if entity.Domain is null,
			// neither Domain nor Domain_Ref is changed.
			if (this.ImportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
			{
				global::TC.ToolDomain propertyValue = entity.Domain;
				if (propertyValue != null)
				{
					global::MelvoRa.Gemini.Poco.ImportInfo info = this.ImportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain];
					// A null ImportInfo means "reference only", so just the reference data is
					// filled; a non-null one embeds a full ToolDomain filled with the same noid
					// and info.
					if (info == null)
					{
						this.Domain_Ref = new global::TC.Poco.ToolDomain.ReferenceObject();
						this.Domain_Ref.Fill(propertyValue);
					}
					else
					{
						this.Domain = new global::TC.Poco.ToolDomain();
						this.Domain.FillEmbedded(propertyValue, noid, info);
					}
				}
			}
		}

		/// <summary>
		/// Encrypts both passwords, then recurses into Domain only when it is embedded, meaning the
		/// entry is non-null. The import map is checked first, and the export map is consulted only
		/// when the import map has no Domain key.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			this.ProtectScanPassword(dataProtector);
			this.ProtectCertificateToLoginPassword(dataProtector);
			if (this.ImportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
			{
				if (this.ImportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain] != null)
					this.Domain?.Protect(dataProtector);
			}
			else if (this.ExportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
			{
				if (this.ExportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain] != null)
					this.Domain?.Protect(dataProtector);
			}
		}

		/// <summary>
		/// Reverses ProtectAutomatically with the same import-then-export lookup, so an embedded
		/// Domain is decrypted together with this object.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			this.UnprotectScanPassword(dataProtector);
			this.UnprotectCertificateToLoginPassword(dataProtector);
			if (this.ImportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
			{
				if (this.ImportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain] != null)
					this.Domain?.Unprotect(dataProtector);
			}
			else if (this.ExportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
			{
				if (this.ExportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain] != null)
					this.Domain?.Unprotect(dataProtector);
			}
		}

        /// <summary>
        /// The Poco2Gemini flags are read only by ExportToGeminiObject; a true flag leaves that
        /// entity field unchanged.
        /// </summary>
        [JsonIgnore]
        protected bool ScanUsername_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ScanPassword_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ScanDomain_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CASName_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool DoAutodiscover_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CASExchangeVersion_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool ConnectExchangeOnline_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UpdateAutoReply_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UpdateAutoReplyTimer_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool UseCertificateToLogin_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CertificateToLogin_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        [JsonIgnore]
        protected bool CertificateToLoginPassword_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        /// <summary>
        /// After this call ExportToGeminiObject writes none of the twelve scalar fields; base
        /// fields and the Domain link are handled elsewhere.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.ScanUsername_Poco2Gemini_Ignore = true;
            this.ScanPassword_Poco2Gemini_Ignore = true;
            this.ScanDomain_Poco2Gemini_Ignore = true;
            this.CASName_Poco2Gemini_Ignore = true;
            this.DoAutodiscover_Poco2Gemini_Ignore = true;
            this.CASExchangeVersion_Poco2Gemini_Ignore = true;
            this.ConnectExchangeOnline_Poco2Gemini_Ignore = true;
            this.UpdateAutoReply_Poco2Gemini_Ignore = true;
            this.UpdateAutoReplyTimer_Poco2Gemini_Ignore = true;
            this.UseCertificateToLogin_Poco2Gemini_Ignore = true;
            this.CertificateToLogin_Poco2Gemini_Ignore = true;
            this.CertificateToLoginPassword_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Each field is written only when not ignored and not null or HasValue, so unset POCO
        /// members keep the entity's current values.
        /// </summary>
        public override void ExportToGeminiObject(global::MelvoRa.Gemini.SellenorDBEntity entity)
        {
            #pragma warning disable 168
            global::TC.EwsConfiguration gemEntity = (global::TC.EwsConfiguration)entity;
            base.ExportToGeminiObject(gemEntity);
            if (!this.ScanUsername_Poco2Gemini_Ignore && this.ScanUsername != null)
                gemEntity.ScanUsername = this.ScanUsername;
            // Skipped while the password is marked encrypted, so ciphertext never reaches the
            // entity; UnprotectAutomatically must run first for the password to be exported.
            if (!this.ScanPassword_Poco2Gemini_Ignore && ! this.IsScanPasswordEncrypted && this.ScanPassword != null)
                gemEntity.ScanPassword = this.ScanPassword;
            if (!this.ScanDomain_Poco2Gemini_Ignore && this.ScanDomain != null)
                gemEntity.ScanDomain = this.ScanDomain;
            if (!this.CASName_Poco2Gemini_Ignore && this.CASName != null)
                gemEntity.CASName = this.CASName;
            if (!this.DoAutodiscover_Poco2Gemini_Ignore && this.DoAutodiscover.HasValue)
                gemEntity.DoAutodiscover = this.DoAutodiscover.Value;
            if (!this.CASExchangeVersion_Poco2Gemini_Ignore && this.CASExchangeVersion.HasValue)
                gemEntity.CASExchangeVersion = this.CASExchangeVersion.Value;
            if (!this.ConnectExchangeOnline_Poco2Gemini_Ignore && this.ConnectExchangeOnline.HasValue)
                gemEntity.ConnectExchangeOnline = this.ConnectExchangeOnline.Value;
            if (!this.UpdateAutoReply_Poco2Gemini_Ignore && this.UpdateAutoReply.HasValue)
                gemEntity.UpdateAutoReply = this.UpdateAutoReply.Value;
            if (!this.UpdateAutoReplyTimer_Poco2Gemini_Ignore && this.UpdateAutoReplyTimer != null)
                gemEntity.UpdateAutoReplyTimer = PocoEntity.ConvertSellenorTimer(this.UpdateAutoReplyTimer);
            if (!this.UseCertificateToLogin_Poco2Gemini_Ignore && this.UseCertificateToLogin.HasValue)
                gemEntity.UseCertificateToLogin = this.UseCertificateToLogin.Value;
            if (!this.CertificateToLogin_Poco2Gemini_Ignore && this.CertificateToLogin != null)
                gemEntity.CertificateToLogin = this.CertificateToLogin;
            // Same rule as the scan password: an encrypted certificate password is not exported.
            if (!this.CertificateToLoginPassword_Poco2Gemini_Ignore && ! this.IsCertificateToLoginPasswordEncrypted && this.CertificateToLoginPassword != null)
                gemEntity.CertificateToLoginPassword = this.CertificateToLoginPassword;
            #pragma warning restore 168
		}

		/// <summary>
		/// Writes the Domain link only when an export entry exists for it and the matching member
		/// is non-null; otherwise the entity's Domain is left alone.
		/// </summary>
		public override void ExportReferencedObjects(global::MelvoRa.Gemini.SellenorDBContext ctx, global::MelvoRa.Gemini.SellenorDBEntity entity)
		{
			#pragma warning disable 168
            global::TC.EwsConfiguration gemEntity = (global::TC.EwsConfiguration)entity;
			base.ExportReferencedObjects(ctx, gemEntity);
			{
				if (this.ExportReferenceHandling.ContainsKey(global::TC.EwsConfiguration.MemberSchema.Domain))
				{
					global::MelvoRa.Gemini.Poco.ExportInfo exportInfo = this.ExportReferenceHandling[global::TC.EwsConfiguration.MemberSchema.Domain];
					if (exportInfo != null)
					{
						if (this.Domain != null)
						{
							// The change-log entry is recorded before SetSingleObject writes the
							// embedded Domain, passing LogAsReference and whether the entity is
							// being created.
							global::TC.Poco.Services.SetChangeLogObject<global::TC.Poco.EwsConfiguration, global::TC.Poco.ToolDomain>(this, global::TC.EwsConfiguration.MemberSchema.Domain, this.Domain, exportInfo.LogAsReference);
							global::TC.Poco.Services.SetSingleObject<global::TC.Poco.ToolDomain, global::TC.ToolDomain>(ctx, this.Domain, gemEntity, global::TC.EwsConfiguration.MemberSchema.Domain, this.IsCreating(gemEntity), exportInfo);
						}
					}
					else
					{
						// A null ExportInfo selects reference mode, which links by Domain_Ref and
						// ignores Domain even if it is set.
						if (this.Domain_Ref != null)
						{
							global::TC.Poco.Services.SetChangeLogReference<global::TC.Poco.EwsConfiguration, global::TC.Poco.ToolDomain.ReferenceObject>(this, global::TC.EwsConfiguration.MemberSchema.Domain, this.Domain_Ref);
							global::TC.Poco.Services.SetSingleReference<global::TC.Poco.ToolDomain.ReferenceObject, global::TC.ToolDomain>(ctx, this.Domain_Ref, gemEntity, global::TC.EwsConfiguration.MemberSchema.Domain);
						}
					}
				}
			}
			#pragma warning restore 168
		}

		/// <summary>
		/// Adds no fields of its own; its fill checks the entity type by casting and then defers to
		/// the base reference fill.
		/// </summary>
		public class ReferenceObject : global::TC.Poco.SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e)
			{
                #pragma warning disable 168
                global::TC.EwsConfiguration entity = (global::TC.EwsConfiguration)e;
				base.FillAutomatically(entity);
                #pragma warning restore 168
			}
		}
	}
}
