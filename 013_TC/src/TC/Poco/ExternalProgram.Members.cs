/*
 * Extends ExternalProgram with per-member switches for two directions, a relation setup helper,
 * protect and unprotect pairs for eleven secret values, and a reference form. All switches start
 * false, and a Deactivate method sets every switch of one direction to true. Each secret is in one
 * of two states. Either its plaintext is set and its Is…Encrypted flag is false, or the protected
 * string sits in …Encrypted with the flag true and the plaintext null. The methods change state
 * only when value and flags call for it, and an IgnoreProtectionFor… switch blocks both.
 */
using System;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// Switches, protection helpers and the reference form used by ExternalProgram.cs,
    /// ExternalProgram.Protect.cs and ExternalProgram.Unprotect.cs.
    /// </summary>
    public partial class ExternalProgram
    {

        /// <summary>
        /// One flag per member for the Gemini2Poco direction. Each stays false until it is set on
        /// its own or by DeactivateAllGemini2Poco.
        /// </summary>
        protected bool LibraryPath_Gemini2Poco_Ignore;
        protected bool Domain_Gemini2Poco_Ignore;
        protected bool ApplicationName_Gemini2Poco_Ignore;
        protected bool IgnoreTenant_Gemini2Poco_Ignore;
        protected bool CountExistingCertificates_Gemini2Poco_Ignore;
        protected bool UseFileSystemForPrivateCerts_Gemini2Poco_Ignore;
        protected bool GenCertRoot_Gemini2Poco_Ignore;
        protected bool GenCertTemplate_Gemini2Poco_Ignore;
        protected bool GenCertRootPassword_Gemini2Poco_Ignore;
        protected bool GenCertTemplatePassword_Gemini2Poco_Ignore;
        protected bool HiddenScanParams_Gemini2Poco_Ignore;
        protected bool AdditionalScanParams_Gemini2Poco_Ignore;
        protected bool TestUrl_Gemini2Poco_Ignore;
        protected bool AlternativeUrl_Gemini2Poco_Ignore;
        protected bool SubFolder_Gemini2Poco_Ignore;
        protected bool IsPrivateFolder_Gemini2Poco_Ignore;
        protected bool Preferences_Gemini2Poco_Ignore;
        protected bool BadCorrelatorIsTnef_Gemini2Poco_Ignore;
        protected bool UseServer_Gemini2Poco_Ignore;
        protected bool ServerUrl_Gemini2Poco_Ignore;
        protected bool Dpi_Gemini2Poco_Ignore;
        protected bool GatewayAddress_Gemini2Poco_Ignore;
        protected bool SendPlaintext_Gemini2Poco_Ignore;
        protected bool SharePointServer_Gemini2Poco_Ignore;
        protected bool SharePointPort_Gemini2Poco_Ignore;
        protected bool UseSecureConnection_Gemini2Poco_Ignore;
        protected bool SPCertificateFilepath_Gemini2Poco_Ignore;
        protected bool SharePointSite_Gemini2Poco_Ignore;
        protected bool SharePointList_Gemini2Poco_Ignore;
        protected bool SharePointDomain_Gemini2Poco_Ignore;
        protected bool SharePointUser_Gemini2Poco_Ignore;
        protected bool SharePointPassword_Gemini2Poco_Ignore;
        protected bool IsSPOnline_Gemini2Poco_Ignore;
        protected bool DaemonUrl_Gemini2Poco_Ignore;
        protected bool DaemonPort_Gemini2Poco_Ignore;
        protected bool StarterPort_Gemini2Poco_Ignore;
        protected bool TrustedRelays_Gemini2Poco_Ignore;
        protected bool PixelSize_Gemini2Poco_Ignore;
        protected bool Margin_Gemini2Poco_Ignore;
        protected bool AllowSigning_Gemini2Poco_Ignore;
        protected bool BlockExternalLinks_Gemini2Poco_Ignore;
        protected bool UseDNSLookup_Gemini2Poco_Ignore;
        protected bool UseCloud_Gemini2Poco_Ignore;
        protected bool CloudProxySetting_Gemini2Poco_Ignore;
        protected bool UseAntiPhishingHeur_Gemini2Poco_Ignore;
        protected bool AutoReloadDB_Gemini2Poco_Ignore;
        protected bool NoRetryOnPendingCertReq_Gemini2Poco_Ignore;
        protected bool Tenant_Gemini2Poco_Ignore;
        protected bool UseWinCert_Gemini2Poco_Ignore;
        protected bool UsePgpCache_Gemini2Poco_Ignore;
        protected bool TenantDisplayID_Gemini2Poco_Ignore;
        protected bool RemoveCertsNotOnServer_Gemini2Poco_Ignore;
        protected bool AllowOverride_Gemini2Poco_Ignore;
        protected bool ArchiveSystem_Gemini2Poco_Ignore;
        protected bool ArchiveConfig_Gemini2Poco_Ignore;
        protected bool ArchiveUser_Gemini2Poco_Ignore;
        protected bool ArchivePasswd_Gemini2Poco_Ignore;
        protected bool IDGardSecret_Gemini2Poco_Ignore;
        protected bool Server_wstr_Gemini2Poco_Ignore;
        protected bool Port_Gemini2Poco_Ignore;
        protected bool UserID_Gemini2Poco_Ignore;
        protected bool Password_Gemini2Poco_Ignore;
        protected bool ReadMailHeader_Gemini2Poco_Ignore;
        protected bool ReportSpam_Gemini2Poco_Ignore;
        protected bool AskServer_Gemini2Poco_Ignore;
        protected bool WriteMailHeader_Gemini2Poco_Ignore;
        protected bool CompanyPassword_Gemini2Poco_Ignore;
        protected bool IssuerPassword_Gemini2Poco_Ignore;
        protected bool LDAPPassword_Gemini2Poco_Ignore;
        protected bool LDAPSearchbase_Gemini2Poco_Ignore;
        protected bool LDAPServer_Gemini2Poco_Ignore;
        protected bool LDAPServerPort_Gemini2Poco_Ignore;
        protected bool LDAPUser_Gemini2Poco_Ignore;
        protected bool CacheDir_Gemini2Poco_Ignore;
        protected bool IssuerCert_Gemini2Poco_Ignore;
        protected bool TemplateCert_Gemini2Poco_Ignore;
        protected bool UseKMS_Gemini2Poco_Ignore;
        protected bool NeedsExternalCertStore_Gemini2Poco_Ignore;
        protected bool EncryptionAlgorithm_Gemini2Poco_Ignore;
        protected bool SignatureAlgorithm_Gemini2Poco_Ignore;
        protected bool SignaturePadding_Gemini2Poco_Ignore;
        protected bool EncryptionPadding_Gemini2Poco_Ignore;
        protected bool CryptCertificateIdentifierToUse_Gemini2Poco_Ignore;
        protected bool ExtractExtensions_Gemini2Poco_Ignore;
        protected bool HomeDir_Gemini2Poco_Ignore;
        protected bool KeyringPassphrase_Gemini2Poco_Ignore;
        protected bool ProcessedExtension_Gemini2Poco_Ignore;
        protected bool PubRing_Gemini2Poco_Ignore;
        protected bool SecRing_Gemini2Poco_Ignore;
        protected bool SignatureKeyID_Gemini2Poco_Ignore;
        protected bool UseCustomOptions_Gemini2Poco_Ignore;
        protected bool CustomOptions_Gemini2Poco_Ignore;
        protected bool Options_Gemini2Poco_Ignore;
        protected bool Executable_Gemini2Poco_Ignore;
        protected bool Synchronized_Gemini2Poco_Ignore;
        protected bool Version_Gemini2Poco_Ignore;
        protected bool FolderName_Gemini2Poco_Ignore;
        protected bool WriteTnefXml_Gemini2Poco_Ignore;
        protected bool WriteMail_Gemini2Poco_Ignore;
        protected bool WriteBodyExcerpt_Gemini2Poco_Ignore;
        protected bool WriteBody_Gemini2Poco_Ignore;
        protected bool WriteAttachments_Gemini2Poco_Ignore;
        protected bool DataPath_Gemini2Poco_Ignore;
        protected bool ArchivePassword_Gemini2Poco_Ignore;
        protected bool Configuration_Gemini2Poco_Ignore;
        protected bool UserLabels_Gemini2Poco_Ignore;
        protected bool WriteTnefMail_Gemini2Poco_Ignore;
        protected bool UseBinDir_Gemini2Poco_Ignore;
        protected bool RiskLevel_Gemini2Poco_Ignore;
        protected bool SophosCloudUrl_Gemini2Poco_Ignore;
        protected bool BlackoutRetries_Gemini2Poco_Ignore;
        protected bool BlackoutTimeout_Gemini2Poco_Ignore;
        protected bool CacheSize_Gemini2Poco_Ignore;
        protected bool ApcMode_Gemini2Poco_Ignore;
        protected bool ProductCode_Gemini2Poco_Ignore;
        protected bool KeyFileName_Gemini2Poco_Ignore;
        protected bool UseAntiPhishing_Gemini2Poco_Ignore;
        protected bool KSNTimeout_Gemini2Poco_Ignore;
        protected bool KSNCacheSize_Gemini2Poco_Ignore;
        protected bool DiskUsageLimit_Gemini2Poco_Ignore;
        protected bool ParametersClean_Gemini2Poco_Ignore;
        protected bool PathFilenameClean_Gemini2Poco_Ignore;
        protected bool DifferentCleanParameters_Gemini2Poco_Ignore;
        protected bool MaxConcurrentCalls_Gemini2Poco_Ignore;
        protected bool VendorUrl_Gemini2Poco_Ignore;
        protected bool ApiKey_Gemini2Poco_Ignore;
        protected bool PathFilename_Gemini2Poco_Ignore;
        protected bool DisplayName_Gemini2Poco_Ignore;
        protected bool Enabled_Gemini2Poco_Ignore;
        protected bool Verbose_Gemini2Poco_Ignore;
        protected bool TimeOut_Gemini2Poco_Ignore;
        protected bool LoadTimeOut_Gemini2Poco_Ignore;
        protected bool Parameters_Gemini2Poco_Ignore;
        protected bool Comment_Gemini2Poco_Ignore;
        protected bool DomainUser_Gemini2Poco_Ignore;
        protected bool DomainPassword_Gemini2Poco_Ignore;
        protected bool DenyMultipleInstances_Gemini2Poco_Ignore;
        protected bool SynchronizeCreateInstance_Gemini2Poco_Ignore;
        protected bool RequireInitialUpdate_Gemini2Poco_Ignore;
        protected bool IsTemplate_Gemini2Poco_Ignore;
        protected bool Is32Bit_Gemini2Poco_Ignore;
        protected bool EnvironmentVars_Gemini2Poco_Ignore;
        protected bool MaxInstanceCount_Gemini2Poco_Ignore;
        protected bool IdleLimit_Gemini2Poco_Ignore;
        protected bool CallLimit_Gemini2Poco_Ignore;
        /// <summary>
        /// The list ends here. DeactivateAllGemini2Poco mirrors it name for name, so a flag added
        /// above must also be set there, or it stays false after the bulk call.
        /// </summary>
        protected bool UseCallLimit_Gemini2Poco_Ignore;

        /// <summary>
        /// Sets every Gemini2Poco flag to true in one call. There is no matching reset, so clearing
        /// a flag afterwards means assigning it false directly.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            LibraryPath_Gemini2Poco_Ignore = true;
            Domain_Gemini2Poco_Ignore = true;
            ApplicationName_Gemini2Poco_Ignore = true;
            IgnoreTenant_Gemini2Poco_Ignore = true;
            CountExistingCertificates_Gemini2Poco_Ignore = true;
            UseFileSystemForPrivateCerts_Gemini2Poco_Ignore = true;
            GenCertRoot_Gemini2Poco_Ignore = true;
            GenCertTemplate_Gemini2Poco_Ignore = true;
            GenCertRootPassword_Gemini2Poco_Ignore = true;
            GenCertTemplatePassword_Gemini2Poco_Ignore = true;
            HiddenScanParams_Gemini2Poco_Ignore = true;
            AdditionalScanParams_Gemini2Poco_Ignore = true;
            TestUrl_Gemini2Poco_Ignore = true;
            AlternativeUrl_Gemini2Poco_Ignore = true;
            SubFolder_Gemini2Poco_Ignore = true;
            IsPrivateFolder_Gemini2Poco_Ignore = true;
            Preferences_Gemini2Poco_Ignore = true;
            BadCorrelatorIsTnef_Gemini2Poco_Ignore = true;
            UseServer_Gemini2Poco_Ignore = true;
            ServerUrl_Gemini2Poco_Ignore = true;
            Dpi_Gemini2Poco_Ignore = true;
            GatewayAddress_Gemini2Poco_Ignore = true;
            SendPlaintext_Gemini2Poco_Ignore = true;
            SharePointServer_Gemini2Poco_Ignore = true;
            SharePointPort_Gemini2Poco_Ignore = true;
            UseSecureConnection_Gemini2Poco_Ignore = true;
            SPCertificateFilepath_Gemini2Poco_Ignore = true;
            SharePointSite_Gemini2Poco_Ignore = true;
            SharePointList_Gemini2Poco_Ignore = true;
            SharePointDomain_Gemini2Poco_Ignore = true;
            SharePointUser_Gemini2Poco_Ignore = true;
            SharePointPassword_Gemini2Poco_Ignore = true;
            IsSPOnline_Gemini2Poco_Ignore = true;
            DaemonUrl_Gemini2Poco_Ignore = true;
            DaemonPort_Gemini2Poco_Ignore = true;
            StarterPort_Gemini2Poco_Ignore = true;
            TrustedRelays_Gemini2Poco_Ignore = true;
            PixelSize_Gemini2Poco_Ignore = true;
            Margin_Gemini2Poco_Ignore = true;
            AllowSigning_Gemini2Poco_Ignore = true;
            BlockExternalLinks_Gemini2Poco_Ignore = true;
            UseDNSLookup_Gemini2Poco_Ignore = true;
            UseCloud_Gemini2Poco_Ignore = true;
            CloudProxySetting_Gemini2Poco_Ignore = true;
            UseAntiPhishingHeur_Gemini2Poco_Ignore = true;
            AutoReloadDB_Gemini2Poco_Ignore = true;
            NoRetryOnPendingCertReq_Gemini2Poco_Ignore = true;
            Tenant_Gemini2Poco_Ignore = true;
            UseWinCert_Gemini2Poco_Ignore = true;
            UsePgpCache_Gemini2Poco_Ignore = true;
            TenantDisplayID_Gemini2Poco_Ignore = true;
            RemoveCertsNotOnServer_Gemini2Poco_Ignore = true;
            AllowOverride_Gemini2Poco_Ignore = true;
            ArchiveSystem_Gemini2Poco_Ignore = true;
            ArchiveConfig_Gemini2Poco_Ignore = true;
            ArchiveUser_Gemini2Poco_Ignore = true;
            ArchivePasswd_Gemini2Poco_Ignore = true;
            IDGardSecret_Gemini2Poco_Ignore = true;
            Server_wstr_Gemini2Poco_Ignore = true;
            Port_Gemini2Poco_Ignore = true;
            UserID_Gemini2Poco_Ignore = true;
            Password_Gemini2Poco_Ignore = true;
            ReadMailHeader_Gemini2Poco_Ignore = true;
            ReportSpam_Gemini2Poco_Ignore = true;
            AskServer_Gemini2Poco_Ignore = true;
            WriteMailHeader_Gemini2Poco_Ignore = true;
            CompanyPassword_Gemini2Poco_Ignore = true;
            IssuerPassword_Gemini2Poco_Ignore = true;
            LDAPPassword_Gemini2Poco_Ignore = true;
            LDAPSearchbase_Gemini2Poco_Ignore = true;
            LDAPServer_Gemini2Poco_Ignore = true;
            LDAPServerPort_Gemini2Poco_Ignore = true;
            LDAPUser_Gemini2Poco_Ignore = true;
            CacheDir_Gemini2Poco_Ignore = true;
            IssuerCert_Gemini2Poco_Ignore = true;
            TemplateCert_Gemini2Poco_Ignore = true;
            UseKMS_Gemini2Poco_Ignore = true;
            NeedsExternalCertStore_Gemini2Poco_Ignore = true;
            EncryptionAlgorithm_Gemini2Poco_Ignore = true;
            SignatureAlgorithm_Gemini2Poco_Ignore = true;
            SignaturePadding_Gemini2Poco_Ignore = true;
            EncryptionPadding_Gemini2Poco_Ignore = true;
            CryptCertificateIdentifierToUse_Gemini2Poco_Ignore = true;
            ExtractExtensions_Gemini2Poco_Ignore = true;
            HomeDir_Gemini2Poco_Ignore = true;
            KeyringPassphrase_Gemini2Poco_Ignore = true;
            ProcessedExtension_Gemini2Poco_Ignore = true;
            PubRing_Gemini2Poco_Ignore = true;
            SecRing_Gemini2Poco_Ignore = true;
            SignatureKeyID_Gemini2Poco_Ignore = true;
            UseCustomOptions_Gemini2Poco_Ignore = true;
            CustomOptions_Gemini2Poco_Ignore = true;
            Options_Gemini2Poco_Ignore = true;
            Executable_Gemini2Poco_Ignore = true;
            Synchronized_Gemini2Poco_Ignore = true;
            Version_Gemini2Poco_Ignore = true;
            FolderName_Gemini2Poco_Ignore = true;
            WriteTnefXml_Gemini2Poco_Ignore = true;
            WriteMail_Gemini2Poco_Ignore = true;
            WriteBodyExcerpt_Gemini2Poco_Ignore = true;
            WriteBody_Gemini2Poco_Ignore = true;
            WriteAttachments_Gemini2Poco_Ignore = true;
            DataPath_Gemini2Poco_Ignore = true;
            ArchivePassword_Gemini2Poco_Ignore = true;
            Configuration_Gemini2Poco_Ignore = true;
            UserLabels_Gemini2Poco_Ignore = true;
            WriteTnefMail_Gemini2Poco_Ignore = true;
            UseBinDir_Gemini2Poco_Ignore = true;
            RiskLevel_Gemini2Poco_Ignore = true;
            SophosCloudUrl_Gemini2Poco_Ignore = true;
            BlackoutRetries_Gemini2Poco_Ignore = true;
            BlackoutTimeout_Gemini2Poco_Ignore = true;
            CacheSize_Gemini2Poco_Ignore = true;
            ApcMode_Gemini2Poco_Ignore = true;
            ProductCode_Gemini2Poco_Ignore = true;
            KeyFileName_Gemini2Poco_Ignore = true;
            UseAntiPhishing_Gemini2Poco_Ignore = true;
            KSNTimeout_Gemini2Poco_Ignore = true;
            KSNCacheSize_Gemini2Poco_Ignore = true;
            DiskUsageLimit_Gemini2Poco_Ignore = true;
            ParametersClean_Gemini2Poco_Ignore = true;
            PathFilenameClean_Gemini2Poco_Ignore = true;
            DifferentCleanParameters_Gemini2Poco_Ignore = true;
            MaxConcurrentCalls_Gemini2Poco_Ignore = true;
            VendorUrl_Gemini2Poco_Ignore = true;
            ApiKey_Gemini2Poco_Ignore = true;
            PathFilename_Gemini2Poco_Ignore = true;
            DisplayName_Gemini2Poco_Ignore = true;
            Enabled_Gemini2Poco_Ignore = true;
            Verbose_Gemini2Poco_Ignore = true;
            TimeOut_Gemini2Poco_Ignore = true;
            LoadTimeOut_Gemini2Poco_Ignore = true;
            Parameters_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
            DomainUser_Gemini2Poco_Ignore = true;
            DomainPassword_Gemini2Poco_Ignore = true;
            DenyMultipleInstances_Gemini2Poco_Ignore = true;
            SynchronizeCreateInstance_Gemini2Poco_Ignore = true;
            RequireInitialUpdate_Gemini2Poco_Ignore = true;
            IsTemplate_Gemini2Poco_Ignore = true;
            Is32Bit_Gemini2Poco_Ignore = true;
            EnvironmentVars_Gemini2Poco_Ignore = true;
            MaxInstanceCount_Gemini2Poco_Ignore = true;
            IdleLimit_Gemini2Poco_Ignore = true;
            CallLimit_Gemini2Poco_Ignore = true;
            UseCallLimit_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Only IsTemplate and Members have a Poco2Gemini flag. IsTemplate also has a Gemini2Poco
        /// flag, so each direction is switched on its own.
        /// </summary>
        protected bool IsTemplate_Poco2Gemini_Ignore;
        protected bool Members_Poco2Gemini_Ignore;

        /// <summary>
        /// Sets both Poco2Gemini flags to true and leaves the Gemini2Poco flags untouched, so the
        /// two bulk methods can be used alone or together.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            IsTemplate_Poco2Gemini_Ignore = true;
            Members_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// An embedded relation is imported as an object and exported with its data, creating
        /// missing and deleting unused entities; otherwise it travels as a reference only.
        /// </summary>
        protected void PrepareRelation(MelvoRa.Gemini.SellenorRFLSchemaElement se, bool embedded)
        {
            // Both entries are written whether or not the relation is embedded. A reference-only
            // relation stores null in each entry rather than leaving the element out.
            ImportReferenceHandling[se] = embedded ? new ImportInfo() : null;
            // An embedded export turns on CreateMissing, DeleteUnused and ExportData together,
            // while the import side gets an ImportInfo with no options set here.
            ExportReferenceHandling[se] = embedded ? new ExportInfo { CreateMissing = true, DeleteUnused = true, ExportData = true } : null;
        }

        /// <summary>
        /// Holds the protected form of ArchivePasswd. Its private setter lets only this class set
        /// it, and Json.NET can still fill it on deserialisation because of the JsonProperty
        /// attribute. When it is null, it is left out of the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ArchivePasswdEncrypted { get; private set; }
        /// <summary>
        /// Public and settable from outside. If it is true while ArchivePasswdEncrypted is null,
        /// both methods below return without changes.
        /// </summary>
        public bool IsArchivePasswdEncrypted { get; set; }
        /// <summary>
        /// When true, both ProtectArchivePasswd and UnprotectArchivePasswd return at once, leaving
        /// plaintext, protected value and flag as they are.
        /// </summary>
        protected bool IgnoreProtectionForArchivePasswd { get; set; }
        /// <summary>
        /// Example: plaintext "abc", flag false, switch off, protector given.
        /// ArchivePasswdEncrypted becomes the protector's output for "abc", the flag turns true and
        /// ArchivePasswd becomes null. A second call then returns at the first check.
        /// </summary>
        protected void ProtectArchivePasswd(IDataProtector dataProtector)
        {
            // Already protected, nothing to protect, or switched off: the method returns before
            // the protector is needed, so a null protector is accepted in these cases. An empty
            // string is not null and does get protected.
            if (IsArchivePasswdEncrypted || ArchivePasswd == null || IgnoreProtectionForArchivePasswd) return;
            // A null protector fails only here, when there is work to do, and nothing has been
            // changed yet.
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of ArchivePasswd because protector is null.");
            ArchivePasswdEncrypted = dataProtector.Protect(ArchivePasswd);
            // The flag and the cleared plaintext come after the Protect call, so if that call
            // throws, the object keeps its plaintext and its false flag.
            IsArchivePasswdEncrypted = true;
            // Clearing the plaintext last leaves only the protected form in the object once the
            // steps above have succeeded.
            ArchivePasswd = null;
        }
        /// <summary>
        /// Reverses ProtectArchivePasswd: the plaintext comes back and the flag turns false.
        /// ArchivePasswdEncrypted keeps its old value, so a later Protect call overwrites it with
        /// new output.
        /// </summary>
        protected void UnprotectArchivePasswd(IDataProtector dataProtector)
        {
            // Not protected, no stored protected value, or switched off: the method returns
            // without touching the protector, so null is accepted then.
            if (!IsArchivePasswdEncrypted || ArchivePasswdEncrypted == null || IgnoreProtectionForArchivePasswd) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of ArchivePasswdEncrypted because protector is null.");
            // Unprotecting into a local first means that if Unprotect throws, the flag stays true
            // and the plaintext stays unchanged.
            var decrypted = dataProtector.Unprotect(ArchivePasswdEncrypted);
            IsArchivePasswdEncrypted = false;
            ArchivePasswd = decrypted;
        }

        /// <summary>
        /// This pair is kept apart from the ArchivePasswd pair above. Each has its own protected
        /// value, flag and switch, so protecting one never touches the other.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ArchivePasswordEncrypted { get; private set; }
        public bool IsArchivePasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForArchivePassword { get; set; }
        /// <summary>
        /// Follows the same steps as ProtectArchivePasswd, but reads and clears ArchivePassword. It
        /// throws ArgumentNullException only after all three early-return checks have failed.
        /// </summary>
        protected void ProtectArchivePassword(IDataProtector dataProtector)
        {
            if (IsArchivePasswordEncrypted || ArchivePassword == null || IgnoreProtectionForArchivePassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of ArchivePassword because protector is null.");
            ArchivePasswordEncrypted = dataProtector.Protect(ArchivePassword);
            IsArchivePasswordEncrypted = true;
            ArchivePassword = null;
        }
        /// <summary>
        /// Restores ArchivePassword from ArchivePasswordEncrypted, which stays set afterwards.
        /// </summary>
        protected void UnprotectArchivePassword(IDataProtector dataProtector)
        {
            if (!IsArchivePasswordEncrypted || ArchivePasswordEncrypted == null || IgnoreProtectionForArchivePassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of ArchivePasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(ArchivePasswordEncrypted);
            IsArchivePasswordEncrypted = false;
            ArchivePassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyPasswordEncrypted { get; private set; }
        public bool IsCompanyPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForCompanyPassword { get; set; }
        /// <summary>
        /// Example: CompanyPassword null and flag false. The method returns at once and
        /// CompanyPasswordEncrypted stays null, so no CompanyPasswordEncrypted entry is written to
        /// the JSON.
        /// </summary>
        protected void ProtectCompanyPassword(IDataProtector dataProtector)
        {
            if (IsCompanyPasswordEncrypted || CompanyPassword == null || IgnoreProtectionForCompanyPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of CompanyPassword because protector is null.");
            CompanyPasswordEncrypted = dataProtector.Protect(CompanyPassword);
            IsCompanyPasswordEncrypted = true;
            CompanyPassword = null;
        }
        /// <summary>
        /// Example: after Protect and then Unprotect, CompanyPassword holds the unprotected value
        /// and IsCompanyPasswordEncrypted is false. CompanyPasswordEncrypted still holds the
        /// protected string.
        /// </summary>
        protected void UnprotectCompanyPassword(IDataProtector dataProtector)
        {
            if (!IsCompanyPasswordEncrypted || CompanyPasswordEncrypted == null || IgnoreProtectionForCompanyPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of CompanyPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(CompanyPasswordEncrypted);
            IsCompanyPasswordEncrypted = false;
            CompanyPassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DomainPasswordEncrypted { get; private set; }
        public bool IsDomainPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForDomainPassword { get; set; }
        /// <summary>
        /// When IgnoreProtectionForDomainPassword is true, the plaintext stays in DomainPassword
        /// even if a protector is given.
        /// </summary>
        protected void ProtectDomainPassword(IDataProtector dataProtector)
        {
            if (IsDomainPasswordEncrypted || DomainPassword == null || IgnoreProtectionForDomainPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of DomainPassword because protector is null.");
            DomainPasswordEncrypted = dataProtector.Protect(DomainPassword);
            IsDomainPasswordEncrypted = true;
            DomainPassword = null;
        }
        /// <summary>
        /// A call with the flag false returns without using the protector, for example on an object
        /// whose DomainPassword was never protected.
        /// </summary>
        protected void UnprotectDomainPassword(IDataProtector dataProtector)
        {
            if (!IsDomainPasswordEncrypted || DomainPasswordEncrypted == null || IgnoreProtectionForDomainPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of DomainPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(DomainPasswordEncrypted);
            IsDomainPasswordEncrypted = false;
            DomainPassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GenCertRootPasswordEncrypted { get; private set; }
        public bool IsGenCertRootPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForGenCertRootPassword { get; set; }
        /// <summary>
        /// Covers only GenCertRootPassword. The template password below has its own pair, so both
        /// methods must be called to protect both values.
        /// </summary>
        protected void ProtectGenCertRootPassword(IDataProtector dataProtector)
        {
            if (IsGenCertRootPasswordEncrypted || GenCertRootPassword == null || IgnoreProtectionForGenCertRootPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of GenCertRootPassword because protector is null.");
            GenCertRootPasswordEncrypted = dataProtector.Protect(GenCertRootPassword);
            IsGenCertRootPasswordEncrypted = true;
            GenCertRootPassword = null;
        }
        /// <summary>
        /// Throws ArgumentNullException only when the flag is true, a protected value is present
        /// and the switch is off. Otherwise a null protector is ignored.
        /// </summary>
        protected void UnprotectGenCertRootPassword(IDataProtector dataProtector)
        {
            if (!IsGenCertRootPasswordEncrypted || GenCertRootPasswordEncrypted == null || IgnoreProtectionForGenCertRootPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of GenCertRootPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(GenCertRootPasswordEncrypted);
            IsGenCertRootPasswordEncrypted = false;
            GenCertRootPassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GenCertTemplatePasswordEncrypted { get; private set; }
        public bool IsGenCertTemplatePasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForGenCertTemplatePassword { get; set; }
        /// <summary>
        /// The protector runs first, and only then are the flag set and the plaintext cleared. A
        /// failure in the call therefore leaves GenCertTemplatePassword readable and unprotected.
        /// </summary>
        protected void ProtectGenCertTemplatePassword(IDataProtector dataProtector)
        {
            if (IsGenCertTemplatePasswordEncrypted || GenCertTemplatePassword == null || IgnoreProtectionForGenCertTemplatePassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of GenCertTemplatePassword because protector is null.");
            GenCertTemplatePasswordEncrypted = dataProtector.Protect(GenCertTemplatePassword);
            IsGenCertTemplatePasswordEncrypted = true;
            GenCertTemplatePassword = null;
        }
        /// <summary>
        /// Calling this twice is harmless: the first call sets the flag false, and the second
        /// returns at its first check.
        /// </summary>
        protected void UnprotectGenCertTemplatePassword(IDataProtector dataProtector)
        {
            if (!IsGenCertTemplatePasswordEncrypted || GenCertTemplatePasswordEncrypted == null || IgnoreProtectionForGenCertTemplatePassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of GenCertTemplatePasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(GenCertTemplatePasswordEncrypted);
            IsGenCertTemplatePasswordEncrypted = false;
            GenCertTemplatePassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IDGardSecretEncrypted { get; private set; }
        public bool IsIDGardSecretEncrypted { get; set; }
        protected bool IgnoreProtectionForIDGardSecret { get; set; }
        /// <summary>
        /// Handled the same way as the password values. After success, IDGardSecret is null and
        /// only IDGardSecretEncrypted carries the value.
        /// </summary>
        protected void ProtectIDGardSecret(IDataProtector dataProtector)
        {
            if (IsIDGardSecretEncrypted || IDGardSecret == null || IgnoreProtectionForIDGardSecret) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of IDGardSecret because protector is null.");
            IDGardSecretEncrypted = dataProtector.Protect(IDGardSecret);
            IsIDGardSecretEncrypted = true;
            IDGardSecret = null;
        }
        /// <summary>
        /// The plaintext comes only from the protector's Unprotect result. If the flag is true but
        /// IDGardSecretEncrypted is null, IDGardSecret stays as it is.
        /// </summary>
        protected void UnprotectIDGardSecret(IDataProtector dataProtector)
        {
            if (!IsIDGardSecretEncrypted || IDGardSecretEncrypted == null || IgnoreProtectionForIDGardSecret) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of IDGardSecretEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(IDGardSecretEncrypted);
            IsIDGardSecretEncrypted = false;
            IDGardSecret = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string IssuerPasswordEncrypted { get; private set; }
        public bool IsIssuerPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForIssuerPassword { get; set; }
        /// <summary>
        /// Protects only when IssuerPassword holds a value and IsIssuerPasswordEncrypted is false.
        /// Afterwards IssuerPasswordEncrypted holds the one copy left on the object.
        /// </summary>
        protected void ProtectIssuerPassword(IDataProtector dataProtector)
        {
            if (IsIssuerPasswordEncrypted || IssuerPassword == null || IgnoreProtectionForIssuerPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of IssuerPassword because protector is null.");
            IssuerPasswordEncrypted = dataProtector.Protect(IssuerPassword);
            IsIssuerPasswordEncrypted = true;
            IssuerPassword = null;
        }
        /// <summary>
        /// The guard checks the flag before the stored value. A true flag with a stored value and
        /// the switch off is the only path that reaches the protector.
        /// </summary>
        protected void UnprotectIssuerPassword(IDataProtector dataProtector)
        {
            if (!IsIssuerPasswordEncrypted || IssuerPasswordEncrypted == null || IgnoreProtectionForIssuerPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of IssuerPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(IssuerPasswordEncrypted);
            IsIssuerPasswordEncrypted = false;
            IssuerPassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string KeyringPassphraseEncrypted { get; private set; }
        public bool IsKeyringPassphraseEncrypted { get; set; }
        protected bool IgnoreProtectionForKeyringPassphrase { get; set; }
        /// <summary>
        /// Example: with IsKeyringPassphraseEncrypted already true, a new KeyringPassphrase set by
        /// a caller is neither protected nor cleared by this call.
        /// </summary>
        protected void ProtectKeyringPassphrase(IDataProtector dataProtector)
        {
            if (IsKeyringPassphraseEncrypted || KeyringPassphrase == null || IgnoreProtectionForKeyringPassphrase) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of KeyringPassphrase because protector is null.");
            KeyringPassphraseEncrypted = dataProtector.Protect(KeyringPassphrase);
            IsKeyringPassphraseEncrypted = true;
            KeyringPassphrase = null;
        }
        /// <summary>
        /// Leaves KeyringPassphraseEncrypted in place after restoring KeyringPassphrase, so the
        /// flag, not the presence of a protected value, tells which form is current.
        /// </summary>
        protected void UnprotectKeyringPassphrase(IDataProtector dataProtector)
        {
            if (!IsKeyringPassphraseEncrypted || KeyringPassphraseEncrypted == null || IgnoreProtectionForKeyringPassphrase) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of KeyringPassphraseEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(KeyringPassphraseEncrypted);
            IsKeyringPassphraseEncrypted = false;
            KeyringPassphrase = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LDAPPasswordEncrypted { get; private set; }
        public bool IsLDAPPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForLDAPPassword { get; set; }
        /// <summary>
        /// Skips the work when IgnoreProtectionForLDAPPassword is set, even if LDAPPassword holds a
        /// value and the flag is false.
        /// </summary>
        protected void ProtectLDAPPassword(IDataProtector dataProtector)
        {
            if (IsLDAPPasswordEncrypted || LDAPPassword == null || IgnoreProtectionForLDAPPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of LDAPPassword because protector is null.");
            LDAPPasswordEncrypted = dataProtector.Protect(LDAPPassword);
            IsLDAPPasswordEncrypted = true;
            LDAPPassword = null;
        }
        /// <summary>
        /// On success, LDAPPassword gets the protector's result and IsLDAPPasswordEncrypted becomes
        /// false. A later ProtectLDAPPassword call will protect it again.
        /// </summary>
        protected void UnprotectLDAPPassword(IDataProtector dataProtector)
        {
            if (!IsLDAPPasswordEncrypted || LDAPPasswordEncrypted == null || IgnoreProtectionForLDAPPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of LDAPPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(LDAPPasswordEncrypted);
            IsLDAPPasswordEncrypted = false;
            LDAPPassword = decrypted;
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SharePointPasswordEncrypted { get; private set; }
        public bool IsSharePointPasswordEncrypted { get; set; }
        protected bool IgnoreProtectionForSharePointPassword { get; set; }
        /// <summary>
        /// Same contract as the other Protect methods: the only exception comes from a null
        /// protector when there is something to protect.
        /// </summary>
        protected void ProtectSharePointPassword(IDataProtector dataProtector)
        {
            if (IsSharePointPasswordEncrypted || SharePointPassword == null || IgnoreProtectionForSharePointPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get encrypted data of SharePointPassword because protector is null.");
            SharePointPasswordEncrypted = dataProtector.Protect(SharePointPassword);
            IsSharePointPasswordEncrypted = true;
            SharePointPassword = null;
        }
        /// <summary>
        /// If Unprotect throws, IsSharePointPasswordEncrypted stays true and SharePointPassword
        /// keeps its previous value, because both are assigned only after the call returns.
        /// </summary>
        protected void UnprotectSharePointPassword(IDataProtector dataProtector)
        {
            if (!IsSharePointPasswordEncrypted || SharePointPasswordEncrypted == null || IgnoreProtectionForSharePointPassword) return;
            if (dataProtector == null) throw new ArgumentNullException("dataProtector", "Can not get decrypted data of SharePointPasswordEncrypted because protector is null.");
            var decrypted = dataProtector.Unprotect(SharePointPasswordEncrypted);
            IsSharePointPasswordEncrypted = false;
            SharePointPassword = decrypted;
        }

        /// <summary>
        /// Builds a new reference that holds only ID and DisplayName as they are at the time of the
        /// call. Later changes to this object do not show up in it.
        /// </summary>
        public ReferenceObject AsReferenceObject()
        {
            return new ReferenceObject { ObjectID = ID, DisplayName = DisplayName };
        }

        /// <summary>
        /// The new modifier hides a ReferenceObject member of a base type, so
        /// ExternalProgram.ReferenceObject names this class, which AsReferenceObject returns. It
        /// adds no members.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
        }
    }
}
