/*
 * Maps an SMTP connection between the stored entity TNT.SmtpConnection and a JSON-serializable
 * transfer object, in both directions and field by field. FillAutomatically copies entity values
 * into the nullable fields. ExportToGeminiObject writes back only the fields that are non-null and
 * not switched off, so a partly filled object changes only what it carries. Two sets of per-field
 * ignore flags, one for each direction, gate each copy. The Tenant link moves either as a
 * reference or as an embedded object, depending on the import or export handling entry. The
 * password, certificate password and certificate data can be encrypted in place with an
 * IDataProtector, and an encrypted value is skipped on export until it has been decrypted again.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TNT.Poco
{
    /// <summary>
    /// Every scalar field is nullable so that null means "not supplied": Newtonsoft leaves it out
    /// of the JSON, and ExportToGeminiObject leaves the entity's value as it is.
    /// </summary>
    public class SmtpConnection : SellenorDBEntityTenant
    {
        /// <summary>
        /// DisallowSetDisplayName can stop this field from being exported while it is still
        /// imported.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public string DisplayName;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Port;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string User;

        /// <summary>
        /// Holds plaintext only while IsPasswordEncrypted is false. ProtectPassword moves the value
        /// into PasswordEncrypted and sets this field to null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Password;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Timeout;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UseTLS;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? RetryReinject;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryDelaySecs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RetryMaxCount;

        /// <summary>
        /// Numeric form of TNT.Root.SmtpSecurity. An entity value equal to Invalid is replaced in
        /// FillManually.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Security;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? UsePrivateCertificate;

        /// <summary>
        /// Follows the same plaintext/encrypted rule as Password, with CertificatePasswordEncrypted
        /// as its encrypted copy.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificatePassword;

        /// <summary>
        /// Follows the same plaintext/encrypted rule as Password, with CertificateDataEncrypted as
        /// its encrypted copy.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificateData;

        /// <summary>
        /// Set by FillAutomatically only when the Tenant import entry holds a non-null ExportInfo.
        /// Only this form is passed to the data protector.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] // single embedded
        public Tenant Tenant;

        /// <summary>
        /// Set by FillAutomatically instead of Tenant when the Tenant import entry is null.
        /// ExportReferencedObjects sends it as a reference.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] // IsReference true SingleReference
        public Tenant.ReferenceObject Tenant_Ref;

        /// <summary>
        /// Succeeds only when CheckMandatoryMembers accepts the members named in MandatoryMembers.
        /// msg is whatever that check reports.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            return CheckMandatoryMembers(MandatoryMembers, out msg);
        }

        /// <summary>
        /// These are plain strings, so the compiler does not tie them to the fields of the same
        /// names. Renaming Name, Port or Timeout needs a matching change here.
        /// </summary>
        private static readonly string[] MandatoryMembers =
        {
            "Name", "Port", "Timeout",
        };

        /// <summary>
        /// Sets only the export-direction flag. FillAutomatically still reads DisplayName from the
        /// entity, but ExportToGeminiObject never writes it back.
        /// </summary>
        internal void DisallowSetDisplayName()
        {
            DisplayName_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Runs the base fill first and then adjusts the entity itself, not this object.
        /// </summary>
        protected override void FillManually(SellenorDBEntity e, bool noid)
        {
            base.FillManually(e, noid);

            var g = e as TNT.SmtpConnection;
            // Security is stored on the entity as a long, so the enum values are cast for the
            // comparison and the replacement.
            if (g.Security == (long)TNT.Root.SmtpSecurity.Invalid)
                g.Security = (long)TNT.Root.SmtpSecurity.STARTTLS_OPT;
        }

        /// <summary>
        /// Copies the entity into this object. Each field is overwritten, even with a null or
        /// default value, unless its Gemini2Poco flag is set; a flagged field keeps its current
        /// value.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var g = e as TNT.SmtpConnection;
            base.FillAutomatically(g, noid);

            if (!DisplayName_Gemini2Poco_Ignore) DisplayName = g.DisplayName;

            if (!Name_Gemini2Poco_Ignore)
                Name = g.Name;

            if (!Port_Gemini2Poco_Ignore)
                Port = g.Port;

            if (!User_Gemini2Poco_Ignore)
                User = g.User;

            if (!Password_Gemini2Poco_Ignore)
                Password = g.Password;

            if (!Timeout_Gemini2Poco_Ignore)
                Timeout = g.Timeout;

            if (!UseTLS_Gemini2Poco_Ignore)
                UseTLS = g.UseTLS;

            if (!RetryReinject_Gemini2Poco_Ignore)
                RetryReinject = g.RetryReinject;

            if (!RetryDelaySecs_Gemini2Poco_Ignore)
                RetryDelaySecs = g.RetryDelaySecs;

            if (!RetryMaxCount_Gemini2Poco_Ignore)
                RetryMaxCount = g.RetryMaxCount;

            if (!Security_Gemini2Poco_Ignore)
                Security = g.Security;

            if (!UsePrivateCertificate_Gemini2Poco_Ignore)
                UsePrivateCertificate = g.UsePrivateCertificate;

            if (!CertificatePassword_Gemini2Poco_Ignore)
                CertificatePassword = g.CertificatePassword;

            if (!CertificateData_Gemini2Poco_Ignore)
                CertificateData = g.CertificateData;

            // The Tenant link is read only when ImportReferenceHandling has a Tenant entry.
            // Without one, or when the entity's Tenant is null, neither Tenant nor Tenant_Ref is
            // set.
            if (ImportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant))
            {
                var target = g.Tenant;

                if (target != null)
                {
                    var info = ImportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant];

                    if (info == null) // reference
                    {
                        this.Tenant_Ref = new Tenant.ReferenceObject();
                        this.Tenant_Ref.Fill(target);
                    }
                    else // pull
                    {
                        // The full tenant is built, and info and noid are passed on to its own
                        // embedded fill.
                        this.Tenant = new Tenant();
                        this.Tenant.FillEmbedded(target, noid, info);
                    }
                }
            }
        }

        /// <summary>
        /// Encrypts the three secrets first and then the embedded Tenant. Tenant_Ref is never
        /// passed to the protector.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            ProtectPassword(dataProtector);

            ProtectCertificatePassword(dataProtector);

            ProtectCertificateData(dataProtector);

            // The import entry takes precedence. If it exists but is null, the export entry is not
            // consulted and Tenant stays unprotected. The export entry counts only when there is
            // no import entry.
            if (this.ImportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant))
            {
                if (this.ImportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant] != null)
                {
                    Tenant?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant) && this.ExportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant] != null)
            {
                Tenant?.Protect(dataProtector);
            }

        }

        /// <summary>
        /// Mirrors ProtectAutomatically, with the same rule for when the Tenant is included, but
        /// decrypts instead.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            UnprotectPassword(dataProtector);

            UnprotectCertificatePassword(dataProtector);

            UnprotectCertificateData(dataProtector);

            if (this.ImportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant))
            {
                if (this.ImportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant] != null)
                {
                    Tenant?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant) && this.ExportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant] != null)
            {
                Tenant?.Unprotect(dataProtector);
            }

        }

        /// <summary>
        /// Within this class, only ProtectPassword assigns it. It is serialized, while Password,
        /// nulled at the same moment, is omitted.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PasswordEncrypted { get; private set; }

        /// <summary>
        /// Public and serialized, so it returns with a deserialized object. It tells both protect
        /// methods whether there is any work to do.
        /// </summary>
        public bool IsPasswordEncrypted { get;  set; }

        /// <summary>
        /// When true, ProtectPassword and UnprotectPassword both return without doing anything.
        /// </summary>
        [JsonIgnore] protected bool IgnoreProtectionForPassword { get; set; }

        /// <summary>
        /// Returns early unless a flagged ciphertext is present. A null protector throws only when
        /// there is something to decrypt.
        /// </summary>
        protected void UnprotectPassword(IDataProtector dataProtector)
        {
            if (!IsPasswordEncrypted || PasswordEncrypted == null || IgnoreProtectionForPassword)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");

            var pass = dataProtector.Unprotect(PasswordEncrypted);

            // The flag is cleared, but PasswordEncrypted keeps its ciphertext. A later
            // ProtectPassword encrypts the plaintext again and overwrites it.
            IsPasswordEncrypted = false;

            Password = pass;
        }

        /// <summary>
        /// Skips an already encrypted value, so calling it twice does not encrypt the ciphertext a
        /// second time. A null Password is left alone, and no protector is needed in that case.
        /// </summary>
        protected void ProtectPassword(IDataProtector dataProtector)
        {
            if (IsPasswordEncrypted || Password == null || IgnoreProtectionForPassword)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");

            PasswordEncrypted = dataProtector.Protect(Password);

            IsPasswordEncrypted = true;

            // With the plaintext cleared, the serialized object carries only PasswordEncrypted.
            // ExportToGeminiObject writes no password while the flag stays true.
            Password = null;
        }

        /// <summary>
        /// Same role as PasswordEncrypted, for CertificatePassword.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificatePasswordEncrypted { get; private set; }

        public bool IsCertificatePasswordEncrypted { get;  set; }

        [JsonIgnore] protected bool IgnoreProtectionForCertificatePassword { get; set; }

        /// <summary>
        /// Same steps and early returns as UnprotectPassword, applied to the certificate password.
        /// </summary>
        protected void UnprotectCertificatePassword(IDataProtector dataProtector)
        {
            if (!IsCertificatePasswordEncrypted || CertificatePasswordEncrypted == null || IgnoreProtectionForCertificatePassword)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get decrypted data of CertificatePasswordEncrypted because protector is null.");

            var pass = dataProtector.Unprotect(CertificatePasswordEncrypted);

            IsCertificatePasswordEncrypted = false;

            CertificatePassword = pass;
        }

        /// <summary>
        /// Same steps and early returns as ProtectPassword. CertificatePassword is nulled once it
        /// is encrypted.
        /// </summary>
        protected void ProtectCertificatePassword(IDataProtector dataProtector)
        {
            if (IsCertificatePasswordEncrypted || CertificatePassword == null || IgnoreProtectionForCertificatePassword)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get encrypted data of CertificatePassword because protector is null.");

            CertificatePasswordEncrypted = dataProtector.Protect(CertificatePassword);

            IsCertificatePasswordEncrypted = true;

            CertificatePassword = null;
        }

        /// <summary>
        /// Same role as PasswordEncrypted, for CertificateData.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CertificateDataEncrypted { get; private set; }

        public bool IsCertificateDataEncrypted { get;  set; }

        [JsonIgnore] protected bool IgnoreProtectionForCertificateData { get; set; }

        /// <summary>
        /// Same steps and early returns as UnprotectPassword, applied to the certificate data.
        /// </summary>
        protected void UnprotectCertificateData(IDataProtector dataProtector)
        {
            if (!IsCertificateDataEncrypted || CertificateDataEncrypted == null || IgnoreProtectionForCertificateData)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get decrypted data of CertificateDataEncrypted because protector is null.");

            var pass = dataProtector.Unprotect(CertificateDataEncrypted);

            IsCertificateDataEncrypted = false;

            CertificateData = pass;
        }

        /// <summary>
        /// Same steps and early returns as ProtectPassword. CertificateData is nulled once it is
        /// encrypted.
        /// </summary>
        protected void ProtectCertificateData(IDataProtector dataProtector)
        {
            if (IsCertificateDataEncrypted || CertificateData == null || IgnoreProtectionForCertificateData)
            {
                return;
            }

            if (dataProtector == null)
                throw new ArgumentNullException("dataProtector", "Can not get encrypted data of CertificateData because protector is null.");

            CertificateDataEncrypted = dataProtector.Protect(CertificateData);

            IsCertificateDataEncrypted = true;

            CertificateData = null;
        }

        /// <summary>
        /// Import-direction flags, one per scalar field, all false by default. A true flag makes
        /// FillAutomatically keep that field's current value. JsonIgnore keeps the flags out of the
        /// serialized object.
        /// </summary>
        [JsonIgnore] protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool Name_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool Port_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool User_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool Password_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool Timeout_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool UseTLS_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool RetryReinject_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool RetryDelaySecs_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool RetryMaxCount_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool Security_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool UsePrivateCertificate_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool CertificatePassword_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore] protected bool CertificateData_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Switches off every field import at once. A derived class can then set chosen flags back
        /// to false so that only those fields are imported.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DisplayName_Gemini2Poco_Ignore = true;
            
            Name_Gemini2Poco_Ignore = true;

            Port_Gemini2Poco_Ignore = true;

            User_Gemini2Poco_Ignore = true;

            Password_Gemini2Poco_Ignore = true;

            Timeout_Gemini2Poco_Ignore = true;

            UseTLS_Gemini2Poco_Ignore = true;

            RetryReinject_Gemini2Poco_Ignore = true;

            RetryDelaySecs_Gemini2Poco_Ignore = true;

            RetryMaxCount_Gemini2Poco_Ignore = true;

            Security_Gemini2Poco_Ignore = true;

            UsePrivateCertificate_Gemini2Poco_Ignore = true;

            CertificatePassword_Gemini2Poco_Ignore = true;

            CertificateData_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Export-direction flags, one per scalar field. A true flag makes ExportToGeminiObject
        /// leave that entity field untouched.
        /// </summary>
        [JsonIgnore] protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool Name_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool Port_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool User_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool Password_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool Timeout_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool UseTLS_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool RetryReinject_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool RetryDelaySecs_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool RetryMaxCount_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool Security_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool UsePrivateCertificate_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool CertificatePassword_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore] protected bool CertificateData_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Blocks every scalar export. The ServerFor classes make the same call on Server and then
        /// reopen single fields.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DisplayName_Poco2Gemini_Ignore = true;
            
            Name_Poco2Gemini_Ignore = true;

            Port_Poco2Gemini_Ignore = true;

            User_Poco2Gemini_Ignore = true;

            Password_Poco2Gemini_Ignore = true;

            Timeout_Poco2Gemini_Ignore = true;

            UseTLS_Poco2Gemini_Ignore = true;

            RetryReinject_Poco2Gemini_Ignore = true;

            RetryDelaySecs_Poco2Gemini_Ignore = true;

            RetryMaxCount_Poco2Gemini_Ignore = true;

            Security_Poco2Gemini_Ignore = true;

            UsePrivateCertificate_Poco2Gemini_Ignore = true;

            CertificatePassword_Poco2Gemini_Ignore = true;

            CertificateData_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Writes each field that is neither blocked nor null, so a null field leaves the entity's
        /// value as it is. Example: with only Port = 587 set, the entity's Port becomes 587 and
        /// every other field keeps its stored value.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var g = entity as TNT.SmtpConnection;

            base.ExportToGeminiObject(g);

            if (!DisplayName_Poco2Gemini_Ignore && DisplayName != null)
            {
                g.DisplayName = DisplayName;
            }

            if (!Name_Poco2Gemini_Ignore && Name != null)
            {
                g.Name = Name;
            }

            if (!Port_Poco2Gemini_Ignore && Port != null)
            {
                g.Port = Port.Value;
            }

            if (!User_Poco2Gemini_Ignore && User != null)
            {
                g.User = User;
            }

            // An encrypted password is skipped. It reaches the entity only after UnprotectPassword
            // has restored the plaintext.
            if (!Password_Poco2Gemini_Ignore && !IsPasswordEncrypted && Password != null)
            {
                g.Password = Password;
            }

            if (!Timeout_Poco2Gemini_Ignore && Timeout != null)
            {
                g.Timeout = Timeout.Value;
            }

            if (!UseTLS_Poco2Gemini_Ignore && UseTLS != null)
            {
                g.UseTLS = UseTLS.Value;
            }

            if (!RetryReinject_Poco2Gemini_Ignore && RetryReinject != null)
            {
                g.RetryReinject = RetryReinject.Value;
            }

            if (!RetryDelaySecs_Poco2Gemini_Ignore && RetryDelaySecs != null)
            {
                g.RetryDelaySecs = RetryDelaySecs.Value;
            }

            if (!RetryMaxCount_Poco2Gemini_Ignore && RetryMaxCount != null)
            {
                g.RetryMaxCount = RetryMaxCount.Value;
            }

            if (!Security_Poco2Gemini_Ignore && Security != null)
            {
                g.Security = Security.Value;
            }

            if (!UsePrivateCertificate_Poco2Gemini_Ignore && UsePrivateCertificate != null)
            {
                g.UsePrivateCertificate = UsePrivateCertificate.Value;
            }

            if (!CertificatePassword_Poco2Gemini_Ignore && !IsCertificatePasswordEncrypted && CertificatePassword != null)
            {
                g.CertificatePassword = CertificatePassword;
            }

            if (!CertificateData_Poco2Gemini_Ignore && !IsCertificateDataEncrypted && CertificateData != null)
            {
                g.CertificateData = CertificateData;
            }
        }

        /// <summary>
        /// Exports the Tenant link only when ExportReferenceHandling has a Tenant entry. A null
        /// entry sends Tenant_Ref as a reference; a non-null ExportInfo pushes the embedded Tenant.
        /// In each branch the change-log entry is recorded before the link is set, and a null
        /// source skips both steps.
        /// </summary>
        public override void ExportReferencedObjects(
            SellenorDBContext ctx,
            SellenorDBEntity entity)
        {
            var g = entity as TNT.SmtpConnection;

            base.ExportReferencedObjects(ctx, g);

            if (ExportReferenceHandling.ContainsKey(TNT.SmtpConnection.MemberSchema.Tenant))
            {
                var info = ExportReferenceHandling[TNT.SmtpConnection.MemberSchema.Tenant];

                if (info == null) // is reference
                {
                    if (Tenant_Ref != null)
                    {
                        Services.SetChangeLogReference<
                        SmtpConnection,
                        Tenant.ReferenceObject>(
                            this,
                            TNT.SmtpConnection.MemberSchema.Tenant,
                            Tenant_Ref);

                        Services.SetSingleReference<
                            Tenant.ReferenceObject,
                            TNT.Tenant>(
                                ctx,
                                Tenant_Ref,
                                g,
                            TNT.SmtpConnection.MemberSchema.Tenant);
                    }
                }
                else // is embedded => push
                {
                    if (Tenant != null)
                    {
                        Services.SetChangeLogObject<
                        SmtpConnection,
                        Tenant>(
                            this,
                            TNT.SmtpConnection.MemberSchema.Tenant,
                            Tenant,
                            info.LogAsReference);

                        // IsCreating(g) reports whether the entity was marked through SetCreating,
                        // as Services.CreateEntityBySchema does. It is passed to the push together
                        // with info.
                        Services.SetSingleObject<
                            Tenant,
                            TNT.Tenant>(
                                ctx,
                                Tenant,
                                g,
                            TNT.SmtpConnection.MemberSchema.Tenant,
                                IsCreating(g),
                                info);
                    }
                }
            }
        }

        /// <summary>
        /// Reference form of a connection. It adds only the entity's DisplayName to what the base
        /// reference fills.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var g = e as TNT.SmtpConnection;
                base.FillAutomatically(g);

                DisplayName = g.DisplayName;
            }
        }
    } // class SmtpConnection
} // namespace TNT.Poco
