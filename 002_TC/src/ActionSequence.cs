using System.Linq;
using System;
using System.Collections.Generic;
using MelvoRa.Gemini;

namespace TC
{
  /// <summary>
  /// This is the generated class which reflects all properties build in the database in class 'ActionSequence'. 
  ///
  /// </summary>
  public class ActionSequence : ActionBase
  {
    #region static

    #region schema

    /// <summary>
    /// Shared by every ActionSequence instance. It stays null until InitSchema runs for the first
    /// time, through GetRFLClassSchema or ClassSchema.
    /// </summary>
    private static SellenorRFLSchema  _schema; 

    /// <summary>
    /// this method will initialize the schema for correct workflowing in reflection mechanism
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      // Phase one creates the schema object only once. Later calls reuse the same instance, so
      // other code that already holds it sees the members as they are added later. CreateRFL is
      // passed as the factory the reflection layer uses to build new, empty ActionSequence
      // objects.
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(CreateRFL, "acsq", "ActionSequence", "urn:schemas:group-ag:content-classes:actionsequence", "ActionSequence", typeof(ActionSequence).Namespace);
      // Phase two adds the members. A call with ignoreInitialization set to true stops after phase
      // one and returns a schema that may still be empty. Once Complete is true, every later call
      // skips this block, so the members are added once per process.
      if (ignoreInitialization == false && _schema.Complete == false)
      {
        // The parent is requested with false so that the ActionBase schema is fully filled in
        // before it is linked as the base of this one.
        _schema.Parent = ActionBase.GetRFLClassSchema(false);
        // These tags are set inside the completion block, so they are missing from a schema that
        // was only created with ignoreInitialization set to true.
        _schema.Tags["classkey"] = "acsq";
        _schema.Tags["language"] = "lss";

        // Every related class schema below is fetched with true, so the target schema exists
        // without its own members being built. Many of these job classes point back at
        // ActionSequence. Fetching them with false here would start their own member setup while
        // this schema is not yet Complete. The third argument names the member on the target class
        // that holds the link back to this sequence. The ASLocation getter and setter read and
        // write that same member.
        MemberSchema.ASLocation = _schema.AddPureRelationElement("ASLocation", LocationBase.GetRFLClassSchema(true), "ASResend", "");


        // Each single link gets the same three tags: marked as generated, single on this side and
        // single on the reverse side. This matches the "cardinality 'single' reverse type
        // 'single'" wording in the MemberSchema documentation.
        MemberSchema.ASLocation.Tags["gemini::generated"] = "true";
        MemberSchema.ASLocation.Tags["gemini::reftype"] = "single";
        MemberSchema.ASLocation.Tags["gemini::reversereftype"] = "single";

        MemberSchema.AVAPI = _schema.AddPureRelationElement("AVAPI", JobAVAPI.GetRFLClassSchema(true), "ASAvapiError", "");


        MemberSchema.AVAPI.Tags["gemini::generated"] = "true";
        MemberSchema.AVAPI.Tags["gemini::reftype"] = "single";
        MemberSchema.AVAPI.Tags["gemini::reversereftype"] = "single";

        // Action is the only collection here. It is tagged "multi" on this side, is marked
        // LNDEmbedded, and is not marked gemini::generated like the other members. The reverse
        // member Sequence on ActionBase is the one the Action getter, setter, ActionAdd and
        // ActionRemove use.
        MemberSchema.Action = _schema.AddPureRelationElement("Action", ActionBase.GetRFLClassSchema(true), "Sequence", "");


        MemberSchema.Action.Tags["LNDEmbedded"] = "true";
        MemberSchema.Action.Tags["gemini::reftype"] = "multi";
        MemberSchema.Action.Tags["gemini::reversereftype"] = "single";

        // ArchiveJobError and ArchiveJobSuccess both target JobArchive but through different
        // reverse members, ASError and ASSuccess. That difference is what lets one job link to
        // separate error and success sequences.
        MemberSchema.ArchiveJobError = _schema.AddPureRelationElement("ArchiveJobError", JobArchive.GetRFLClassSchema(true), "ASError", "");


        MemberSchema.ArchiveJobError.Tags["gemini::generated"] = "true";
        MemberSchema.ArchiveJobError.Tags["gemini::reftype"] = "single";
        MemberSchema.ArchiveJobError.Tags["gemini::reversereftype"] = "single";

        MemberSchema.ArchiveJobSuccess = _schema.AddPureRelationElement("ArchiveJobSuccess", JobArchive.GetRFLClassSchema(true), "ASSuccess", "");


        MemberSchema.ArchiveJobSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.ArchiveJobSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.ArchiveJobSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.BaseError = _schema.AddPureRelationElement("BaseError", JobBase.GetRFLClassSchema(true), "ASJobError", "");


        MemberSchema.BaseError.Tags["gemini::generated"] = "true";
        MemberSchema.BaseError.Tags["gemini::reftype"] = "single";
        MemberSchema.BaseError.Tags["gemini::reversereftype"] = "single";

        MemberSchema.BaseRestricted = _schema.AddPureRelationElement("BaseRestricted", JobBase.GetRFLClassSchema(true), "ASJobRestricted", "");


        MemberSchema.BaseRestricted.Tags["gemini::generated"] = "true";
        MemberSchema.BaseRestricted.Tags["gemini::reftype"] = "single";
        MemberSchema.BaseRestricted.Tags["gemini::reversereftype"] = "single";

        MemberSchema.BaseSuccess = _schema.AddPureRelationElement("BaseSuccess", JobBase.GetRFLClassSchema(true), "ASJobSuccessful", "");


        MemberSchema.BaseSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.BaseSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.BaseSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.BridgeGenericEP = _schema.AddPureRelationElement("BridgeGenericEP", JobBridgeGenericEP.GetRFLClassSchema(true), "ASBridgeRestriction", "");


        MemberSchema.BridgeGenericEP.Tags["gemini::generated"] = "true";
        MemberSchema.BridgeGenericEP.Tags["gemini::reftype"] = "single";
        MemberSchema.BridgeGenericEP.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CWAddress = _schema.AddPureRelationElement("CWAddress", JobCWAddress.GetRFLClassSchema(true), "ASAddressRestriction", "");


        MemberSchema.CWAddress.Tags["gemini::generated"] = "true";
        MemberSchema.CWAddress.Tags["gemini::reftype"] = "single";
        MemberSchema.CWAddress.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CWContent = _schema.AddPureRelationElement("CWContent", JobCWContent.GetRFLClassSchema(true), "ASContentRestriction", "");


        MemberSchema.CWContent.Tags["gemini::generated"] = "true";
        MemberSchema.CWContent.Tags["gemini::reftype"] = "single";
        MemberSchema.CWContent.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CWCreditCard = _schema.AddPureRelationElement("CWCreditCard", JobCWCreditCard.GetRFLClassSchema(true), "ASFound", "");


        MemberSchema.CWCreditCard.Tags["gemini::generated"] = "true";
        MemberSchema.CWCreditCard.Tags["gemini::reftype"] = "single";
        MemberSchema.CWCreditCard.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CWRecipientCount = _schema.AddPureRelationElement("CWRecipientCount", JobCWRecipientCount.GetRFLClassSchema(true), "ASRecipientRestriction", "");


        MemberSchema.CWRecipientCount.Tags["gemini::generated"] = "true";
        MemberSchema.CWRecipientCount.Tags["gemini::reftype"] = "single";
        MemberSchema.CWRecipientCount.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CWXBlock = _schema.AddPureRelationElement("CWXBlock", JobCWXBlock.GetRFLClassSchema(true), "ASImageRestriction", "");


        MemberSchema.CWXBlock.Tags["gemini::generated"] = "true";
        MemberSchema.CWXBlock.Tags["gemini::reftype"] = "single";
        MemberSchema.CWXBlock.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CoRE = _schema.AddPureRelationElement("CoRE", JobCoRE.GetRFLClassSchema(true), "ASCoReRestriction", "");


        MemberSchema.CoRE.Tags["gemini::generated"] = "true";
        MemberSchema.CoRE.Tags["gemini::reftype"] = "single";
        MemberSchema.CoRE.Tags["gemini::reversereftype"] = "single";

        // The reverse name ASError also appears for JobArchive and JobPDFCrypt. Each name belongs
        // to its own target class, so these are three distinct members.
        MemberSchema.Crypt = _schema.AddPureRelationElement("Crypt", JobCrypt.GetRFLClassSchema(true), "ASError", "");


        MemberSchema.Crypt.Tags["gemini::generated"] = "true";
        MemberSchema.Crypt.Tags["gemini::reftype"] = "single";
        MemberSchema.Crypt.Tags["gemini::reversereftype"] = "single";

        // ASSuccess here is the member on JobCryptImport, not the one of the same name on
        // JobArchive.
        MemberSchema.CryptImport = _schema.AddPureRelationElement("CryptImport", JobCryptImport.GetRFLClassSchema(true), "ASSuccess", "");


        MemberSchema.CryptImport.Tags["gemini::generated"] = "true";
        MemberSchema.CryptImport.Tags["gemini::reftype"] = "single";
        MemberSchema.CryptImport.Tags["gemini::reversereftype"] = "single";

        MemberSchema.CryptProImportFailed = _schema.AddPureRelationElement("CryptProImportFailed", JobCryptProImport.GetRFLClassSchema(true), "ASCryptProImportFailed", "");


        MemberSchema.CryptProImportFailed.Tags["gemini::generated"] = "true";
        MemberSchema.CryptProImportFailed.Tags["gemini::reftype"] = "single";
        MemberSchema.CryptProImportFailed.Tags["gemini::reversereftype"] = "single";

        MemberSchema.DCC = _schema.AddPureRelationElement("DCC", JobDCC.GetRFLClassSchema(true), "ASDCCRestriction", "");


        MemberSchema.DCC.Tags["gemini::generated"] = "true";
        MemberSchema.DCC.Tags["gemini::reftype"] = "single";
        MemberSchema.DCC.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobBridgeSuccess = _schema.AddPureRelationElement("JobBridgeSuccess", JobBridgeGenericEP.GetRFLClassSchema(true), "ASBridgeSuccess", "");


        MemberSchema.JobBridgeSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobBridgeSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobBridgeSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConWFFailure = _schema.AddPureRelationElement("JobConWFFailure", JobConnectWorkflow.GetRFLClassSchema(true), "ASConWFFailure", "");


        MemberSchema.JobConWFFailure.Tags["gemini::generated"] = "true";
        MemberSchema.JobConWFFailure.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConWFFailure.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConWFSuccess = _schema.AddPureRelationElement("JobConWFSuccess", JobConnectWorkflow.GetRFLClassSchema(true), "ASConWFSuccess", "");


        MemberSchema.JobConWFSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobConWFSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConWFSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConnectionsFailure = _schema.AddPureRelationElement("JobConnectionsFailure", JobConnections.GetRFLClassSchema(true), "ASCONFailure", "");


        MemberSchema.JobConnectionsFailure.Tags["gemini::generated"] = "true";
        MemberSchema.JobConnectionsFailure.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConnectionsFailure.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConnectionsSuccess = _schema.AddPureRelationElement("JobConnectionsSuccess", JobConnections.GetRFLClassSchema(true), "ASCONSuccess", "");


        MemberSchema.JobConnectionsSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobConnectionsSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConnectionsSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConvertError = _schema.AddPureRelationElement("JobConvertError", JobConvertBase.GetRFLClassSchema(true), "ASConvertError", "");


        MemberSchema.JobConvertError.Tags["gemini::generated"] = "true";
        MemberSchema.JobConvertError.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConvertError.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobConvertSuccess = _schema.AddPureRelationElement("JobConvertSuccess", JobConvertBase.GetRFLClassSchema(true), "ASConvertSuccess", "");


        MemberSchema.JobConvertSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobConvertSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobConvertSuccess.Tags["gemini::reversereftype"] = "single";

        // Crypt and JobCryptSuccess both target JobCrypt, through ASError and ASCryptSuccess
        // respectively.
        MemberSchema.JobCryptSuccess = _schema.AddPureRelationElement("JobCryptSuccess", JobCrypt.GetRFLClassSchema(true), "ASCryptSuccess", "");


        MemberSchema.JobCryptSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobCryptSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobCryptSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobDLPAnalyseUnrestricted = _schema.AddPureRelationElement("JobDLPAnalyseUnrestricted", JobDLPAnalyse.GetRFLClassSchema(true), "ASDLPAUnrestricted", "");


        MemberSchema.JobDLPAnalyseUnrestricted.Tags["gemini::generated"] = "true";
        MemberSchema.JobDLPAnalyseUnrestricted.Tags["gemini::reftype"] = "single";
        MemberSchema.JobDLPAnalyseUnrestricted.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobDLPAnalyseWarning = _schema.AddPureRelationElement("JobDLPAnalyseWarning", JobDLPAnalyse.GetRFLClassSchema(true), "ASDLPAWarning", "");


        MemberSchema.JobDLPAnalyseWarning.Tags["gemini::generated"] = "true";
        MemberSchema.JobDLPAnalyseWarning.Tags["gemini::reftype"] = "single";
        MemberSchema.JobDLPAnalyseWarning.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobDlpAiProbable = _schema.AddPureRelationElement("JobDlpAiProbable", JobDlpAi.GetRFLClassSchema(true), "ASProbable", "");


        MemberSchema.JobDlpAiProbable.Tags["gemini::generated"] = "true";
        MemberSchema.JobDlpAiProbable.Tags["gemini::reftype"] = "single";
        MemberSchema.JobDlpAiProbable.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobIDGardFailure = _schema.AddPureRelationElement("JobIDGardFailure", JobIDGard.GetRFLClassSchema(true), "ASIDGFailure", "");


        MemberSchema.JobIDGardFailure.Tags["gemini::generated"] = "true";
        MemberSchema.JobIDGardFailure.Tags["gemini::reftype"] = "single";
        MemberSchema.JobIDGardFailure.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobIDGardSuccess = _schema.AddPureRelationElement("JobIDGardSuccess", JobIDGard.GetRFLClassSchema(true), "ASIDGSuccess", "");


        MemberSchema.JobIDGardSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobIDGardSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobIDGardSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobPDFCryptError = _schema.AddPureRelationElement("JobPDFCryptError", JobPDFCrypt.GetRFLClassSchema(true), "ASError", "");


        MemberSchema.JobPDFCryptError.Tags["gemini::generated"] = "true";
        MemberSchema.JobPDFCryptError.Tags["gemini::reftype"] = "single";
        MemberSchema.JobPDFCryptError.Tags["gemini::reversereftype"] = "single";

        // The reverse member here is ASDone, the same name that JobSimpleAction uses below, but on
        // JobPDFCrypt.
        MemberSchema.JobPDFCryptSuccess = _schema.AddPureRelationElement("JobPDFCryptSuccess", JobPDFCrypt.GetRFLClassSchema(true), "ASDone", "");


        MemberSchema.JobPDFCryptSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobPDFCryptSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobPDFCryptSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobRichTextToMimeError = _schema.AddPureRelationElement("JobRichTextToMimeError", JobRichtextToMime.GetRFLClassSchema(true), "ASRichTextToMimeError", "");


        MemberSchema.JobRichTextToMimeError.Tags["gemini::generated"] = "true";
        MemberSchema.JobRichTextToMimeError.Tags["gemini::reftype"] = "single";
        MemberSchema.JobRichTextToMimeError.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobRichTextToMimeSuccess = _schema.AddPureRelationElement("JobRichTextToMimeSuccess", JobRichtextToMime.GetRFLClassSchema(true), "ASRichTextToMimeSuccess", "");


        MemberSchema.JobRichTextToMimeSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobRichTextToMimeSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobRichTextToMimeSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobSharepointFailure = _schema.AddPureRelationElement("JobSharepointFailure", JobSharePoint.GetRFLClassSchema(true), "ASSPFailure", "");


        MemberSchema.JobSharepointFailure.Tags["gemini::generated"] = "true";
        MemberSchema.JobSharepointFailure.Tags["gemini::reftype"] = "single";
        MemberSchema.JobSharepointFailure.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobSharepointSuccess = _schema.AddPureRelationElement("JobSharepointSuccess", JobSharePoint.GetRFLClassSchema(true), "ASSPSuccess", "");


        MemberSchema.JobSharepointSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobSharepointSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobSharepointSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobSimpleActionDone = _schema.AddPureRelationElement("JobSimpleActionDone", JobSimpleAction.GetRFLClassSchema(true), "ASDone", "");


        MemberSchema.JobSimpleActionDone.Tags["gemini::generated"] = "true";
        MemberSchema.JobSimpleActionDone.Tags["gemini::reftype"] = "single";
        MemberSchema.JobSimpleActionDone.Tags["gemini::reversereftype"] = "single";

        MemberSchema.JobTrailerSuccess = _schema.AddPureRelationElement("JobTrailerSuccess", JobTrailer.GetRFLClassSchema(true), "ASTrailerSuccess", "");


        MemberSchema.JobTrailerSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.JobTrailerSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.JobTrailerSuccess.Tags["gemini::reversereftype"] = "single";

        MemberSchema.RPost = _schema.AddPureRelationElement("RPost", JobRPost.GetRFLClassSchema(true), "ASRPostSuccess", "");


        MemberSchema.RPost.Tags["gemini::generated"] = "true";
        MemberSchema.RPost.Tags["gemini::reftype"] = "single";
        MemberSchema.RPost.Tags["gemini::reversereftype"] = "single";

        // The three JobRemoteProcess links use reverse members named ActionError, ActionRestricted
        // and ActionSuccess. They do not have the AS prefix used by the other members.
        MemberSchema.RemoteError = _schema.AddPureRelationElement("RemoteError", JobRemoteProcess.GetRFLClassSchema(true), "ActionError", "");


        MemberSchema.RemoteError.Tags["gemini::generated"] = "true";
        MemberSchema.RemoteError.Tags["gemini::reftype"] = "single";
        MemberSchema.RemoteError.Tags["gemini::reversereftype"] = "single";

        MemberSchema.RemoteRestricted = _schema.AddPureRelationElement("RemoteRestricted", JobRemoteProcess.GetRFLClassSchema(true), "ActionRestricted", "");


        MemberSchema.RemoteRestricted.Tags["gemini::generated"] = "true";
        MemberSchema.RemoteRestricted.Tags["gemini::reftype"] = "single";
        MemberSchema.RemoteRestricted.Tags["gemini::reversereftype"] = "single";

        MemberSchema.RemoteSuccess = _schema.AddPureRelationElement("RemoteSuccess", JobRemoteProcess.GetRFLClassSchema(true), "ActionSuccess", "");


        MemberSchema.RemoteSuccess.Tags["gemini::generated"] = "true";
        MemberSchema.RemoteSuccess.Tags["gemini::reftype"] = "single";
        MemberSchema.RemoteSuccess.Tags["gemini::reversereftype"] = "single";

        // The three spam levels are three separate reverse members on JobSpam. One spam job can
        // therefore point to up to three different sequences.
        MemberSchema.SpamHigh = _schema.AddPureRelationElement("SpamHigh", JobSpam.GetRFLClassSchema(true), "ASSpamHigh", "");


        MemberSchema.SpamHigh.Tags["gemini::generated"] = "true";
        MemberSchema.SpamHigh.Tags["gemini::reftype"] = "single";
        MemberSchema.SpamHigh.Tags["gemini::reversereftype"] = "single";

        MemberSchema.SpamLow = _schema.AddPureRelationElement("SpamLow", JobSpam.GetRFLClassSchema(true), "ASSpamLow", "");


        MemberSchema.SpamLow.Tags["gemini::generated"] = "true";
        MemberSchema.SpamLow.Tags["gemini::reftype"] = "single";
        MemberSchema.SpamLow.Tags["gemini::reversereftype"] = "single";

        MemberSchema.SpamMedium = _schema.AddPureRelationElement("SpamMedium", JobSpam.GetRFLClassSchema(true), "ASSpamMedium", "");


        MemberSchema.SpamMedium.Tags["gemini::generated"] = "true";
        MemberSchema.SpamMedium.Tags["gemini::reftype"] = "single";
        MemberSchema.SpamMedium.Tags["gemini::reversereftype"] = "single";

        MemberSchema.TestBase = _schema.AddPureRelationElement("TestBase", JobTestBase.GetRFLClassSchema(true), "ASTest", "");


        MemberSchema.TestBase.Tags["gemini::generated"] = "true";
        MemberSchema.TestBase.Tags["gemini::reftype"] = "single";
        MemberSchema.TestBase.Tags["gemini::reversereftype"] = "single";

        MemberSchema.UserRequest = _schema.AddPureRelationElement("UserRequest", JobUserRequest.GetRFLClassSchema(true), "ASUserRequest", "");


        MemberSchema.UserRequest.Tags["gemini::generated"] = "true";
        MemberSchema.UserRequest.Tags["gemini::reftype"] = "single";
        MemberSchema.UserRequest.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDChecker = _schema.AddPureRelationElement("WDChecker", JobWDChecker.GetRFLClassSchema(true), "ASCheckRestricted", "");


        MemberSchema.WDChecker.Tags["gemini::generated"] = "true";
        MemberSchema.WDChecker.Tags["gemini::reftype"] = "single";
        MemberSchema.WDChecker.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDFP = _schema.AddPureRelationElement("WDFP", JobWDFP.GetRFLClassSchema(true), "ASFPRestriction", "");


        MemberSchema.WDFP.Tags["gemini::generated"] = "true";
        MemberSchema.WDFP.Tags["gemini::reftype"] = "single";
        MemberSchema.WDFP.Tags["gemini::reversereftype"] = "single";

        // WDFPSize and WDMailSize both use a reverse member named ASSizeRestriction, but on
        // different target classes, JobWDFPSize and JobWDMailSize.
        MemberSchema.WDFPSize = _schema.AddPureRelationElement("WDFPSize", JobWDFPSize.GetRFLClassSchema(true), "ASSizeRestriction", "");


        MemberSchema.WDFPSize.Tags["gemini::generated"] = "true";
        MemberSchema.WDFPSize.Tags["gemini::reftype"] = "single";
        MemberSchema.WDFPSize.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDMailSize = _schema.AddPureRelationElement("WDMailSize", JobWDMailSize.GetRFLClassSchema(true), "ASSizeRestriction", "");


        MemberSchema.WDMailSize.Tags["gemini::generated"] = "true";
        MemberSchema.WDMailSize.Tags["gemini::reftype"] = "single";
        MemberSchema.WDMailSize.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDPDFPLoadError = _schema.AddPureRelationElement("WDPDFPLoadError", JobWDPdfProtect.GetRFLClassSchema(true), "ASPDFLoadError", "");


        MemberSchema.WDPDFPLoadError.Tags["gemini::generated"] = "true";
        MemberSchema.WDPDFPLoadError.Tags["gemini::reftype"] = "single";
        MemberSchema.WDPDFPLoadError.Tags["gemini::reversereftype"] = "single";

        // The four JobWDVirus outcomes are ASVirus, ASClean, ASCustom and ASDenied. Each is its
        // own reverse member, so they can each be linked independently.
        MemberSchema.WDVirus = _schema.AddPureRelationElement("WDVirus", JobWDVirus.GetRFLClassSchema(true), "ASVirus", "");


        MemberSchema.WDVirus.Tags["gemini::generated"] = "true";
        MemberSchema.WDVirus.Tags["gemini::reftype"] = "single";
        MemberSchema.WDVirus.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDVirusClean = _schema.AddPureRelationElement("WDVirusClean", JobWDVirus.GetRFLClassSchema(true), "ASClean", "");


        MemberSchema.WDVirusClean.Tags["gemini::generated"] = "true";
        MemberSchema.WDVirusClean.Tags["gemini::reftype"] = "single";
        MemberSchema.WDVirusClean.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDVirusCustom = _schema.AddPureRelationElement("WDVirusCustom", JobWDVirus.GetRFLClassSchema(true), "ASCustom", "");


        MemberSchema.WDVirusCustom.Tags["gemini::generated"] = "true";
        MemberSchema.WDVirusCustom.Tags["gemini::reftype"] = "single";
        MemberSchema.WDVirusCustom.Tags["gemini::reversereftype"] = "single";

        MemberSchema.WDVirusDenied = _schema.AddPureRelationElement("WDVirusDenied", JobWDVirus.GetRFLClassSchema(true), "ASDenied", "");


        MemberSchema.WDVirusDenied.Tags["gemini::generated"] = "true";
        MemberSchema.WDVirusDenied.Tags["gemini::reftype"] = "single";
        MemberSchema.WDVirusDenied.Tags["gemini::reversereftype"] = "single";

        // Set only after all member elements are added. If any addition throws before this line,
        // Complete stays false, and the next call without ignoreInitialization runs the whole
        // block again, starting from the first member.
        _schema.Complete = true;
      }
    }

