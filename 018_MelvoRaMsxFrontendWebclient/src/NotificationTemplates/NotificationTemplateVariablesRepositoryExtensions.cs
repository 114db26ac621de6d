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
/// Maps each notification, admin alert or job kind to the variable groups its templates may use,
/// then gathers those groups from the store. The result is a flat list in the order the groups are
/// listed below. Variables are not de-duplicated, so any variable the store returns under two
/// groups appears twice.
/// </summary>
public static class NotificationTemplateVariablesRepositoryExtensions
{
  /// <summary>
  /// Every admin alert gets the Admin group first. An admin kind outside the switch still causes
  /// one store call for Admin before ArgumentOutOfRangeException is raised, because the iterator
  /// only reaches its switch after the first yield. As in any async method, that exception surfaces
  /// through the returned task.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByAdminNotificationType(this INotificationTemplateVariablesRepository repository, AdminNotificationTemplate adminNotificationType)
  {
    var result = new List<NotificationTemplateVariable>();
    // The groups are fetched one at a time, in the listed order. A failing Get ends the loop and
    // discards whatever was already collected.
    foreach (var variablesType in NoficationVariablesToGetByAdminType(adminNotificationType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// Every job gets the General group first. An unknown job type therefore causes one store call
  /// for General before the iterator throws.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByJobType(this INotificationTemplateVariablesRepository repository, JobTemplate jobType)
  {
    var result = new List<NotificationTemplateVariable>();
    // For kinds that list no extra group, such as None, the loop runs once and the result holds
    // only General.
    foreach (var variablesType in NoficationVariablesToGetByJobType(jobType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// Unlike the other two methods, an unknown notification kind throws before any store call. This
  /// is because the switch is the first statement of the iterator.
  /// </summary>
  public static async Task<IEnumerable<NotificationTemplateVariable>> GetByNotificationType(this INotificationTemplateVariablesRepository repository, NotificationTemplate notificationType)
  {
    // HeadersAndFooters is rejected here even though the mapping below would give it General. The
    // check comes before the first await, so no store call is made. Because the method is async,
    // the ArgumentException is carried by the returned task and is not thrown at the call site.
    if (notificationType == NotificationTemplate.HeadersAndFooters)
      throw new ArgumentException($"Can not use {notificationType} ({(int)notificationType}) as {nameof(notificationType)}", nameof(notificationType));
    var result = new List<NotificationTemplateVariable>();
    foreach (var variablesType in NoficationVariablesToGetByTemplateType(notificationType))
    {
      result.AddRange(await repository.Get(variablesType));
    }
    return result;
  }

  /// <summary>
  /// The body is an iterator, so nothing here runs until the caller enumerates the result. That
  /// includes the ArgumentOutOfRangeException for values outside the switch.
  /// </summary>
  private static IEnumerable<NotificationTemplateVariableType> NoficationVariablesToGetByTemplateType(NotificationTemplate templateType)
  {
    switch (templateType)
    {
      // Location, Whitelist, Quarantine, QuarantineAction, PwdMgmt, DLP, Clerk and Admin do not
      // include the General group. The other listed kinds pair General with their own group.
      case NotificationTemplate.Location:
        yield return NotificationTemplateVariableType.VariablesLocationSummary;
        break;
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
      case NotificationTemplate.Whitelist:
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
      // QuarantineAction builds on the Quarantine variables and adds its own group.
      case NotificationTemplate.QuarantineAction:
        yield return NotificationTemplateVariableType.Quarantine;
        yield return NotificationTemplateVariableType.QuarantineAction;
        break;
      case NotificationTemplate.PwdMgmt:
        yield return NotificationTemplateVariableType.PwdMgmt;
        break;
      case NotificationTemplate.DLP:
        yield return NotificationTemplateVariableType.DLP;
        break;
      case NotificationTemplate.Clerk:
        yield return NotificationTemplateVariableType.Clerk;
        break;
      // General, HeadersAndFooters and Summary all share the General group only.
      case NotificationTemplate.General:
      case NotificationTemplate.HeadersAndFooters:
      case NotificationTemplate.Summary:
        yield return NotificationTemplateVariableType.General;
        break;
      case NotificationTemplate.Admin:
        yield return NotificationTemplateVariableType.Admin;
        break;
      // Adding a value to the notification enum without a case here makes every lookup for it fail
      // when enumerated.
      default:
        throw new ArgumentOutOfRangeException(nameof(templateType), templateType, null);
    }
  }

  private
    static IEnumerable<NotificationTemplateVariableType>
    NoficationVariablesToGetByAdminType(AdminNotificationTemplate adminTemplateType)
  {
    // Admin is yielded unconditionally, before the switch. Even the cases below that add nothing
    // still return the Admin variables.
    yield return NotificationTemplateVariableType.Admin;
    switch (adminTemplateType)
    {
      case AdminNotificationTemplate.ConfigFailed:
        yield return NotificationTemplateVariableType.AdminConfigFailed;
        break;
      // The ThreatProtection variants share the same groups as their plain counterparts.
      case AdminNotificationTemplate.Badmail:
      case AdminNotificationTemplate.ThreatProtectionBadmail:
        yield return NotificationTemplateVariableType.AdminBadmail;
        break;
      // The "AndFix" variants get the badmail variables plus the link variables.
      case AdminNotificationTemplate.BadmailAndFix:
      case AdminNotificationTemplate.ThreatProtectionBadmailAndFix:
        yield return NotificationTemplateVariableType.AdminBadmail;
        yield return NotificationTemplateVariableType.AdminBadmailLinks;
        break;
      case AdminNotificationTemplate.LicInvalid:
        yield return NotificationTemplateVariableType.AdminLicenseInvalid;
        break;
      case AdminNotificationTemplate.LicExpired:
        yield return NotificationTemplateVariableType.AdminLicenseTimeExpired;
        break;
      case AdminNotificationTemplate.LicToday:
        yield return NotificationTemplateVariableType.AdminLicenseExpiresToday;
        break;
      case AdminNotificationTemplate.Lic:
        yield return NotificationTemplateVariableType.AdminLicenseWillExpire;
        break;
      case AdminNotificationTemplate.JobOff:
      case AdminNotificationTemplate.JobOffThreatProtection:
        yield return NotificationTemplateVariableType.AdminJobDeactivate;
        break;
      case AdminNotificationTemplate.ScannerError:
        yield return NotificationTemplateVariableType.AdminScannerError;
        break;
      case AdminNotificationTemplate.UpdateError:
      case AdminNotificationTemplate.ScannerUpdateErrorElvPro:
        yield return NotificationTemplateVariableType.AdminScannerUpdateError;
        break;
      case AdminNotificationTemplate.UpdateSuccess:
        yield return NotificationTemplateVariableType.AdminScannerUpdateSuccess;
        break;
      // The critical and non-critical LocationFull kinds use the same group. The same holds for
      // the warn kinds.
      case AdminNotificationTemplate.LocationFull:
      case AdminNotificationTemplate.LocationFullCritical:
        yield return NotificationTemplateVariableType.AdminLocationFull;
        break;
      case AdminNotificationTemplate.LocationFullWarn:
      case AdminNotificationTemplate.LocationFullWarnCritical:
        yield return NotificationTemplateVariableType.AdminLocationFullWarn;
        break;
      case AdminNotificationTemplate.LocationFullDbError:
        yield return NotificationTemplateVariableType.AdminLocationDbError;
        break;
      case AdminNotificationTemplate.CertificateUnknown:
        yield return NotificationTemplateVariableType.AdminCryptCertificateUnknown;
        break;
      case AdminNotificationTemplate.GlobalSummary:
        yield return NotificationTemplateVariableType.AdminGlobalSummaryWarn;
        break;
      case AdminNotificationTemplate.UserRequest:
        yield return NotificationTemplateVariableType.AdminUserRequestWarn;
        break;
      case AdminNotificationTemplate.Reinject:
        yield return NotificationTemplateVariableType.AdminReinjectNotification;
        break;
      case AdminNotificationTemplate.HealthCheckFailed:
        yield return NotificationTemplateVariableType.AdminHealthCheckFailed;
        break;
      // Listed so that this kind yields only Admin and does not reach the throwing default.
      case AdminNotificationTemplate.UserBlacklisted:
        // ignore this case as it is not a configured variable
        break;
      case AdminNotificationTemplate.LocationAutoCleanup:
        // not used in database to get available variables
        break;
      // New admin kinds need a case here, or every lookup for them fails after the Admin fetch.
      default:
        throw new ArgumentOutOfRangeException(nameof(adminTemplateType), adminTemplateType, null);
    }
  }

  private static IEnumerable<NotificationTemplateVariableType> NoficationVariablesToGetByJobType(JobTypes jobType)
  {
    // General is yielded unconditionally, so each job kind gets at least the General variables.
    yield return NotificationTemplateVariableType.General;
    switch (jobType)
    {
      case JobTypes.WatchdogCheckFingerprint:
        yield return NotificationTemplateVariableType.WatchdogFingerprints;
        break;
      case JobTypes.WatchdogCheckSize:
        yield return NotificationTemplateVariableType.WatchdogSize;
        break;
      case JobTypes.WatchdogCheckFP:
        yield return NotificationTemplateVariableType.WatchdogFingerprintSize;
        break;
      case JobTypes.WatchdogCheckVirus:
        yield return NotificationTemplateVariableType.WatchdogVirus;
        break;
      case JobTypes.Trailer:
        yield return NotificationTemplateVariableType.Trailer;
        break;
      case JobTypes.WallCheckContent:
        yield return NotificationTemplateVariableType.WallContent;
        break;
      case JobTypes.WallCheckMail:
        yield return NotificationTemplateVariableType.WallMail;
        break;
      case JobTypes.WallCheckRecipient:
        yield return NotificationTemplateVariableType.WallRecipient;
        break;
      // Scan variants add IsScan after their base group. For example, WallCheckAdvancedActionScan
      // returns WallAdvancedAction plus IsScan.
      case JobTypes.WallAdvancedAction:
        yield return NotificationTemplateVariableType.WallAdvancedAction;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.TMConvert:
        yield return NotificationTemplateVariableType.ConvertTM;
        break;
      case JobTypes.WallSpam:
        yield return NotificationTemplateVariableType.WallSpam;
        break;
      case JobTypes.CryptOut:
        yield return NotificationTemplateVariableType.CryptOut;
        break;
      case JobTypes.CryptIn:
        yield return NotificationTemplateVariableType.CryptIn;
        break;
      case JobTypes.CryptImport:
        yield return NotificationTemplateVariableType.CryptImport;
        break;
      case JobTypes.WallClass:
        yield return NotificationTemplateVariableType.WallClass;
        break;
      case JobTypes.WallXBlock:
        yield return NotificationTemplateVariableType.WallXBlock;
        break;
      case JobTypes.Bridge:
        yield return NotificationTemplateVariableType.BridgeGeneric;
        break;
      case JobTypes.BridgeJournal:
        yield return NotificationTemplateVariableType.BridgeJournal;
        break;
      case JobTypes.BridgeArchive:
        yield return NotificationTemplateVariableType.BridgeArchive;
        break;
      case JobTypes.BridgeRPost:
        yield return NotificationTemplateVariableType.BridgeRPost;
        break;
      case JobTypes.CryptWebCrypt:
        yield return NotificationTemplateVariableType.CryptWebCrypt;
        break;
      case JobTypes.WatchdogProtection:
        yield return NotificationTemplateVariableType.WatchdogProtection;
        break;
      case JobTypes.ConvertPDF:
        yield return NotificationTemplateVariableType.ConvertPDF;
        break;
      case JobTypes.ConvertCMD:
        yield return NotificationTemplateVariableType.ConvertCMD;
        break;
      case JobTypes.ConvertCompress:
        yield return NotificationTemplateVariableType.ConvertCompress;
        break;
      case JobTypes.CryptPDFCrypt:
        yield return NotificationTemplateVariableType.CryptPDFCrypt;
        break;
      case JobTypes.WallCredit:
        yield return NotificationTemplateVariableType.WallCredit;
        break;
      case JobTypes.ConvertDecompress:
        yield return NotificationTemplateVariableType.ConvertDecompress;
        break;
      case JobTypes.PDFCryptPDFCrypt2:
        yield return NotificationTemplateVariableType.PDFCryptPDFCrypt2;
        break;
      case JobTypes.DLPReview:
        yield return NotificationTemplateVariableType.DLPReview;
        break;
      case JobTypes.DLPCollect:
        yield return NotificationTemplateVariableType.DLPCollect;
        break;
      case JobTypes.DLPAnalyse:
        yield return NotificationTemplateVariableType.DLPAnalyse;
        break;
      case JobTypes.WatchdogUrlScan:
        yield return NotificationTemplateVariableType.WatchdogUrlScan;
        break;
      case JobTypes.WatchdogCheckSandbox:
        yield return NotificationTemplateVariableType.WatchdogVirusSandbox;
        break;
      case JobTypes.WatchdogCheckPDF:
        yield return NotificationTemplateVariableType.WatchdogPDFClean;
        break;
      case JobTypes.PDFCryptPDFSigEnc:
        yield return NotificationTemplateVariableType.PDFCryptPDFSigEnc;
        break;
      case JobTypes.PDFCryptPDFVerify:
        yield return NotificationTemplateVariableType.PDFCryptPDFVerify;
        break;
      case JobTypes.ClerkJournal:
        yield return NotificationTemplateVariableType.ClerkJournal;
        break;
      case JobTypes.ClerkAction:
        yield return NotificationTemplateVariableType.ClerkAction;
        break;
      case JobTypes.WatchdogCheckVirusAdvanced:
        yield return NotificationTemplateVariableType.WatchdogVirusAdvanced;
        break;
      // This case reuses the WallContent group of WallCheckContent and adds IsScan.
      case JobTypes.WallCheckScanContent:
        yield return NotificationTemplateVariableType.WallContent;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.WatchdogCheckFingerprintScan:
        yield return NotificationTemplateVariableType.WatchdogFingerprints;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.WallCheckAdvancedActionScan:
        yield return NotificationTemplateVariableType.WallAdvancedAction;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.WallCreditScan:
        yield return NotificationTemplateVariableType.WallCredit;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      // WallCheckCleanup and WallRemoveCode share the WallClean group.
      case JobTypes.WallCheckCleanup:
        yield return NotificationTemplateVariableType.WallClean;
        break;
      case JobTypes.WatchdogCheckVSAPI:
        yield return NotificationTemplateVariableType.WatchdogVSAPI;
        yield return NotificationTemplateVariableType.IsScan;
        break;
      case JobTypes.WallCheckDKIMCreate:
        yield return NotificationTemplateVariableType.WallDkimCreate;
        break;
      case JobTypes.WallCheckDKIMValidate:
        yield return NotificationTemplateVariableType.WallDkimValidate;
        break;
      case JobTypes.WallRemoveCode:
        yield return NotificationTemplateVariableType.WallClean;
        break;
      case JobTypes.CryptWebCryptSMTP:
        yield return NotificationTemplateVariableType.CryptWebCryptSMTP;
        break;
      case JobTypes.ExtractVariable:
        yield return NotificationTemplateVariableType.ExtractVariable;
        break;
      case JobTypes.WatchdogCleanMacro:
        yield return NotificationTemplateVariableType.WatchdogCleanMacro;
        break;
      // This case pairs the generic bridge variables with its own group, whereas plain Bridge
      // returns only BridgeGeneric.
      case JobTypes.BridgeAzureBlob:
        yield return NotificationTemplateVariableType.BridgeGeneric;
        yield return NotificationTemplateVariableType.BridgeAzureBlob;
        break;
      // These kinds are accepted but add nothing beyond General. Removing a case here would make
      // the kind throw instead of returning General.
      case JobTypes.None:
      case JobTypes.WatchdogCheckExtension:
      case JobTypes.WatchdogCheckDelete:
      case JobTypes.WallCheckSender:
      case JobTypes.WallCheckSubject:
      case JobTypes.WallCheckAttachment:
      case JobTypes.WallCheckHeader:
      case JobTypes.TMArchive:
      case JobTypes.CryptSign:
      case JobTypes.WallCheckLink:
      case JobTypes.WallCheckAddress:
      case JobTypes.BridgeFax:
      case JobTypes.ConvertZip:
        break;
      case
        JobTypes.SmtpSender: // ignore this case as want to support old numbers but should be ignored by chooser (because should never be used... at least for now :) )
        break;
      case JobTypes.RemoveBadmailLink: // same as above this case
        break;
      // These kinds return only General. Keeping them listed stops them from reaching the default.
      case JobTypes.BridgeVaultCreate:
      case JobTypes.BridgeVaultUpdate:
      case JobTypes.BridgeVaultSyslog:
        break; // Not used in notification templates, or provide any notifications so skip
      case JobTypes.BridgeCOMM100API:
        break;
      // Any job type not listed above, including new enum values, throws here after General has
      // already been fetched.
      default:
        throw new ArgumentOutOfRangeException(nameof(jobType), jobType, null);
    }
  }

}
