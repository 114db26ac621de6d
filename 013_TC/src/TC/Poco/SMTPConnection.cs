namespace TC.Poco
{
    using System;
    using System.Linq;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;

    /// <summary>
    /// Transfer object between the stored TC.SMTPConnection record and JSON. Scalars map one to
    /// one. Password, CertificatePassword and CertificateData each have an encrypted twin with its
    /// own flag. Each of the four links exists twice, as an embedded object and as a _Ref, and the
    /// import and export handling maps decide which one is used.
    /// </summary>
    public class SMTPConnection : SellenorDBEntityTC
    {
        /// <summary>
        /// NullValueHandling.Ignore leaves nulls out of the JSON. This is what keeps a protected
        /// plaintext field, which the Protect methods set to null, out of the output.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Host;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> IPPort;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DisplayName;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Comment;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string User;
        
        /// <summary>
        /// Plaintext form of the password; it is null after ProtectPassword while
        /// IsPasswordEncrypted is true.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Password;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> UseTLS;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> CommandTimeout;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<long> Security;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Nullable<bool> UsePrivateCertificate;
        
        /// <summary>
        /// Handled like Password: ProtectCertificatePassword moves the value into
        /// CertificatePasswordEncrypted and nulls this field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CertificatePassword;
        
        /// <summary>
        /// Handled like Password: ProtectCertificateData moves the value into
        /// CertificateDataEncrypted and nulls this field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CertificateData;
        
        /// <summary>
        /// On import only one of CWAddress and CWAddress_Ref is filled, depending on whether the
        /// import handling value is null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase CWAddress;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase.ReferenceObject CWAddress_Ref;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public InjectorBase Injector;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public InjectorBase.ReferenceObject Injector_Ref;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase JobWebCrypt;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobWebCrypt_Ref;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TenantProvisioned Tenant;
        
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TenantProvisioned.ReferenceObject Tenant_Ref;
        
        /// <summary>
        /// Fills Poco properties with data of the specified Gemini object.
        /// </summary>
        /// 
        /// <params name="e">
        /// Gemini object to read from.
        /// </params>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if e is any other entity type. Base members are
            // filled first, then this type's own.
            TC.SMTPConnection current = ((TC.SMTPConnection)(e));
            base.FillAutomatically(current, noid);
            // The _Gemini2Poco_Ignore flags default to false, so every scalar is copied unless a
            // subclass turns it off. Unlike the export direction, nulls are copied too and
            // overwrite whatever this object held.
            if ((Host_Gemini2Poco_Ignore == false))
            {
                this.Host = current.Host;
            }
            if ((IPPort_Gemini2Poco_Ignore == false))
            {
                this.IPPort = current.IPPort;
            }
            if ((DisplayName_Gemini2Poco_Ignore == false))
            {
                this.DisplayName = current.DisplayName;
            }
            if ((Comment_Gemini2Poco_Ignore == false))
            {
                this.Comment = current.Comment;
            }
            if ((User_Gemini2Poco_Ignore == false))
            {
                this.User = current.User;
            }
            if ((Password_Gemini2Poco_Ignore == false))
            {
                // The record's password is copied as plaintext and IsPasswordEncrypted is not
                // touched here. Encryption only happens when ProtectPassword runs afterwards.
                this.Password = current.Password;
            }
            if ((UseTLS_Gemini2Poco_Ignore == false))
            {
                this.UseTLS = current.UseTLS;
            }
            if ((CommandTimeout_Gemini2Poco_Ignore == false))
            {
                this.CommandTimeout = current.CommandTimeout;
            }
            if ((Security_Gemini2Poco_Ignore == false))
            {
                this.Security = current.Security;
            }
            if ((UsePrivateCertificate_Gemini2Poco_Ignore == false))
            {
                this.UsePrivateCertificate = current.UsePrivateCertificate;
            }
            if ((CertificatePassword_Gemini2Poco_Ignore == false))
            {
                this.CertificatePassword = current.CertificatePassword;
            }
            if ((CertificateData_Gemini2Poco_Ignore == false))
            {
                this.CertificateData = current.CertificateData;
            }
            // The import handling map decides per link. With the key absent, the link is not
            // imported at all. With a null value, only a ReferenceObject is filled into
            // CWAddress_Ref. With a non-null value, the whole object is embedded into CWAddress
            // and that value is passed on to steer its own nested imports. A null link on the
            // record leaves both fields untouched.
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                var referencedCWAddress = current.CWAddress;
                if ((referencedCWAddress != null))
                {
                    var cWAddressImportInfo = this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress];
                    if ((cWAddressImportInfo == null))
                    {
                        this.CWAddress_Ref = new TC.Poco.JobBase.ReferenceObject();
                        this.CWAddress_Ref.Fill(referencedCWAddress);
                    }
                    else
                    {
                        this.CWAddress = new TC.Poco.JobBase();
                        this.CWAddress.FillEmbedded(referencedCWAddress, noid, cWAddressImportInfo);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                var referencedInjector = current.Injector;
                if ((referencedInjector != null))
                {
                    var injectorImportInfo = this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector];
                    if ((injectorImportInfo == null))
                    {
                        this.Injector_Ref = new TC.Poco.InjectorBase.ReferenceObject();
                        this.Injector_Ref.Fill(referencedInjector);
                    }
                    else
                    {
                        this.Injector = new TC.Poco.InjectorBase();
                        this.Injector.FillEmbedded(referencedInjector, noid, injectorImportInfo);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                var referencedJobWebCrypt = current.JobWebCrypt;
                if ((referencedJobWebCrypt != null))
                {
                    var jobWebCryptImportInfo = this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt];
                    if ((jobWebCryptImportInfo == null))
                    {
                        this.JobWebCrypt_Ref = new TC.Poco.JobBase.ReferenceObject();
                        this.JobWebCrypt_Ref.Fill(referencedJobWebCrypt);
                    }
                    else
                    {
                        this.JobWebCrypt = new TC.Poco.JobBase();
                        this.JobWebCrypt.FillEmbedded(referencedJobWebCrypt, noid, jobWebCryptImportInfo);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                var referencedTenant = current.Tenant;
                if ((referencedTenant != null))
                {
                    var tenantImportInfo = this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant];
                    if ((tenantImportInfo == null))
                    {
                        this.Tenant_Ref = new TC.Poco.TenantProvisioned.ReferenceObject();
                        this.Tenant_Ref.Fill(referencedTenant);
                    }
                    else
                    {
                        this.Tenant = new TC.Poco.TenantProvisioned();
                        this.Tenant.FillEmbedded(referencedTenant, noid, tenantImportInfo);
                    }
                }
            }
        }
        
        /// <summary>
        /// Protects some properties of this poco object that should only be available when they are encrypted.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// Data protector to perform protect operations with.
        /// </params>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Own secrets are protected first, then embedded objects. Each call is independent, so
            // if one throws on a null protector, the later fields and the embedded objects stay
            // unprotected.
            ProtectPassword(dataProtector);
            ProtectCertificatePassword(dataProtector);
            ProtectCertificateData(dataProtector);
            // Embedded objects are protected only when they were embedded, that is when the
            // handling value is non-null; _Ref objects are never passed to the protector. The
            // import map takes precedence: when it has the key, the export map is not consulted,
            // even if the import value is null.
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress] != null))
                {
                    // The null-conditional is needed because the handling entry can exist while
                    // the object is absent, for example when the record had no linked object
                    // during import.
                    this.CWAddress?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress] != null))
                {
                    this.CWAddress?.Protect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector] != null))
                {
                    this.Injector?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector] != null))
                {
                    this.Injector?.Protect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt] != null))
                {
                    this.JobWebCrypt?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt] != null))
                {
                    this.JobWebCrypt?.Protect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant] != null))
                {
                    this.Tenant?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant] != null))
                {
                    this.Tenant?.Protect(dataProtector);
                }
            }
        }
        
        /// <summary>
        /// Unprotects some properties of this poco object that should only be available when they are encrypted.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// Data protector to perform unprotect operations with.
        /// </params>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Same order and rules as ProtectAutomatically; for each link the import map again
            // takes precedence over the export map.
            UnprotectPassword(dataProtector);
            UnprotectCertificatePassword(dataProtector);
            UnprotectCertificateData(dataProtector);
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress] != null))
                {
                    this.CWAddress?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress] != null))
                {
                    this.CWAddress?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector] != null))
                {
                    this.Injector?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector] != null))
                {
                    this.Injector?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt] != null))
                {
                    this.JobWebCrypt?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt] != null))
                {
                    this.JobWebCrypt?.Unprotect(dataProtector);
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                if ((this.ImportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant] != null))
                {
                    this.Tenant?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                if ((this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant] != null))
                {
                    this.Tenant?.Unprotect(dataProtector);
                }
            }
        }
        
        /// <summary>
        /// Encrypted string representation of the Password property.
        /// </summary>
        /// <Description>
        /// This is the [NoData] encrypted string representation of the sensible Password property. Sensible properties are not available to read for security reasons. Use the Protect() method to get the encrypted data. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string PasswordEncrypted { get; private set; }
        
        /// <summary>
        /// Indicates whether the internal value of Password is presented as encrypted or as decrypted.
        /// </summary>
        /// <Description>
        /// If true the value of Password is encrypted and can not be read. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        public bool IsPasswordEncrypted { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore the protection of Password while loading or serializing the information.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool IgnoreProtectionForPassword { get; set; }
        
        /// <summary>
        /// Unprotects the value of Password.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to decrypt, you have to provide your data protector which is able to decrypt.
        /// </params>
        protected void UnprotectPassword(IDataProtector dataProtector)
        {
            // Mirror of the protect guard: nothing happens unless the flag says encrypted and
            // ciphertext exists, so a null protector is accepted in all other cases.
            // IsPasswordEncrypted is public and serialized, so a deserialized object can arrive
            // with any combination of flag and ciphertext.
            if (((IsPasswordEncrypted == false) 
                        || ((PasswordEncrypted == null) 
                        || IgnoreProtectionForPassword)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of PasswordEncrypted because protector is null.");
            }
            string decryption = dataProtector.Unprotect(this.PasswordEncrypted);
            // PasswordEncrypted is not cleared here. After unprotecting, both the plaintext and
            // the old ciphertext are present and both are serialized. A later ProtectPassword
            // replaces the ciphertext with a fresh one.
            this.IsPasswordEncrypted = false;
            this.Password = decryption;
        }
        
        /// <summary>
        /// Protects the value of Password.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to encrypt, you have to provide your data protector which is able to encrypt.
        /// </params>
        protected void ProtectPassword(IDataProtector dataProtector)
        {
            // Protecting twice is harmless, since an already encrypted value is not encrypted
            // again. With no plaintext, or with the ignore flag set, nothing happens either. A
            // null protector only throws when there is something to encrypt.
            if (((IsPasswordEncrypted == true) 
                        || ((Password == null) 
                        || IgnoreProtectionForPassword)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of Password because protector is null.");
            }
            // The ciphertext is stored and the flag set before the plaintext is dropped. If
            // Protect throws, none of the three assignments happen and the plaintext stays usable.
            // Example: Password "abc" becomes PasswordEncrypted = protector output,
            // IsPasswordEncrypted = true, Password = null. Because of NullValueHandling.Ignore,
            // the JSON then carries only the encrypted form.
            this.PasswordEncrypted = dataProtector.Protect(Password);
            this.IsPasswordEncrypted = true;
            this.Password = null;
        }
        
        /// <summary>
        /// Encrypted string representation of the CertificatePassword property.
        /// </summary>
        /// <Description>
        /// This is the [NoData] encrypted string representation of the sensible CertificatePassword property. Sensible properties are not available to read for security reasons. Use the Protect() method to get the encrypted data. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CertificatePasswordEncrypted { get; private set; }
        
        /// <summary>
        /// Indicates whether the internal value of CertificatePassword is presented as encrypted or as decrypted.
        /// </summary>
        /// <Description>
        /// If true the value of CertificatePassword is encrypted and can not be read. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        public bool IsCertificatePasswordEncrypted { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore the protection of CertificatePassword while loading or serializing the information.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool IgnoreProtectionForCertificatePassword { get; set; }
        
        /// <summary>
        /// Unprotects the value of CertificatePassword.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to decrypt, you have to provide your data protector which is able to decrypt.
        /// </params>
        protected void UnprotectCertificatePassword(IDataProtector dataProtector)
        {
            // Same guard as UnprotectPassword.
            if (((IsCertificatePasswordEncrypted == false) 
                        || ((CertificatePasswordEncrypted == null) 
                        || IgnoreProtectionForCertificatePassword)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of CertificatePasswordEncrypted because protector is null.");
            }
            string decryption = dataProtector.Unprotect(this.CertificatePasswordEncrypted);
            // CertificatePasswordEncrypted is kept, as with the password.
            this.IsCertificatePasswordEncrypted = false;
            this.CertificatePassword = decryption;
        }
        
        /// <summary>
        /// Protects the value of CertificatePassword.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to encrypt, you have to provide your data protector which is able to encrypt.
        /// </params>
        protected void ProtectCertificatePassword(IDataProtector dataProtector)
        {
            // Same guard as ProtectPassword: no double encryption, and a null protector throws
            // only when there is plaintext to encrypt.
            if (((IsCertificatePasswordEncrypted == true) 
                        || ((CertificatePassword == null) 
                        || IgnoreProtectionForCertificatePassword)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of CertificatePassword because protector is null.");
            }
            this.CertificatePasswordEncrypted = dataProtector.Protect(CertificatePassword);
            this.IsCertificatePasswordEncrypted = true;
            this.CertificatePassword = null;
        }
        
        /// <summary>
        /// Encrypted string representation of the CertificateData property.
        /// </summary>
        /// <Description>
        /// This is the [NoData] encrypted string representation of the sensible CertificateData property. Sensible properties are not available to read for security reasons. Use the Protect() method to get the encrypted data. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CertificateDataEncrypted { get; private set; }
        
        /// <summary>
        /// Indicates whether the internal value of CertificateData is presented as encrypted or as decrypted.
        /// </summary>
        /// <Description>
        /// If true the value of CertificateData is encrypted and can not be read. Use the Unprotect() method to get the decrypted data.
        /// </Description>
        public bool IsCertificateDataEncrypted { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore the protection of CertificateData while loading or serializing the information.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool IgnoreProtectionForCertificateData { get; set; }
        
        /// <summary>
        /// Unprotects the value of CertificateData.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to decrypt, you have to provide your data protector which is able to decrypt.
        /// </params>
        protected void UnprotectCertificateData(IDataProtector dataProtector)
        {
            // Same guard as UnprotectPassword.
            if (((IsCertificateDataEncrypted == false) 
                        || ((CertificateDataEncrypted == null) 
                        || IgnoreProtectionForCertificateData)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get decrypted data of CertificateDataEncrypted because protector is null.");
            }
            string decryption = dataProtector.Unprotect(this.CertificateDataEncrypted);
            // CertificateDataEncrypted is kept, as with the password.
            this.IsCertificateDataEncrypted = false;
            this.CertificateData = decryption;
        }
        
        /// <summary>
        /// Protects the value of CertificateData.
        /// </summary>
        /// 
        /// <params name="dataProtector">
        /// To be able to encrypt, you have to provide your data protector which is able to encrypt.
        /// </params>
        protected void ProtectCertificateData(IDataProtector dataProtector)
        {
            // Same guard as ProtectPassword.
            if (((IsCertificateDataEncrypted == true) 
                        || ((CertificateData == null) 
                        || IgnoreProtectionForCertificateData)))
            {
                return;
            }
            if ((dataProtector == null))
            {
                throw new System.ArgumentNullException("dataProtector", "Can not get encrypted data of CertificateData because protector is null.");
            }
            this.CertificateDataEncrypted = dataProtector.Protect(CertificateData);
            this.IsCertificateDataEncrypted = true;
            this.CertificateData = null;
        }
        
        /// <summary>
        /// Indicates whether to ignore Host Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Host_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore IPPort Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool IPPort_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore DisplayName Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Comment Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore User Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool User_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Password Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Password_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore UseTLS Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseTLS_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CommandTimeout Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CommandTimeout_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Security Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Security_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore UsePrivateCertificate Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool UsePrivateCertificate_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CertificatePassword Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CertificatePassword_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CertificateData Gemini2Poco import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CertificateData_Gemini2Poco_Ignore { get; set; }
        
        /// <summary>
        /// Deactivates all properties considering the Gemini2Poco interface.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Covers only the twelve scalar members. CWAddress, Injector, JobWebCrypt and Tenant
            // are governed by ImportReferenceHandling and are not affected. A subclass can call
            // this and then clear single flags to import only selected fields.
            Host_Gemini2Poco_Ignore = true;
            IPPort_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            User_Gemini2Poco_Ignore = true;
            Password_Gemini2Poco_Ignore = true;
            UseTLS_Gemini2Poco_Ignore = true;
            CommandTimeout_Gemini2Poco_Ignore = true;
            Security_Gemini2Poco_Ignore = true;
            UsePrivateCertificate_Gemini2Poco_Ignore = true;
            CertificatePassword_Gemini2Poco_Ignore = true;
            CertificateData_Gemini2Poco_Ignore = true;
        }
        
        /// <summary>
        /// Indicates whether to ignore Host Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Host_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore IPPort Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool IPPort_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore DisplayName Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Comment Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore User Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool User_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Password Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Password_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore UseTLS Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool UseTLS_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CommandTimeout Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CommandTimeout_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore Security Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool Security_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore UsePrivateCertificate Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool UsePrivateCertificate_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CertificatePassword Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CertificatePassword_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Indicates whether to ignore CertificateData Poco2Gemini import.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore()]
        protected bool CertificateData_Poco2Gemini_Ignore { get; set; }
        
        /// <summary>
        /// Deactivates all properties considering the Poco2Gemini interface.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // Same scope on the export side: scalars only, while links are governed by
            // ExportReferenceHandling.
            Host_Poco2Gemini_Ignore = true;
            IPPort_Poco2Gemini_Ignore = true;
            DisplayName_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
            User_Poco2Gemini_Ignore = true;
            Password_Poco2Gemini_Ignore = true;
            UseTLS_Poco2Gemini_Ignore = true;
            CommandTimeout_Poco2Gemini_Ignore = true;
            Security_Poco2Gemini_Ignore = true;
            UsePrivateCertificate_Poco2Gemini_Ignore = true;
            CertificatePassword_Poco2Gemini_Ignore = true;
            CertificateData_Poco2Gemini_Ignore = true;
        }
        
        /// <summary>
        /// Exports this POCO object's properties into a Gemini object considering the Poco2Gemini interface.
        /// </summary>
        /// 
        /// <params name="entity">
        /// Gemini object to edit.
        /// </params>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // Only scalar members are written here. Links are written by ExportReferencedObjects,
            // which needs a database context.
            TC.SMTPConnection geminiObject = ((TC.SMTPConnection)(entity));
            base.ExportToGeminiObject(geminiObject);
            // A null here means "leave unchanged", not "clear". Every scalar is exported only when
            // set, so this method can never blank a field in the record. The nullable numbers and
            // flags below follow the same rule by testing HasValue.
            if (((Host_Poco2Gemini_Ignore == false) 
                        && (Host != null)))
            {
                geminiObject.Host = Host;
            }
            if (((IPPort_Poco2Gemini_Ignore == false) 
                        && IPPort.HasValue))
            {
                geminiObject.IPPort = IPPort.Value;
            }
            if (((DisplayName_Poco2Gemini_Ignore == false) 
                        && (DisplayName != null)))
            {
                geminiObject.DisplayName = DisplayName;
            }
            if (((Comment_Poco2Gemini_Ignore == false) 
                        && (Comment != null)))
            {
                geminiObject.Comment = Comment;
            }
            if (((User_Poco2Gemini_Ignore == false) 
                        && (User != null)))
            {
                geminiObject.User = User;
            }
            // The password is written only while it is held as plaintext. After ProtectPassword
            // the field is null and the flag is true, so the record keeps the password it already
            // had. Neither the ciphertext nor a null ever reaches it, so unprotect first if the
            // stored password should change.
            if (((Password_Poco2Gemini_Ignore == false) 
                        && (IsPasswordEncrypted == false) 
                        && (Password != null)))
            {
                geminiObject.Password = Password;
            }
            if (((UseTLS_Poco2Gemini_Ignore == false) 
                        && UseTLS.HasValue))
            {
                geminiObject.UseTLS = UseTLS.Value;
            }
            if (((CommandTimeout_Poco2Gemini_Ignore == false) 
                        && CommandTimeout.HasValue))
            {
                geminiObject.CommandTimeout = CommandTimeout.Value;
            }
            if (((Security_Poco2Gemini_Ignore == false) 
                        && Security.HasValue))
            {
                geminiObject.Security = Security.Value;
            }
            if (((UsePrivateCertificate_Poco2Gemini_Ignore == false) 
                        && UsePrivateCertificate.HasValue))
            {
                geminiObject.UsePrivateCertificate = UsePrivateCertificate.Value;
            }
            // Same rule as for Password: an encrypted certificate password is never exported, and
            // the record's existing value stays in place.
            if (((CertificatePassword_Poco2Gemini_Ignore == false) 
                        && (IsCertificatePasswordEncrypted == false) 
                        && (CertificatePassword != null)))
            {
                geminiObject.CertificatePassword = CertificatePassword;
            }
            // Same rule for the certificate data: while IsCertificateDataEncrypted is true the
            // record keeps its current data.
            if (((CertificateData_Poco2Gemini_Ignore == false) 
                        && (IsCertificateDataEncrypted == false) 
                        && (CertificateData != null)))
            {
                geminiObject.CertificateData = CertificateData;
            }
        }
        
        /// <summary>
        /// Exports the objects that are referenced by this POCO object to be referenced by the specified Gemini object considering the Poco2Gemini interface.
        /// </summary>
        /// 
        /// <params name="ctx">
        /// Database context used to resolve the referenced objects.
        /// </params>
        /// <params name="entity">
        /// Gemini object that should reference the objects that are referenced by this POCO object with their corresponding Gemini objects.
        /// </params>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.SMTPConnection geminiObject = ((TC.SMTPConnection)(entity));
            base.ExportReferencedObjects(ctx, geminiObject);
            // Mirror of the import rule: a non-null export info exports the embedded CWAddress as
            // a full object, and a null info exports only CWAddress_Ref. With a non-null info and
            // no embedded object nothing is written, and CWAddress_Ref is ignored even if it is
            // set.
            if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.CWAddress))
            {
                var exportInfo = this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.CWAddress];
                if ((exportInfo != null))
                {
                    if ((this.CWAddress != null))
                    {
                        // The change-log call runs before the link itself is set.
                        Services.SetChangeLogObject<TC.Poco.SMTPConnection, TC.Poco.JobBase>(this, TC.SMTPConnection.MemberSchema.CWAddress, this.CWAddress, exportInfo.LogAsReference);
                        // The property is typed JobBase, but the second type argument names
                        // TC.JobCWAddress. JobWebCrypt below uses the same base with
                        // TC.JobWebCryptSMTP, so keep the member schema entry and this type
                        // argument in step when editing.
                        Services.SetSingleObject<TC.Poco.JobBase, TC.JobCWAddress>(ctx, this.CWAddress, geminiObject, TC.SMTPConnection.MemberSchema.CWAddress, this.IsCreating(geminiObject), exportInfo);
                    }
                }
                else if ((this.CWAddress_Ref != null))
                {
                    Services.SetChangeLogReference<TC.Poco.SMTPConnection, TC.Poco.JobBase.ReferenceObject>(this, TC.SMTPConnection.MemberSchema.CWAddress, this.CWAddress_Ref);
                    Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobCWAddress>(ctx, this.CWAddress_Ref, geminiObject, TC.SMTPConnection.MemberSchema.CWAddress);
                }
            }
            // Same rules as for CWAddress; the record type named here is TC.InjectorSMTP.
            if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Injector))
            {
                var exportInfo = this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Injector];
                if ((exportInfo != null))
                {
                    if ((this.Injector != null))
                    {
                        Services.SetChangeLogObject<TC.Poco.SMTPConnection, TC.Poco.InjectorBase>(this, TC.SMTPConnection.MemberSchema.Injector, this.Injector, exportInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.InjectorBase, TC.InjectorSMTP>(ctx, this.Injector, geminiObject, TC.SMTPConnection.MemberSchema.Injector, this.IsCreating(geminiObject), exportInfo);
                    }
                }
                else if ((this.Injector_Ref != null))
                {
                    Services.SetChangeLogReference<TC.Poco.SMTPConnection, TC.Poco.InjectorBase.ReferenceObject>(this, TC.SMTPConnection.MemberSchema.Injector, this.Injector_Ref);
                    Services.SetSingleReference<TC.Poco.InjectorBase.ReferenceObject, TC.InjectorSMTP>(ctx, this.Injector_Ref, geminiObject, TC.SMTPConnection.MemberSchema.Injector);
                }
            }
            // Same rules as for CWAddress; the record type named here is TC.JobWebCryptSMTP.
            if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.JobWebCrypt))
            {
                var exportInfo = this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.JobWebCrypt];
                if ((exportInfo != null))
                {
                    if ((this.JobWebCrypt != null))
                    {
                        Services.SetChangeLogObject<TC.Poco.SMTPConnection, TC.Poco.JobBase>(this, TC.SMTPConnection.MemberSchema.JobWebCrypt, this.JobWebCrypt, exportInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.JobBase, TC.JobWebCryptSMTP>(ctx, this.JobWebCrypt, geminiObject, TC.SMTPConnection.MemberSchema.JobWebCrypt, this.IsCreating(geminiObject), exportInfo);
                    }
                }
                else if ((this.JobWebCrypt_Ref != null))
                {
                    Services.SetChangeLogReference<TC.Poco.SMTPConnection, TC.Poco.JobBase.ReferenceObject>(this, TC.SMTPConnection.MemberSchema.JobWebCrypt, this.JobWebCrypt_Ref);
                    Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobWebCryptSMTP>(ctx, this.JobWebCrypt_Ref, geminiObject, TC.SMTPConnection.MemberSchema.JobWebCrypt);
                }
            }
            // Same rules as for CWAddress; here the Poco type and the record type share the name
            // TenantProvisioned.
            if (this.ExportReferenceHandling.ContainsKey(TC.SMTPConnection.MemberSchema.Tenant))
            {
                var exportInfo = this.ExportReferenceHandling[TC.SMTPConnection.MemberSchema.Tenant];
                if ((exportInfo != null))
                {
                    if ((this.Tenant != null))
                    {
                        Services.SetChangeLogObject<TC.Poco.SMTPConnection, TC.Poco.TenantProvisioned>(this, TC.SMTPConnection.MemberSchema.Tenant, this.Tenant, exportInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.TenantProvisioned, TC.TenantProvisioned>(ctx, this.Tenant, geminiObject, TC.SMTPConnection.MemberSchema.Tenant, this.IsCreating(geminiObject), exportInfo);
                    }
                }
                else if ((this.Tenant_Ref != null))
                {
                    Services.SetChangeLogReference<TC.Poco.SMTPConnection, TC.Poco.TenantProvisioned.ReferenceObject>(this, TC.SMTPConnection.MemberSchema.Tenant, this.Tenant_Ref);
                    Services.SetSingleReference<TC.Poco.TenantProvisioned.ReferenceObject, TC.TenantProvisioned>(ctx, this.Tenant_Ref, geminiObject, TC.SMTPConnection.MemberSchema.Tenant);
                }
            }
        }
        
        /// <summary>
        /// A reference carries the base data plus DisplayName only. FillAutomatically copies
        /// nothing else from the record, so password and certificate fields never appear in a
        /// reference.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.SMTPConnection current = ((TC.SMTPConnection)(e));
                base.FillAutomatically(current);
                this.DisplayName = current.DisplayName;
            }
        }
    }
}