    #endregion schema

    #endregion static

    #region public schema

    #region member schema

    /// <summary>
    /// Metaclass-Information about referenced members in class 'Gemini::ActionSequence'
    /// </summary>
    public new class MemberSchema : ActionBase.MemberSchema
    {
    /// <summary>
    /// default ctor
    /// </summary>
    public MemberSchema()
    {
    }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::LocationBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement ASLocation { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobAVAPI' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement AVAPI { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::ActionBase' cardinality 'multi' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement Action { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobArchive' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement ArchiveJobError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobArchive' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement ArchiveJobSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement BaseError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement BaseRestricted { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement BaseSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobBridgeGenericEP' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement BridgeGenericEP { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCWAddress' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CWAddress { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCWContent' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CWContent { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCWCreditCard' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CWCreditCard { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCWRecipientCount' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CWRecipientCount { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCWXBlock' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CWXBlock { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCoRE' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CoRE { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCrypt' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement Crypt { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCryptImport' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CryptImport { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCryptProImport' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement CryptProImportFailed { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobDCC' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement DCC { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobBridgeGenericEP' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobBridgeSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConnectWorkflow' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConWFFailure { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConnectWorkflow' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConWFSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConnections' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConnectionsFailure { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConnections' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConnectionsSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConvertBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConvertError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobConvertBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobConvertSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobCrypt' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobCryptSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobDLPAnalyse' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobDLPAnalyseUnrestricted { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobDLPAnalyse' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobDLPAnalyseWarning { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobDlpAi' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobDlpAiProbable { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobIDGard' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobIDGardFailure { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobIDGard' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobIDGardSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobPDFCrypt' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobPDFCryptError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobPDFCrypt' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobPDFCryptSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRichtextToMime' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobRichTextToMimeError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRichtextToMime' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobRichTextToMimeSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSharePoint' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobSharepointFailure { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSharePoint' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobSharepointSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSimpleAction' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobSimpleActionDone { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobTrailer' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement JobTrailerSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRPost' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement RPost { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRemoteProcess' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement RemoteError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRemoteProcess' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement RemoteRestricted { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobRemoteProcess' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement RemoteSuccess { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSpam' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement SpamHigh { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSpam' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement SpamLow { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobSpam' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement SpamMedium { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobTestBase' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement TestBase { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobUserRequest' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement UserRequest { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDChecker' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDChecker { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDFP' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDFP { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDFPSize' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDFPSize { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDMailSize' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDMailSize { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDPdfProtect' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDPDFPLoadError { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDVirus' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDVirus { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDVirus' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDVirusClean { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDVirus' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDVirusCustom { get; internal set; }
    /// <summary>
    ///  Schema information about reference: Target field '' type 'Gemini::JobWDVirus' cardinality 'single' reverse type 'single'
    /// </summary>
    public static SellenorRFLSchemaElement WDVirusDenied { get; internal set; }
    } // class MemberSchema

    #endregion member schema

    #endregion public schema

    #region Data Members

    #region localReferences


    /// <summary>
    /// Returns or sets the referenced LocationBase
    /// </summary>
    public LocationBase ASLocation
    {
      // This sequence stores no field for the link. The getter looks up the LocationBase whose
      // ASResend member refers to this sequence's ObjectID in DBContext. The result is null when
      // no such object exists.
      get
      {
        return Contexts.GetInstanceFrom<LocationBase>(DBContext, LocationBase.MemberSchema.ASResend, ObjectID);
      }
      // The link is owned by the other side. The setter first detaches the current holder when it
      // differs from the new value, then points the new value at this sequence. Setting null only
      // detaches the current holder. Assigning the object that is already linked skips the detach
      // and sets ASResend to this again.
      set
      {
        // The old holder is read before any change. Reading it after value.ASResend is set could
        // return the new object instead.
        LocationBase older = ASLocation;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASResend = null;
          }
        }
        if (value != null) 
        {
           value.ASResend = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobAVAPI
    /// </summary>
    public JobAVAPI AVAPI
    {
      // This getter and setter follow the same pattern as ASLocation. The link lives in
      // JobAVAPI.ASAvapiError, and this getter queries it by this sequence's ObjectID.
      get
      {
        return Contexts.GetInstanceFrom<JobAVAPI>(DBContext, JobAVAPI.MemberSchema.ASAvapiError, ObjectID);
      }
      set
      {
        JobAVAPI older = AVAPI;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASAvapiError = null;
          }
        }
        if (value != null) 
        {
           value.ASAvapiError = this;
        }
      }
    }

    #endregion localReferences

    #region collections 


    /// <summary>
    /// Returns or sets the referenced collection of ActionBase
    /// </summary>
    public SellenorDBCollection<ActionBase> Action
    {
      // Returns the ActionBase objects whose Sequence member refers to this sequence's ObjectID in
      // DBContext.
      get
      {
        return Contexts.GetInstances<ActionBase>(DBContext, ActionBase.MemberSchema.Sequence, ObjectID);
      }
      // MaintenanceMode.Set applies the given collection as the full membership of the Sequence
      // link for this ObjectID. ActionAdd and ActionRemove use Add and Remove on the same member
      // instead.
      set
      {
        Contexts.MaintainInstances<ActionBase>(DBContext, value, ActionBase.GetRFLClassSchema(true),
                                                  ActionBase.MemberSchema.Sequence, ObjectID, 
                                                  Contexts.MaintenanceMode.Set);
      }
    }
    /// <summary>
    /// Adds more objects to the collection of ActionBase
    /// </summary>
    public void ActionAdd(SellenorDBCollection<ActionBase> others)
    {
      // The class schema is passed with true, like in InitSchema, so the call does not trigger the
      // full ActionBase member setup.
      Contexts.MaintainInstances<ActionBase>(DBContext, others, ActionBase.GetRFLClassSchema(true),
                                                ActionBase.MemberSchema.Sequence, ObjectID, 
                                                Contexts.MaintenanceMode.Add);
    }
    /// <summary>
    /// Removes some objects from the collection of ActionBase
    /// </summary>
    public void ActionRemove(SellenorDBCollection<ActionBase> others)
    {
      Contexts.MaintainInstances<ActionBase>(DBContext, others, ActionBase.GetRFLClassSchema(true), 
                                                ActionBase.MemberSchema.Sequence, ObjectID, 
                                                Contexts.MaintenanceMode.Remove);
    }
    #endregion collections

    #region localSingleReferences


    /// <summary>
    /// Returns or sets the referenced JobArchive
    /// </summary>
    public JobArchive ArchiveJobError
    {
      // All single-link properties from here on follow the ASLocation pattern. The getter finds
      // the target object through its reverse member and this ObjectID. The setter clears that
      // member on the previous holder and sets it on the new one. Only the reverse member name and
      // the target class change between them.
      get
      {
        return Contexts.GetInstanceFrom<JobArchive>(DBContext, JobArchive.MemberSchema.ASError, ObjectID);
      }
      set
      {
        // The old value has to be captured before the new holder is set, because the getter reads
        // the same reverse member that the setter writes.
        JobArchive older = ArchiveJobError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASError = null;
          }
        }
        if (value != null) 
        {
           value.ASError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobArchive
    /// </summary>
    public JobArchive ArchiveJobSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobArchive>(DBContext, JobArchive.MemberSchema.ASSuccess, ObjectID);
      }
      set
      {
        JobArchive older = ArchiveJobSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobBase
    /// </summary>
    public JobBase BaseError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobBase>(DBContext, JobBase.MemberSchema.ASJobError, ObjectID);
      }
      set
      {
        JobBase older = BaseError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASJobError = null;
          }
        }
        if (value != null) 
        {
           value.ASJobError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobBase
    /// </summary>
    public JobBase BaseRestricted
    {
      get
      {
        return Contexts.GetInstanceFrom<JobBase>(DBContext, JobBase.MemberSchema.ASJobRestricted, ObjectID);
      }
      set
      {
        JobBase older = BaseRestricted;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASJobRestricted = null;
          }
        }
        if (value != null) 
        {
           value.ASJobRestricted = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobBase
    /// </summary>
    public JobBase BaseSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobBase>(DBContext, JobBase.MemberSchema.ASJobSuccessful, ObjectID);
      }
      set
      {
        JobBase older = BaseSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASJobSuccessful = null;
          }
        }
        if (value != null) 
        {
           value.ASJobSuccessful = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobBridgeGenericEP
    /// </summary>
    public JobBridgeGenericEP BridgeGenericEP
    {
      get
      {
        return Contexts.GetInstanceFrom<JobBridgeGenericEP>(DBContext, JobBridgeGenericEP.MemberSchema.ASBridgeRestriction, ObjectID);
      }
      set
      {
        JobBridgeGenericEP older = BridgeGenericEP;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASBridgeRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASBridgeRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCWAddress
    /// </summary>
    public JobCWAddress CWAddress
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCWAddress>(DBContext, JobCWAddress.MemberSchema.ASAddressRestriction, ObjectID);
      }
      set
      {
        JobCWAddress older = CWAddress;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASAddressRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASAddressRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCWContent
    /// </summary>
    public JobCWContent CWContent
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCWContent>(DBContext, JobCWContent.MemberSchema.ASContentRestriction, ObjectID);
      }
      set
      {
        JobCWContent older = CWContent;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASContentRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASContentRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCWCreditCard
    /// </summary>
    public JobCWCreditCard CWCreditCard
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCWCreditCard>(DBContext, JobCWCreditCard.MemberSchema.ASFound, ObjectID);
      }
      set
      {
        JobCWCreditCard older = CWCreditCard;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASFound = null;
          }
        }
        if (value != null) 
        {
           value.ASFound = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCWRecipientCount
    /// </summary>
    public JobCWRecipientCount CWRecipientCount
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCWRecipientCount>(DBContext, JobCWRecipientCount.MemberSchema.ASRecipientRestriction, ObjectID);
      }
      set
      {
        JobCWRecipientCount older = CWRecipientCount;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASRecipientRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASRecipientRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCWXBlock
    /// </summary>
    public JobCWXBlock CWXBlock
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCWXBlock>(DBContext, JobCWXBlock.MemberSchema.ASImageRestriction, ObjectID);
      }
      set
      {
        JobCWXBlock older = CWXBlock;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASImageRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASImageRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCoRE
    /// </summary>
    public JobCoRE CoRE
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCoRE>(DBContext, JobCoRE.MemberSchema.ASCoReRestriction, ObjectID);
      }
      set
      {
        JobCoRE older = CoRE;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCoReRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASCoReRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCrypt
    /// </summary>
    public JobCrypt Crypt
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCrypt>(DBContext, JobCrypt.MemberSchema.ASError, ObjectID);
      }
      set
      {
        JobCrypt older = Crypt;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASError = null;
          }
        }
        if (value != null) 
        {
           value.ASError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCryptImport
    /// </summary>
    public JobCryptImport CryptImport
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCryptImport>(DBContext, JobCryptImport.MemberSchema.ASSuccess, ObjectID);
      }
      set
      {
        JobCryptImport older = CryptImport;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCryptProImport
    /// </summary>
    public JobCryptProImport CryptProImportFailed
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCryptProImport>(DBContext, JobCryptProImport.MemberSchema.ASCryptProImportFailed, ObjectID);
      }
      set
      {
        JobCryptProImport older = CryptProImportFailed;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCryptProImportFailed = null;
          }
        }
        if (value != null) 
        {
           value.ASCryptProImportFailed = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobDCC
    /// </summary>
    public JobDCC DCC
    {
      get
      {
        return Contexts.GetInstanceFrom<JobDCC>(DBContext, JobDCC.MemberSchema.ASDCCRestriction, ObjectID);
      }
      set
      {
        JobDCC older = DCC;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDCCRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASDCCRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobBridgeGenericEP
    /// </summary>
    public JobBridgeGenericEP JobBridgeSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobBridgeGenericEP>(DBContext, JobBridgeGenericEP.MemberSchema.ASBridgeSuccess, ObjectID);
      }
      set
      {
        JobBridgeGenericEP older = JobBridgeSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASBridgeSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASBridgeSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConnectWorkflow
    /// </summary>
    public JobConnectWorkflow JobConWFFailure
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConnectWorkflow>(DBContext, JobConnectWorkflow.MemberSchema.ASConWFFailure, ObjectID);
      }
      set
      {
        JobConnectWorkflow older = JobConWFFailure;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASConWFFailure = null;
          }
        }
        if (value != null) 
        {
           value.ASConWFFailure = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConnectWorkflow
    /// </summary>
    public JobConnectWorkflow JobConWFSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConnectWorkflow>(DBContext, JobConnectWorkflow.MemberSchema.ASConWFSuccess, ObjectID);
      }
      set
      {
        JobConnectWorkflow older = JobConWFSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASConWFSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASConWFSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConnections
    /// </summary>
    public JobConnections JobConnectionsFailure
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConnections>(DBContext, JobConnections.MemberSchema.ASCONFailure, ObjectID);
      }
      set
      {
        JobConnections older = JobConnectionsFailure;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCONFailure = null;
          }
        }
        if (value != null) 
        {
           value.ASCONFailure = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConnections
    /// </summary>
    public JobConnections JobConnectionsSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConnections>(DBContext, JobConnections.MemberSchema.ASCONSuccess, ObjectID);
      }
      set
      {
        JobConnections older = JobConnectionsSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCONSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASCONSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConvertBase
    /// </summary>
    public JobConvertBase JobConvertError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConvertBase>(DBContext, JobConvertBase.MemberSchema.ASConvertError, ObjectID);
      }
      set
      {
        JobConvertBase older = JobConvertError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASConvertError = null;
          }
        }
        if (value != null) 
        {
           value.ASConvertError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobConvertBase
    /// </summary>
    public JobConvertBase JobConvertSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobConvertBase>(DBContext, JobConvertBase.MemberSchema.ASConvertSuccess, ObjectID);
      }
      set
      {
        JobConvertBase older = JobConvertSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASConvertSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASConvertSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobCrypt
    /// </summary>
    public JobCrypt JobCryptSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobCrypt>(DBContext, JobCrypt.MemberSchema.ASCryptSuccess, ObjectID);
      }
      set
      {
        JobCrypt older = JobCryptSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCryptSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASCryptSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobDLPAnalyse
    /// </summary>
    public JobDLPAnalyse JobDLPAnalyseUnrestricted
    {
      get
      {
        return Contexts.GetInstanceFrom<JobDLPAnalyse>(DBContext, JobDLPAnalyse.MemberSchema.ASDLPAUnrestricted, ObjectID);
      }
      set
      {
        JobDLPAnalyse older = JobDLPAnalyseUnrestricted;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDLPAUnrestricted = null;
          }
        }
        if (value != null) 
        {
           value.ASDLPAUnrestricted = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobDLPAnalyse
    /// </summary>
    public JobDLPAnalyse JobDLPAnalyseWarning
    {
      get
      {
        return Contexts.GetInstanceFrom<JobDLPAnalyse>(DBContext, JobDLPAnalyse.MemberSchema.ASDLPAWarning, ObjectID);
      }
      set
      {
        JobDLPAnalyse older = JobDLPAnalyseWarning;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDLPAWarning = null;
          }
        }
        if (value != null) 
        {
           value.ASDLPAWarning = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobDlpAi
    /// </summary>
    public JobDlpAi JobDlpAiProbable
    {
      get
      {
        return Contexts.GetInstanceFrom<JobDlpAi>(DBContext, JobDlpAi.MemberSchema.ASProbable, ObjectID);
      }
      set
      {
        JobDlpAi older = JobDlpAiProbable;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASProbable = null;
          }
        }
        if (value != null) 
        {
           value.ASProbable = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobIDGard
    /// </summary>
    public JobIDGard JobIDGardFailure
    {
      get
      {
        return Contexts.GetInstanceFrom<JobIDGard>(DBContext, JobIDGard.MemberSchema.ASIDGFailure, ObjectID);
      }
      set
      {
        JobIDGard older = JobIDGardFailure;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASIDGFailure = null;
          }
        }
        if (value != null) 
        {
           value.ASIDGFailure = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobIDGard
    /// </summary>
    public JobIDGard JobIDGardSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobIDGard>(DBContext, JobIDGard.MemberSchema.ASIDGSuccess, ObjectID);
      }
      set
      {
        JobIDGard older = JobIDGardSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASIDGSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASIDGSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobPDFCrypt
    /// </summary>
    public JobPDFCrypt JobPDFCryptError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobPDFCrypt>(DBContext, JobPDFCrypt.MemberSchema.ASError, ObjectID);
      }
      set
      {
        JobPDFCrypt older = JobPDFCryptError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASError = null;
          }
        }
        if (value != null) 
        {
           value.ASError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobPDFCrypt
    /// </summary>
    public JobPDFCrypt JobPDFCryptSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobPDFCrypt>(DBContext, JobPDFCrypt.MemberSchema.ASDone, ObjectID);
      }
      set
      {
        JobPDFCrypt older = JobPDFCryptSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDone = null;
          }
        }
        if (value != null) 
        {
           value.ASDone = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRichtextToMime
    /// </summary>
    public JobRichtextToMime JobRichTextToMimeError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRichtextToMime>(DBContext, JobRichtextToMime.MemberSchema.ASRichTextToMimeError, ObjectID);
      }
      set
      {
        JobRichtextToMime older = JobRichTextToMimeError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASRichTextToMimeError = null;
          }
        }
        if (value != null) 
        {
           value.ASRichTextToMimeError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRichtextToMime
    /// </summary>
    public JobRichtextToMime JobRichTextToMimeSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRichtextToMime>(DBContext, JobRichtextToMime.MemberSchema.ASRichTextToMimeSuccess, ObjectID);
      }
      set
      {
        JobRichtextToMime older = JobRichTextToMimeSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASRichTextToMimeSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASRichTextToMimeSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSharePoint
    /// </summary>
    public JobSharePoint JobSharepointFailure
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSharePoint>(DBContext, JobSharePoint.MemberSchema.ASSPFailure, ObjectID);
      }
      set
      {
        JobSharePoint older = JobSharepointFailure;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSPFailure = null;
          }
        }
        if (value != null) 
        {
           value.ASSPFailure = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSharePoint
    /// </summary>
    public JobSharePoint JobSharepointSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSharePoint>(DBContext, JobSharePoint.MemberSchema.ASSPSuccess, ObjectID);
      }
      set
      {
        JobSharePoint older = JobSharepointSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSPSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASSPSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSimpleAction
    /// </summary>
    public JobSimpleAction JobSimpleActionDone
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSimpleAction>(DBContext, JobSimpleAction.MemberSchema.ASDone, ObjectID);
      }
      set
      {
        JobSimpleAction older = JobSimpleActionDone;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDone = null;
          }
        }
        if (value != null) 
        {
           value.ASDone = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobTrailer
    /// </summary>
    public JobTrailer JobTrailerSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobTrailer>(DBContext, JobTrailer.MemberSchema.ASTrailerSuccess, ObjectID);
      }
      set
      {
        JobTrailer older = JobTrailerSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASTrailerSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASTrailerSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRPost
    /// </summary>
    public JobRPost RPost
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRPost>(DBContext, JobRPost.MemberSchema.ASRPostSuccess, ObjectID);
      }
      set
      {
        JobRPost older = RPost;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASRPostSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ASRPostSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRemoteProcess
    /// </summary>
    public JobRemoteProcess RemoteError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRemoteProcess>(DBContext, JobRemoteProcess.MemberSchema.ActionError, ObjectID);
      }
      set
      {
        JobRemoteProcess older = RemoteError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ActionError = null;
          }
        }
        if (value != null) 
        {
           value.ActionError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRemoteProcess
    /// </summary>
    public JobRemoteProcess RemoteRestricted
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRemoteProcess>(DBContext, JobRemoteProcess.MemberSchema.ActionRestricted, ObjectID);
      }
      set
      {
        JobRemoteProcess older = RemoteRestricted;
        if (older != value)
        {
          if (older != null) 
          {
             older.ActionRestricted = null;
          }
        }
        if (value != null) 
        {
           value.ActionRestricted = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobRemoteProcess
    /// </summary>
    public JobRemoteProcess RemoteSuccess
    {
      get
      {
        return Contexts.GetInstanceFrom<JobRemoteProcess>(DBContext, JobRemoteProcess.MemberSchema.ActionSuccess, ObjectID);
      }
      set
      {
        JobRemoteProcess older = RemoteSuccess;
        if (older != value)
        {
          if (older != null) 
          {
             older.ActionSuccess = null;
          }
        }
        if (value != null) 
        {
           value.ActionSuccess = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSpam
    /// </summary>
    public JobSpam SpamHigh
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSpam>(DBContext, JobSpam.MemberSchema.ASSpamHigh, ObjectID);
      }
      set
      {
        JobSpam older = SpamHigh;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSpamHigh = null;
          }
        }
        if (value != null) 
        {
           value.ASSpamHigh = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSpam
    /// </summary>
    public JobSpam SpamLow
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSpam>(DBContext, JobSpam.MemberSchema.ASSpamLow, ObjectID);
      }
      set
      {
        JobSpam older = SpamLow;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSpamLow = null;
          }
        }
        if (value != null) 
        {
           value.ASSpamLow = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobSpam
    /// </summary>
    public JobSpam SpamMedium
    {
      get
      {
        return Contexts.GetInstanceFrom<JobSpam>(DBContext, JobSpam.MemberSchema.ASSpamMedium, ObjectID);
      }
      set
      {
        JobSpam older = SpamMedium;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSpamMedium = null;
          }
        }
        if (value != null) 
        {
           value.ASSpamMedium = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobTestBase
    /// </summary>
    public JobTestBase TestBase
    {
      get
      {
        return Contexts.GetInstanceFrom<JobTestBase>(DBContext, JobTestBase.MemberSchema.ASTest, ObjectID);
      }
      set
      {
        JobTestBase older = TestBase;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASTest = null;
          }
        }
        if (value != null) 
        {
           value.ASTest = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobUserRequest
    /// </summary>
    public JobUserRequest UserRequest
    {
      get
      {
        return Contexts.GetInstanceFrom<JobUserRequest>(DBContext, JobUserRequest.MemberSchema.ASUserRequest, ObjectID);
      }
      set
      {
        JobUserRequest older = UserRequest;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASUserRequest = null;
          }
        }
        if (value != null) 
        {
           value.ASUserRequest = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDChecker
    /// </summary>
    public JobWDChecker WDChecker
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDChecker>(DBContext, JobWDChecker.MemberSchema.ASCheckRestricted, ObjectID);
      }
      set
      {
        JobWDChecker older = WDChecker;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCheckRestricted = null;
          }
        }
        if (value != null) 
        {
           value.ASCheckRestricted = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDFP
    /// </summary>
    public JobWDFP WDFP
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDFP>(DBContext, JobWDFP.MemberSchema.ASFPRestriction, ObjectID);
      }
      set
      {
        JobWDFP older = WDFP;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASFPRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASFPRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDFPSize
    /// </summary>
    public JobWDFPSize WDFPSize
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDFPSize>(DBContext, JobWDFPSize.MemberSchema.ASSizeRestriction, ObjectID);
      }
      set
      {
        JobWDFPSize older = WDFPSize;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSizeRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASSizeRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDMailSize
    /// </summary>
    public JobWDMailSize WDMailSize
    {
      get
      {
        // WDMailSize reads JobWDMailSize.ASSizeRestriction, while WDFPSize reads the member of the
        // same name on JobWDFPSize. Changing one does not touch the other.
        return Contexts.GetInstanceFrom<JobWDMailSize>(DBContext, JobWDMailSize.MemberSchema.ASSizeRestriction, ObjectID);
      }
      set
      {
        JobWDMailSize older = WDMailSize;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASSizeRestriction = null;
          }
        }
        if (value != null) 
        {
           value.ASSizeRestriction = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDPdfProtect
    /// </summary>
    public JobWDPdfProtect WDPDFPLoadError
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDPdfProtect>(DBContext, JobWDPdfProtect.MemberSchema.ASPDFLoadError, ObjectID);
      }
      set
      {
        JobWDPdfProtect older = WDPDFPLoadError;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASPDFLoadError = null;
          }
        }
        if (value != null) 
        {
           value.ASPDFLoadError = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDVirus
    /// </summary>
    public JobWDVirus WDVirus
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDVirus>(DBContext, JobWDVirus.MemberSchema.ASVirus, ObjectID);
      }
      set
      {
        JobWDVirus older = WDVirus;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASVirus = null;
          }
        }
        if (value != null) 
        {
           value.ASVirus = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDVirus
    /// </summary>
    public JobWDVirus WDVirusClean
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDVirus>(DBContext, JobWDVirus.MemberSchema.ASClean, ObjectID);
      }
      set
      {
        JobWDVirus older = WDVirusClean;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASClean = null;
          }
        }
        if (value != null) 
        {
           value.ASClean = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDVirus
    /// </summary>
    public JobWDVirus WDVirusCustom
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDVirus>(DBContext, JobWDVirus.MemberSchema.ASCustom, ObjectID);
      }
      set
      {
        JobWDVirus older = WDVirusCustom;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASCustom = null;
          }
        }
        if (value != null) 
        {
           value.ASCustom = this;
        }
      }
    }


    /// <summary>
    /// Returns or sets the referenced JobWDVirus
    /// </summary>
    public JobWDVirus WDVirusDenied
    {
      get
      {
        return Contexts.GetInstanceFrom<JobWDVirus>(DBContext, JobWDVirus.MemberSchema.ASDenied, ObjectID);
      }
      set
      {
        JobWDVirus older = WDVirusDenied;
        if (older != value)
        {
          if (older != null) 
          {
             older.ASDenied = null;
          }
        }
        if (value != null) 
        {
           value.ASDenied = this;
        }
      }
    }

    #endregion localSingleReferences


    #region rfl
    /** 
     * Attribute: <c>ClassSchema</c>
     * <p>
     * Meta-information about a class implementing the SellenorReflection  is stored 
     * statically in an instance of class SellenorRFLSchema. This statically
     * allocated class holds all relevant information to allow reflectional
     * access to implementing classes.
     * </p>
     */
    public static SellenorRFLSchema ClassSchema
    {
      get 
      {
        // Goes through full initialization. The first read builds and completes the schema,
        // including the ActionBase parent.
        return GetRFLClassSchema(false); 
      }
    }

    /** 
     * Attribute: <c>GetRFLClassSchema</c>
     * <p>
     * Meta-information about a class implementing the SellenorReflection  is stored 
     * statically in an instance of class SellenorRFLSchema. This statically
     * allocated class holds all relevant information to allow reflectional
     * access to implementing classes.
     * </p>
     */
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      // Runs initialization before returning. With true, the returned schema may exist while still
      // lacking its members and Parent.
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /** 
     * Attribute: <c>Schema</c>
     * <p>
     * Meta-information about a class implementing the SellenorReflection  is stored 
     * statically in an instance of class SellenorRFLSchema. This statically
     * allocated class holds all relevant information to allow reflectional
     * access to implementing classes.
     * </p>
     */
    public override SellenorRFLSchema Schema
    {
      get
      {
        // Returns the static field without running InitSchema. It is null if no call to
        // GetRFLClassSchema or ClassSchema has happened yet, and it may be incomplete if only
        // calls with true were made.
        return _schema;
      }
    }

    /// <summary>
    /// Creates a clone of this class to the needed depth
    /// </summary>
    public ActionSequence Clone()
    {
      // The cast holds because CloneRFL below always creates an ActionSequence.
      return (ActionSequence)CloneRFL();
    }

    /// <summary>
    /// Returns a copy of this object
    /// </summary>
    public override SellenorReflection CloneRFL()
    {
      // Copying is done by the copy constructor, which only passes the other object on to
      // ActionBase. The depth of the copy is decided there. This class adds no fields, since all
      // of its links are read from DBContext by ObjectID.
      return new ActionSequence(this);
    }

    /// <summary>
    /// Creates a new instance of this class
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
      // This is the factory handed to SellenorRFLSchema.Create in InitSchema. It produces an empty
      // instance through the default constructor.
      return new ActionSequence();
    }
    #endregion rfl

    #endregion Data Members

    #region constructor and destructor and finalizer
    /// <summary>generated</summary>
    public ActionSequence():base()
    {
    }
    /// <summary>generated</summary>
    public ActionSequence(ActionSequence other):base(other)
    {
    }

    #endregion constructor and destructor and finalizer




  } // class definition

} // namespace
