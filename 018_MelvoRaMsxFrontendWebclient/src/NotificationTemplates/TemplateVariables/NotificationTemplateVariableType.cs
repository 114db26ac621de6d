/*
 * Names the variable groups that notification template variable lookups are filtered by. They are
 * laid out in blocks per area: each block starts at an explicit value (100, 200, 300 and so on)
 * and the members after it count up by one, so inserting a member inside a block renumbers every
 * later member of that block.
 */
namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables
{
    public enum NotificationTemplateVariableType
    {
        /// <summary>
        /// No value is given, so General takes 0 and IsScan 1.
        /// </summary>
        General,
        IsScan,
        /// <summary>
        /// This block runs from 100 up to WatchdogCleanMacro at 110.
        /// </summary>
        WatchdogVSAPI = 100,
        WatchdogProtection,
        WatchdogVirus,
        WatchdogVirusSandbox,
        WatchdogVirusAdvanced,
        WatchdogSize,
        WatchdogFingerprints,
        WatchdogFingerprintSize,
        WatchdogPDFClean,
        WatchdogUrlScan,
        WatchdogCleanMacro,
        
        WallContent = 200,
        WallMail,
        WallCredit,
        WallRecipient,
        WallXBlock,
        WallClean,
        /// <summary>
        /// ExtractVariable falls inside the Wall block as 206.
        /// </summary>
        ExtractVariable,
        WallDkimCreate,
        WallDkimValidate,
        WallSpam,
        WallClass,
        WallAdvancedAction,

        ConvertPDF = 300,
        ConvertCompress,
        ConvertDecompress,
        ConvertCMD,
        ConvertTM,

        CryptIn = 400,
        CryptOut,
        CryptImport,
        CryptWebCrypt,
        CryptWebCryptSMTP,
        CryptPDFCrypt,
        
        BridgeGeneric = 500,
        BridgeRPost,
        BridgeJournal,
        BridgeArchive,
        BridgeAzureBlob,
        
        Trailer = 700,
        PDFCryptPDFCrypt2 = 800,
        PDFCryptPDFVerify,
        PDFCryptPDFSigEnc,
        DLPReview = 900,
        DLPAnalyse,
        DLPCollect,
        ClerkAction = 1000,
        ClerkJournal,
        Quarantine = 1100,
        /// <summary>
        /// QuarantineAction is set to 1150, within the Quarantine hundred rather than at 1101.
        /// </summary>
        QuarantineAction = 1150,
        PwdMgmt = 1200,
        DLP = 1300,
        Clerk = 1400,
        
        VariableBridge = 1500,
        VariablesWatchdog,
        VariablesWall,
        VariablesCrypt,
        VariablesVSAPI,
        VariablesArchive,
        VariablesCombiner,
        VariablesTrailer,
        VariablesConvert,
        VariablesConnect,
        VariablesLocationSummary,
        VariablesWhitelist,
        
        Admin = 1600,

        /// <summary>
        /// Counting on from Admin at 1600, AdminConfigFailed is 1601 and AdminHealthCheckFailed is
        /// 1619.
        /// </summary>
        AdminConfigFailed,
        AdminBadmail,
        AdminBadmailLinks,
        AdminLicenseInvalid,
        AdminLicenseTimeExpired,
        AdminLicenseExpiresToday,
        AdminLicenseWillExpire,
        AdminJobDeactivate,
        AdminScannerError,
        AdminScannerUpdateError,
        AdminScannerUpdateSuccess,
        AdminLocationFull,
        AdminLocationFullWarn,
        AdminLocationDbError,
        AdminCryptCertificateUnknown,
        AdminGlobalSummaryWarn,
        AdminUserRequestWarn,
        AdminReinjectNotification,
        AdminHealthCheckFailed
    }
}
