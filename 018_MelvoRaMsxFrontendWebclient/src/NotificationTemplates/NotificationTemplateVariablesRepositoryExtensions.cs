/*
 * Maps a notification template kind, an admin template kind or a job kind to an ordered list of
 * variable groups, then loads each group from the repository and joins the results. Each of the
 * three public extension methods pairs with one private iterator that yields the group types. The
 * method then awaits `repository.Get` for one group at a time and appends the result to a single
 * list. The iterators are lazy, so a kind the switch does not list throws
 * `ArgumentOutOfRangeException` only once enumeration reaches that switch, and the exception comes
 * out through the returned task. `JobTemplate` and `JobTypes` alias the same enum.
 */
namespace MelvoRa.Msx.Frontend.Webclient.NotificationTemplates;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Msx.Frontend.Webclient.NotificationTemplates.TemplateVariables;
using NotificationTemplate = TC.Root.TemplateType;
using AdminNotificationTemplate = TC.Root.AdminTemplateType;
using JobTemplate = TC.Root.JobTypes;
using JobTypes = TC.Root.JobTypes;

/// <summary>
/// Extension methods on `INotificationTemplateVariablesRepository`, so callers write
/// `repository.GetByJobType(...)`; all lookups go through the repository's `Get`, and this class
/// holds no state.
/// </summary>
public static class NotificationTemplateVariablesRepositoryExtensions
{
  /// <summary>
  /// Returns the Admin group followed by the group or groups specific to the admin template kind.
  /// For example, `BadmailWithLinks` yields Admin, AdminBadmail and AdminBadmailLinks, so `Get` is
  /// called three times and the result holds those three batches in that order.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByAdminNotificationType(this INotificationTemplateVariablesRepository repository, AdminNotificationTemplate adminNotificationType)
  {
    // Keeps groups in yield order and each group in the order `Get` returned it; nothing removes
    // duplicates, so a variable returned by two groups appears twice.
    var result = new List<NotificationTemplateVariable>();
    // Each `Get` is awaited before the iterator is advanced, so the calls run one after another
    // and never overlap. For an unlisted admin kind the Admin group is fetched first, and the
    // throw comes on the next advance.
    foreach (var variablesType in NoficationVariablesToGetByAdminType(adminNotificationType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// Returns the General group plus the job-specific groups. For example, `JobSimpleAction` yields
  /// General, WallAdvancedAction and IsScan, which makes three `Get` calls, while `JobEMH` yields
  /// only General and makes one.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByJobType(this INotificationTemplateVariablesRepository repository, JobTemplate jobType)
  {
    var result = new List<NotificationTemplateVariable>();
    // General is yielded before the switch runs, so for a job kind the switch does not list, the
    // General group is already fetched when the exception is thrown.
    foreach (var variablesType in NoficationVariablesToGetByJobType(jobType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// Unlike the other two paths, the group list depends wholly on the switch, and no group is
  /// yielded before it. An unlisted template kind therefore throws before any `Get` call.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByNotificationType(this INotificationTemplateVariablesRepository repository, NotificationTemplate notificationType)
  {
    var result = new List<NotificationTemplateVariable>();
    foreach (var variablesType in NoficationVariablesToGetByTemplateType(notificationType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// Most template kinds yield General followed by one kind-specific group. Userlist, Quarantine,
  /// QuarantineAction, PwdManagement, DLP, Clerk and Admin yield no General group.
  /// </summary>
  private static IEnumerable<NotificationTemplateVariableType> NoficationVariablesToGetByTemplateType(NotificationTemplate templateType)
  {
    switch (templateType)
    {
      case NotificationTemplate.Watchdog:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesWatchdog;
        break;
      case NotificationTemplate.Wall:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesWall;
        break;
      case NotificationTemplate.Crypt:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesCrypt;
        break;
      case NotificationTemplate.VSAPI:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesVSAPI;
        break;
      case NotificationTemplate.Bridge:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariableBridge;
        break;
      // Userlist yields only the whitelist group, so its templates get no General variables.
      case NotificationTemplate.Userlist:
        yield return NotificationTemplateVariableType.VariablesWhitelist;
        break;
      case NotificationTemplate.Archive:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesArchive;
        break;
      case NotificationTemplate.Combiner:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesCombiner;
        break;
      case NotificationTemplate.Trailer:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesTrailer;
        break;
      case NotificationTemplate.Convert:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesConvert;
        break;
      case NotificationTemplate.Connect:
        yield return NotificationTemplateVariableType.General;
        yield return NotificationTemplateVariableType.VariablesConnect;
        break;
      case NotificationTemplate.Quarantine:
        yield return NotificationTemplateVariableType.Quarantine;
        break;
      // QuarantineAction yields the Quarantine group first and then its own group, so it offers
      // everything a Quarantine template does plus the action variables.
      case NotificationTemplate.QuarantineAction:
        yield return NotificationTemplateVariableType.Quarantine;
        yield return NotificationTemplateVariableType.QuarantineAction;
        break;
      case NotificationTemplate.PwdManagement:
        yield return NotificationTemplateVariableType.PwdMgmt;
        break;
      case NotificationTemplate.DLP:
        yield return NotificationTemplateVariableType.DLP;
        break;
      case NotificationTemplate.Clerk:
        yield return NotificationTemplateVariableType.Clerk;
        break;
      // General and Summary share the General group only.
      case NotificationTemplate.General:
      case NotificationTemplate.Summary:
        yield return NotificationTemplateVariableType.General;
        break;
      // A template of kind Admin gets only the base Admin group. The kind-specific admin groups
      // are reached only through `GetByAdminNotificationType`.
      case NotificationTemplate.Admin:
        yield return NotificationTemplateVariableType.Admin;
        break;
      // Any enum value not listed above, including new members or values cast from integers, ends
      // here. Because this is an iterator, the throw happens on the first `MoveNext`, not when the
      // method is called.
      default:
        throw new ArgumentOutOfRangeException(nameof(templateType), templateType, null);
    }
  }

  /// <summary>
  /// Yields the Admin group unconditionally and then at most two admin groups chosen by the switch.
  /// </summary>
  private
    static IEnumerable<NotificationTemplateVariableType>
    NoficationVariablesToGetByAdminType(AdminNotificationTemplate adminTemplateType)
  {
    // This yield comes before the switch, so every admin kind, even one that later throws, gets
    // the Admin group.
    yield return NotificationTemplateVariableType.Admin;
    switch (adminTemplateType)
    {
      case AdminNotificationTemplate.ConfigFailed:
        yield return NotificationTemplateVariableType.AdminConfigFailed;
        break;
      // The internal and the plain badmail kinds share one group.
      case AdminNotificationTemplate.Badmail:
      case AdminNotificationTemplate.BadmailInternal:
        yield return NotificationTemplateVariableType.AdminBadmail;
        break;
      // The WithLinks kinds add the links group after the base badmail group, so their variables
      // are a superset of the plain badmail variables.
      case AdminNotificationTemplate.BadmailWithLinks:
      case AdminNotificationTemplate.BadmailInternalWithLinks:
        yield return NotificationTemplateVariableType.AdminBadmail;
        yield return NotificationTemplateVariableType.AdminBadmailLinks;
        break;
      case AdminNotificationTemplate.LicenseInvalid:
        yield return NotificationTemplateVariableType.AdminLicenseInvalid;
        break;
      case AdminNotificationTemplate.LicenseTimeExpired:
        yield return NotificationTemplateVariableType.AdminLicenseTimeExpired;
        break;
      // `LicenseExpires` maps to the "expires today" group, which is distinct from
      // `LicenseWillExpire` below.
      case AdminNotificationTemplate.LicenseExpires:
        yield return NotificationTemplateVariableType.AdminLicenseExpiresToday;
        break;
      case AdminNotificationTemplate.LicenseWillExpire:
        yield return NotificationTemplateVariableType.AdminLicenseWillExpire;
        break;
      case AdminNotificationTemplate.JobDeactivate:
      case AdminNotificationTemplate.JobDeactivateWithRestart:
        yield return NotificationTemplateVariableType.AdminJobDeactivate;
        break;
      case AdminNotificationTemplate.ScannerError:
        yield return NotificationTemplateVariableType.AdminScannerError;
        break;
      // Single and multi update errors share one group.
      case AdminNotificationTemplate.ScannerUpdateSingleError:
      case AdminNotificationTemplate.ScannerUpdateMultiError:
        yield return NotificationTemplateVariableType.AdminScannerUpdateError;
        break;
      case AdminNotificationTemplate.ScannerUpdateSuccess:
        yield return NotificationTemplateVariableType.AdminScannerUpdateSuccess;
        break;
      // The critical variants share the group of their non-critical counterparts, both for
      // LocationFull and, below, for LocationFullWarn.
      case AdminNotificationTemplate.LocationFull:
      case AdminNotificationTemplate.LocationFullCritical:
        yield return NotificationTemplateVariableType.AdminLocationFull;
        break;
      case AdminNotificationTemplate.LocationFullWarn:
      case AdminNotificationTemplate.LocationFullWarnCritical:
        yield return NotificationTemplateVariableType.AdminLocationFullWarn;
        break;
      case AdminNotificationTemplate.LocationDBError:
        yield return NotificationTemplateVariableType.AdminLocationDbError;
        break;
      case AdminNotificationTemplate.CryptCertificateUnknown:
        yield return NotificationTemplateVariableType.AdminCryptCertificateUnknown;
        break;
      case AdminNotificationTemplate.GlobalSummaryWarn:
        yield return NotificationTemplateVariableType.AdminGlobalSummaryWarn;
        break;
      case AdminNotificationTemplate.UserRequestWarn:
        yield return NotificationTemplateVariableType.AdminUserRequestWarn;
        break;
      case AdminNotificationTemplate.ReinjectNotification:
        yield return NotificationTemplateVariableType.AdminReinjectNotification;
        break;
      case AdminNotificationTemplate.HealthCheckFailed:
        yield return NotificationTemplateVariableType.AdminHealthCheckFailed;
        break;
      // `DeadWorker` and `Generic` add nothing after Admin, so their result is the Admin group
      // alone. They still need these explicit cases, because without them they would fall to the
      // default branch and throw.
      case AdminNotificationTemplate.DeadWorker:
        // ignore this case as it is not a configured variable
        break;
      case AdminNotificationTemplate.Generic:
        // not used in database to get available variables
        break;
      // Reached only by admin kinds not named above. The Admin group has already been yielded, and
      // so already fetched by the caller, when this throws.
      default:
        throw new ArgumentOutOfRangeException(nameof(adminTemplateType), adminTemplateType, null);
    }
  }

  /// <summary>
  /// Yields the General group and then zero, one or two job-specific groups.
  /// </summary>
  private static IEnumerable<NotificationTemplateVariableType> NoficationVariablesToGetByJobType(JobTypes jobType)
  {
    // General comes first for every job kind, including those that later throw.
    yield return NotificationTemplateVariableType.General;
    switch (jobType)
    {
      case JobTypes.JobWDFP:
        yield return NotificationTemplateVariableType.WatchdogFingerprints;
        break;
      case JobTypes.JobWDMailSize:
        yield return NotificationTemplateVariableType.WatchdogSize;
        break;
      case JobTypes.JobWDFPSize:
        yield return NotificationTemplateVariableType.WatchdogFingerprintSize;
        break;
      case JobTypes.JobWDVirus:
        yield return NotificationTemplateVariableType.WatchdogVirus;
        break;
      case JobTypes.JobTrailer:
        yield return NotificationTemplateVariableType.Trailer;
        break;
      case JobTypes.JobCWContent:
        yield return NotificationTemplateVariableType.WallContent;
        break;
      case JobTypes.JobCWAddress:
        yield return NotificationTemplateVariableType.WallMail;
        break;
      case JobTypes.JobCWRecipient:
        yield return NotificationTemplateVariableType.WallRecipient;
        break;
      // `JobSimpleAction` yields the IsScan group alongside its action group, the same pair that
      // `JobSimpleActionDBScan` yields further down.
      case JobTypes.JobSimpleAction:
        yield return NotificationTemplateVariableType.WallAdvancedAction;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobRichtextToMime:
        yield return NotificationTemplateVariableType.ConvertTM;
        break;
      case JobTypes.JobSpam:
        yield return NotificationTemplateVariableType.WallSpam;
        break;
      case JobTypes.JobCryptOutgoing:
        yield return NotificationTemplateVariableType.CryptOut;
        break;
      case JobTypes.JobCryptIncoming:
        yield return NotificationTemplateVariableType.CryptIn;
        break;
      case JobTypes.JobCryptImport:
        yield return NotificationTemplateVariableType.CryptImport;
        break;
      case JobTypes.JobCoRE:
        yield return NotificationTemplateVariableType.WallClass;
        break;
      case JobTypes.JobCWXBlock:
        yield return NotificationTemplateVariableType.WallXBlock;
        break;
      case JobTypes.JobBridgeGenericEP:
        yield return NotificationTemplateVariableType.BridgeGeneric;
        break;
      case JobTypes.JobJournaling:
        yield return NotificationTemplateVariableType.BridgeJournal;
        break;
      case JobTypes.JobArchive:
        yield return NotificationTemplateVariableType.BridgeArchive;
        break;
      case JobTypes.JobRPost:
        yield return NotificationTemplateVariableType.BridgeRPost;
        break;
      case JobTypes.JobWebCrypt:
        yield return NotificationTemplateVariableType.CryptWebCrypt;
        break;
      case JobTypes.JobWDChecker:
        yield return NotificationTemplateVariableType.WatchdogProtection;
        break;
      case JobTypes.JobConvertToPDF:
        yield return NotificationTemplateVariableType.ConvertPDF;
        break;
      case JobTypes.JobConvertCmdline:
        yield return NotificationTemplateVariableType.ConvertCMD;
        break;
      case JobTypes.JobCompression:
        yield return NotificationTemplateVariableType.ConvertCompress;
        break;
      case JobTypes.JobPDFCrypt:
        yield return NotificationTemplateVariableType.CryptPDFCrypt;
        break;
      case JobTypes.JobCWCreditCard:
        yield return NotificationTemplateVariableType.WallCredit;
        break;
      case JobTypes.JobDecompression:
        yield return NotificationTemplateVariableType.ConvertDecompress;
        break;
      case JobTypes.JobPdfCrypt2:
        yield return NotificationTemplateVariableType.PDFCryptPDFCrypt2;
        break;
      case JobTypes.JobDLPReview:
        yield return NotificationTemplateVariableType.DLPReview;
        break;
      case JobTypes.JobDLPCollect:
        yield return NotificationTemplateVariableType.DLPCollect;
        break;
      case JobTypes.JobDLPAnalyse:
        yield return NotificationTemplateVariableType.DLPAnalyse;
        break;
      case JobTypes.JobWDUrlScan:
        yield return NotificationTemplateVariableType.WatchdogUrlScan;
        break;
      case JobTypes.JobWDVirusSandbox:
        yield return NotificationTemplateVariableType.WatchdogVirusSandbox;
        break;
      case JobTypes.JobWDPdfProtect:
        yield return NotificationTemplateVariableType.WatchdogPDFClean;
        break;
      case JobTypes.JobPdfCryptSigEnc:
        yield return NotificationTemplateVariableType.PDFCryptPDFSigEnc;
        break;
      case JobTypes.JobPdfCryptVer:
        yield return NotificationTemplateVariableType.PDFCryptPDFVerify;
        break;
      case JobTypes.JobCLJournal:
        yield return NotificationTemplateVariableType.ClerkJournal;
        break;
      case JobTypes.JobCLAction:
        yield return NotificationTemplateVariableType.ClerkAction;
        break;
      case JobTypes.JobWDVirusAdvanced:
        yield return NotificationTemplateVariableType.WatchdogVirusAdvanced;
        break;
      // The DBScan variants yield the group of their base job followed by IsScan. For example,
      // `JobWDFPDBScan` gives General, WatchdogFingerprints and IsScan.
      case JobTypes.JobCWContentDBScan:
        yield return NotificationTemplateVariableType.WallContent;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobWDFPDBScan:
        yield return NotificationTemplateVariableType.WatchdogFingerprints;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobSimpleActionDBScan:
        yield return NotificationTemplateVariableType.WallAdvancedAction;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobCWCreditCardDBScan:
        yield return NotificationTemplateVariableType.WallCredit;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobCWClean:
        yield return NotificationTemplateVariableType.WallClean;
        break;
      // `JobWDVirusDBScan` pairs IsScan with the WatchdogVSAPI group rather than the WatchdogVirus
      // group used by `JobWDVirus`.
      case JobTypes.JobWDVirusDBScan:
        yield return NotificationTemplateVariableType.WatchdogVSAPI;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.JobDkimCreate:
        yield return NotificationTemplateVariableType.WallDkimCreate;
        break;
      case JobTypes.JobDkimValidate:
        yield return NotificationTemplateVariableType.WallDkimValidate;
        break;
      // `JobPostProcessDBScan` shares the WallClean group with `JobCWClean`, and it adds no IsScan
      // group.
      case JobTypes.JobPostProcessDBScan:
        yield return NotificationTemplateVariableType.WallClean;
        break;
      case JobTypes.JobWebCryptSMTP:
        yield return NotificationTemplateVariableType.CryptWebCryptSMTP;
        break;
      case JobTypes.JobExtractVariable:
        yield return NotificationTemplateVariableType.ExtractVariable;
        break;
      case JobTypes.JobWDCleanMacro:
        yield return NotificationTemplateVariableType.WatchdogCleanMacro;
        break;
      // The Azure blob bridge yields the generic bridge group before its own group, so it offers
      // the generic bridge variables as well.
      case JobTypes.JobBridgeAzureBlob:
        yield return NotificationTemplateVariableType.BridgeGeneric;
        yield return NotificationTemplateVariableType.BridgeAzureBlob;
        break;
      // Every job kind in this list yields nothing after General, so its result is the General
      // group alone. Listing them keeps them out of the default branch, which would throw.
      case JobTypes.JobEMH:
      case JobTypes.JobTest:
      case JobTypes.JobSafe:
      case JobTypes.JobCWUrl:
      case JobTypes.JobCWFlood:
      case JobTypes.JobTestFunction:
      case JobTypes.JobCheckServerProc:
      case JobTypes.JobPostProcessing:
      case JobTypes.JobAVAPI:
      case JobTypes.JobTestIniString:
      case JobTypes.JobDCC:
      case JobTypes.JobUserRequest:
      case JobTypes.JobQuarantineResend:
      case JobTypes.JobRemoteProcess:
      case JobTypes.JobSharePoint:
      case JobTypes.JobIDGard:
      case JobTypes.JobConnections:
      case JobTypes.JobCryptProImport:
      case JobTypes.JobConnectWorkflow:
      case JobTypes.JobCopyToMailbox:
      case JobTypes.JobHealthCheck:
      case JobTypes.JobPreSkipMail:
      case JobTypes.JobSpfValidate:
      case JobTypes.JobDlpAi:
        break;
      // Only job kinds missing from every case above reach this branch. A newly added enum member
      // must be placed in one of the cases, or it will fail here after General has already been
      // fetched.
      default:
        throw new ArgumentOutOfRangeException(nameof(jobType), jobType, null);
    }
  }

}
