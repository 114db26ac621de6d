/*
 * Converts one TC.FPSlama entity, which may be any of several subtypes, into a JSON-serializable
 * object and back. FillAutomatically copies scalar settings and, for each reference member whose
 * schema key is in ImportReferenceHandling, builds either a lightweight _Ref reference object
 * (null entry) or a fully embedded copy (non-null entry). ExportToGeminiObject writes the scalars
 * back onto an entity, and ExportReferencedObjects hands references or embedded objects to
 * Services under the rules of ExportReferenceHandling. ProtectAutomatically and
 * UnprotectAutomatically pass only embedded copies to the data protector. Per-field ignore flags
 * let this class or a derived one block individual scalars in either direction.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini.Poco;
using System.Collections.Generic;

namespace TC.Poco
{
  /// <summary>
  /// The qualified TC.FPSlama used throughout is the database entity, while the unqualified FPSlama
  /// in generic arguments resolves to this class in TC.Poco. Each reference member exists twice, as
  /// an embedded object and as a _Ref reference object. The value stored under that member's schema
  /// key in ImportReferenceHandling or ExportReferenceHandling decides which of the pair is filled
  /// or written.
  /// </summary>
  public class FPSlama : SellenorDBEntityTC
  {
    /// <summary>
    /// NullValueHandling.Ignore on every field leaves null members out of the JSON, so after one
    /// FillAutomatically call on a new instance at most one of a field and its _Ref appears.
    /// WDPDFPArch is read only from a TC.FPSlamaWDPDFPArch entity whose handling entry is non-null,
    /// and on export it is written as a TC.JobWDPdfProtect.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase WDPDFPArch;
    /// <summary>
    /// Reference-only counterpart of WDPDFPArch, built instead of it when the schema key is present
    /// with a null entry. ExportReferencedObjects writes it back through SetSingleReference only in
    /// that same null-entry case.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject WDPDFPArch_Ref;
    /// <summary>
    /// Copied only from TC.FPSlamaSize entities. Null here means either that the entity is another
    /// subtype or that MaxSize_Gemini2Poco_Ignore blocked the copy. On export a null value leaves
    /// the entity's own MaxSize unchanged.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long? MaxSize;
    /// <summary>
    /// Its schema key is TC.FPSlamaSize.MemberSchema.Job rather than a key under TC.FPSlama, so
    /// handling entries must use that key. It is exported as a TC.JobWDFPSize.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase Job;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject Job_Ref;
    /// <summary>
    /// This and the other job members down to IBMCONJob each belong to one subtype of
    /// TC.FPSlamaAtta and are read only when the entity is that subtype. ConnectWFJob comes from
    /// TC.FPSlamaAttaWF and is exported as a TC.JobConnectWorkflow.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase ConnectWFJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject ConnectWFJob_Ref;
    /// <summary>
    /// Read from TC.FPSlamaAttaWDVirus and exported as TC.JobWDVirusFP. WDVirusSandboxJob below
    /// follows the same pattern, with TC.FPSlamaAttaWDSandbox as its source and
    /// TC.JobWDVirusSandbox as its entity type.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase WDVirusFP;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject WDVirusFP_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase WDVirusSandboxJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject WDVirusSandboxJob_Ref;
    /// <summary>
    /// Exported as TC.JobWDPdfProtect, the same entity type as WDPDFPArch. It is read from the
    /// TC.FPSlamaAttaWDPDFP subtype under its own schema key, so its handling entry is set
    /// separately from that of WDPDFPArch.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobPdfClean;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobPdfClean_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobCleanMacro;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobCleanMacro_Ref;
    /// <summary>
    /// Read from TC.FPSlamaAttaSP and written back as a TC.JobSharePoint. Like every subtype job,
    /// it stays null when ImportReferenceHandling has no entry for its key, even if the entity has
    /// a job set.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase SPJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject SPJob_Ref;
    /// <summary>
    /// One field shared by five entity subtypes: PdfC2, Safe, DLPRev, DLPCol and DLPAna.
    /// FillAutomatically reads it from whichever of them the entity is, and ExportToGeminiObject
    /// writes it to each of them that matches. A single ignore flag per direction therefore governs
    /// all five.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? AllMustMatchSlama;
    /// <summary>
    /// Exported as TC.JobPdfCrypt2. Its read sits in the same block as the AllMustMatchSlama copy
    /// for TC.FPSlamaAttaPdfC2, so the flag and the job come from the same cast.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobPdfCrypt2;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobPdfCrypt2_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobSafe;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobSafe_Ref;
    /// <summary>
    /// Read from TC.FPSlamaAttaIDG and exported as TC.JobIDGard. Unlike the DLP blocks below, the
    /// block for this subtype makes no AllMustMatchSlama copy.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase IDGJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject IDGJob_Ref;
    /// <summary>
    /// The three DLP jobs come from TC.FPSlamaAttaDLPRev, TC.FPSlamaAttaDLPCol and
    /// TC.FPSlamaAttaDLPAna. They are exported as TC.JobDLPReview, TC.JobDLPCollect and
    /// TC.JobDLPAnalyse respectively, each under its own key.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase DLPReviewJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject DLPReviewJob_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase DLPCollectJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject DLPCollectJob_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase DLPAnalyseJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject DLPAnalyseJob_Ref;
    /// <summary>
    /// Read from TC.FPSlamaAttaDecomp and exported as TC.JobDecompression. IBMCONJob below comes
    /// from TC.FPSlamaAttaCon and is exported as TC.JobConnections.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobDecomp;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobDecomp_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase IBMCONJob;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject IBMCONJob_Ref;
    /// <summary>
    /// This and the five attachment settings after it are copied from any TC.FPSlamaAtta entity,
    /// after all subtype-specific members. Each is guarded by its own Gemini2Poco ignore flag on
    /// the way in, and by its Poco2Gemini flag plus HasValue on the way out.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? IgnoreLinkedAttachments;
    /// <summary>
    /// Stored independently of UseAttachmentMaxSize. The limit and the switch are copied separately
    /// and are not compared here, so a limit may be present while the switch is false, or the
    /// reverse.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long? AttachmentSizeMax;
    /// <summary>
    /// No order between AttachmentSizeMin and AttachmentSizeMax is enforced in this class. For
    /// example, a minimum of 5000 with a maximum of 1000 is copied unchanged in both directions.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public long? AttachmentSizeMin;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? UseAttachmentMaxSize;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? UseAttachmentMinSize;
    /// <summary>
    /// Copied like the other attachment switches: from a TC.FPSlamaAtta entity only, and written
    /// back only when it has a value.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public bool? UseFileType;
    /// <summary>
    /// From here on the members belong to TC.FPSlama itself, so they are read and written for every
    /// entity regardless of subtype. JobWD is exported as a TC.JobWDFP, the same entity type as
    /// WDFPArch at the end of the list.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobWD;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobWD_Ref;
    /// <summary>
    /// JobCWArchive and JobCW are both exported as TC.JobCWContent, but under separate schema keys.
    /// Each therefore has its own handling entry, and one can be embedded while the other stays a
    /// reference.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobCWArchive;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobCWArchive_Ref;
    /// <summary>
    /// External-program members use ExternalProgram and its ReferenceObject rather than JobBase.
    /// EPCrypt is exported as TC.EPCrypt and EPPGP as TC.EPPGP.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram EPCrypt;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram.ReferenceObject EPCrypt_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram EPPGP;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram.ReferenceObject EPPGP_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobCW;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobCW_Ref;
    /// <summary>
    /// Exported as TC.JobConvertBase. The embedded copy is a plain TC.Poco.JobBase whatever the
    /// concrete job type is, because FillAutomatically creates that type for every job member.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobConvert;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobConvert_Ref;
    /// <summary>
    /// The two list members are the only ones whose handling entries the constructor seeds, with
    /// null. By default they therefore import as FingerprintsNeg_Ref, and this embedded list stays
    /// null. FillAutomatically replaces the whole list rather than appending to it.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<FingerPrint> FingerprintsNeg;
    /// <summary>
    /// Holds one ReferenceObject per source item, in source order, so a source of 3 fingerprints
    /// yields 3 entries. An empty source list leaves this field at its previous value, which is
    /// null on a new instance.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<FingerPrint.ReferenceObject> FingerprintsNeg_Ref;
    /// <summary>
    /// Handled exactly like FingerprintsNeg but under its own schema key. It is exported through
    /// SetMultiObject or SetMultiReference as TC.FingerPrint entities.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<FingerPrint> FingerprintsPos;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public List<FingerPrint.ReferenceObject> FingerprintsPos_Ref;
    /// <summary>
    /// JobCWCCArchive and JobCWCCSelect are both exported as TC.JobCWCreditCard, each under its own
    /// schema key and with its own handling entry.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobCWCCArchive;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobCWCCArchive_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobCWCCSelect;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobCWCCSelect_Ref;
    /// <summary>
    /// Exported as TC.JobSimpleAction. The entity type is fixed by the generic argument in
    /// ExportReferencedObjects, not by the field name.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase JobRegEx;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject JobRegEx_Ref;
    /// <summary>
    /// CryptImportConfCert and CryptImportConfPGP both use CryptProImportConf and are both exported
    /// as TC.CryptProImportConf. They differ only in schema key, so each is embedded or referenced
    /// independently.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public CryptProImportConf CryptImportConfCert;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public CryptProImportConf.ReferenceObject CryptImportConfCert_Ref;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public CryptProImportConf CryptImportConfPGP;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public CryptProImportConf.ReferenceObject CryptImportConfPGP_Ref;
    /// <summary>
    /// Exported as TC.EPPGP2, not as TC.EPPGP like EPPGP. The two external-program members
    /// therefore map to different entity types even though both fields are ExternalProgram.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram EPPGPSync;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public ExternalProgram.ReferenceObject EPPGPSync_Ref;
    /// <summary>
    /// Belongs to TC.FPSlama itself, unlike WDPDFPArch, which needs the TC.FPSlamaWDPDFPArch
    /// subtype. It is exported as TC.JobWDFP and processed last in every method.
    /// </summary>
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase WDFPArch;
    [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
    public JobBase.ReferenceObject WDFPArch_Ref;

    /// <summary>
    /// Both dictionaries receive a null entry for the two fingerprint lists. A present-but-null
    /// entry selects reference handling, whereas an absent key would make FillAutomatically and
    /// ExportReferencedObjects skip the lists entirely.
    /// </summary>
    public FPSlama() : base()
    {
      // Create default entries for non-lived objects
      ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] = null;
      ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] = null;
      // The export side gets the same null entries. Unless a caller replaces them,
      // ExportReferencedObjects writes FingerprintsNeg_Ref and FingerprintsPos_Ref through
      // SetMultiReference and never reads the embedded lists.
      ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] = null;
      ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] = null;

    }

    /// <summary>
    /// Never refuses creation: msg is set to null and true is returned whatever the object holds.
    /// This override validates none of the fields.
    /// </summary>
    public override bool CanCreate(out string msg)
    {
      msg = null;
      return true;
    }

    /// <summary>
    /// Fills this object from entity e. An entity that is not a TC.FPSlama makes the cast throw
    /// InvalidCastException. Base members come first, then members grouped by the subtype that
    /// declares them, then those of TC.FPSlama itself. For every reference member: no key in
    /// ImportReferenceHandling means skip; a null source value means skip; a null entry builds a
    /// _Ref; a non-null entry builds an embedded copy filled with noid and that entry. Skipped
    /// fields keep the value they already had.
    /// </summary>
    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
    {
      var gem = (TC.FPSlama)e;

      // The base class is filled before any member of this type and receives the same noid flag.
      base.FillAutomatically(gem, noid);

      //apply nested references
      
      {
        // Subtype test. For any entity that is not a TC.FPSlamaWDPDFPArch the cast yields null,
        // and both WDPDFPArch fields are left untouched.
        var member = gem as TC.FPSlamaWDPDFPArch;
        if (member != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
        {
          var gemRef = member.WDPDFPArch;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch];
            // Worked case: with the WDPDFPArch key mapped to null, only WDPDFPArch_Ref is built
            // from the entity's job. With the key mapped to a handling object, WDPDFPArch is built
            // instead, and that same object and noid are passed to FillEmbedded.
            if (refHandling == null)
            {
              WDPDFPArch_Ref = new TC.Poco.JobBase.ReferenceObject();
              WDPDFPArch_Ref.Fill(gemRef);
            }
            else
            {
              WDPDFPArch = new TC.Poco.JobBase();
              WDPDFPArch.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
//Special
            {
              // MaxSize and Job are read through the same TC.FPSlamaSize cast. The scalar copy is
              // gated only by its ignore flag and the job only by its key, so
              // DeactivateAllGemini2Poco stops MaxSize while Job still imports when its key is
              // present.
              var member = gem as TC.FPSlamaSize;
              if (member != null)
              {
                if (!MaxSize_Gemini2Poco_Ignore)
                {
                  MaxSize = member.MaxSize;
                }
      // Here the key check is nested inside the subtype check rather than combined with it. The
      // effect is the same: Job is considered only for TC.FPSlamaSize entities.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
      {
          var gemRef = member.Job;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job];
            if (refHandling == null)
            {
              Job_Ref = new TC.Poco.JobBase.ReferenceObject();
              Job_Ref.Fill(gemRef);
            }
            else
            {
              Job = new TC.Poco.JobBase();
              Job.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
              }
            }
      { var member = gem as TC.FPSlamaAtta;
        // Every subtype cast that follows sits inside this TC.FPSlamaAtta check, so those casts
        // are tried only for TC.FPSlamaAtta entities. The inner casts use member2, so member keeps
        // the TC.FPSlamaAtta view needed for the attachment settings at the end of the block.
        if (member != null)
        {
      { var member2 = gem as TC.FPSlamaAttaWF;
        // Tests the subtype and the key together. A missing key and a non-matching subtype both
        // skip ConnectWFJob in the same way.
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
        {
          var gemRef = member2.ConnectWFJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob];
            if (refHandling == null)
            {
              ConnectWFJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              ConnectWFJob_Ref.Fill(gemRef);
            }
            else
            {
              ConnectWFJob = new TC.Poco.JobBase();
              ConnectWFJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaWDVirus;
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
        {
          var gemRef = member2.WDVirusFP;
          // A null WDVirusFP on the entity leaves both POCO fields as they were instead of
          // clearing them, so a reused instance can keep a job from an earlier fill.
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP];
            if (refHandling == null)
            {
              WDVirusFP_Ref = new TC.Poco.JobBase.ReferenceObject();
              WDVirusFP_Ref.Fill(gemRef);
            }
            else
            {
              WDVirusFP = new TC.Poco.JobBase();
              WDVirusFP.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaWDSandbox;
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
        {
          var gemRef = member2.WDVirusSandboxJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob];
            if (refHandling == null)
            {
              WDVirusSandboxJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              WDVirusSandboxJob_Ref.Fill(gemRef);
            }
            else
            {
              WDVirusSandboxJob = new TC.Poco.JobBase();
              WDVirusSandboxJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaWDPDFP;
        // The source member is JobPdfClean on TC.FPSlamaAttaWDPDFP. The embedded copy is still
        // built as a plain TC.Poco.JobBase.
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
        {
          var gemRef = member2.JobPdfClean;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean];
            if (refHandling == null)
            {
              JobPdfClean_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobPdfClean_Ref.Fill(gemRef);
            }
            else
            {
              JobPdfClean = new TC.Poco.JobBase();
              JobPdfClean.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaWDMacro;
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
        {
          var gemRef = member2.JobCleanMacro;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro];
            if (refHandling == null)
            {
              JobCleanMacro_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobCleanMacro_Ref.Fill(gemRef);
            }
            else
            {
              JobCleanMacro = new TC.Poco.JobBase();
              JobCleanMacro.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaSP;
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
        {
          var gemRef = member2.SPJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob];
            if (refHandling == null)
            {
              SPJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              SPJob_Ref.Fill(gemRef);
            }
            else
            {
              SPJob = new TC.Poco.JobBase();
              SPJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      {
        // First of five blocks that copy AllMustMatchSlama before importing their own job. That
        // scalar copy is gated only by AllMustMatchSlama_Gemini2Poco_Ignore, not by any handling
        // entry.
        var member2 = gem as TC.FPSlamaAttaPdfC2;
        if (member2 != null)
        {
                if (!AllMustMatchSlama_Gemini2Poco_Ignore)
                {
                  // If the entity matched more than one of the five AllMustMatchSlama subtypes,
                  // each matching block would assign again. The value from the last of PdfC2,
                  // Safe, DLPRev, DLPCol and DLPAna would then remain.
                  AllMustMatchSlama = member2.AllMustMatchSlama;
                }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
      {
          var gemRef = member2.JobPdfCrypt2;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2];
            if (refHandling == null)
            {
              JobPdfCrypt2_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobPdfCrypt2_Ref.Fill(gemRef);
            }
            else
            {
              JobPdfCrypt2 = new TC.Poco.JobBase();
              JobPdfCrypt2.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
        }
      }
      {
        // Same shape as the PdfC2 block: AllMustMatchSlama is copied first, then JobSafe is
        // imported under its own key.
        var member2 = gem as TC.FPSlamaAttaSafe;
        if (member2 != null)
        {
                if (!AllMustMatchSlama_Gemini2Poco_Ignore)
                {
                  AllMustMatchSlama = member2.AllMustMatchSlama;
                }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
      {
          var gemRef = member2.JobSafe;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe];
            if (refHandling == null)
            {
              JobSafe_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobSafe_Ref.Fill(gemRef);
            }
            else
            {
              JobSafe = new TC.Poco.JobBase();
              JobSafe.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaIDG;
        // No AllMustMatchSlama copy here; the key and the subtype are tested together, as in the
        // other job-only blocks.
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
        {
          var gemRef = member2.IDGJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob];
            if (refHandling == null)
            {
              IDGJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              IDGJob_Ref.Fill(gemRef);
            }
            else
            {
              IDGJob = new TC.Poco.JobBase();
              IDGJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      {
        // Each of the three DLP blocks repeats the AllMustMatchSlama copy and then imports its
        // job. The blocks are independent, so reordering them changes only which assignment of
        // AllMustMatchSlama comes last.
        var member2 = gem as TC.FPSlamaAttaDLPRev;
        if (member2 != null)
        {
                if (!AllMustMatchSlama_Gemini2Poco_Ignore)
                {
                  AllMustMatchSlama = member2.AllMustMatchSlama;
                }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
      {
          var gemRef = member2.DLPReviewJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob];
            if (refHandling == null)
            {
              DLPReviewJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              DLPReviewJob_Ref.Fill(gemRef);
            }
            else
            {
              DLPReviewJob = new TC.Poco.JobBase();
              DLPReviewJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
        }
      }
      {
        var member2 = gem as TC.FPSlamaAttaDLPCol;
        if (member2 != null)
        {
                if (!AllMustMatchSlama_Gemini2Poco_Ignore)
                {
                  AllMustMatchSlama = member2.AllMustMatchSlama;
                }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
      {
          var gemRef = member2.DLPCollectJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob];
            if (refHandling == null)
            {
              DLPCollectJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              DLPCollectJob_Ref.Fill(gemRef);
            }
            else
            {
              DLPCollectJob = new TC.Poco.JobBase();
              DLPCollectJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
        }
      }
      {
        var member2 = gem as TC.FPSlamaAttaDLPAna;
        if (member2 != null)
        {
                if (!AllMustMatchSlama_Gemini2Poco_Ignore)
                {
                  AllMustMatchSlama = member2.AllMustMatchSlama;
                }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
      {
          var gemRef = member2.DLPAnalyseJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob];
            if (refHandling == null)
            {
              DLPAnalyseJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              DLPAnalyseJob_Ref.Fill(gemRef);
            }
            else
            {
              DLPAnalyseJob = new TC.Poco.JobBase();
              DLPAnalyseJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaDecomp;
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
        {
          var gemRef = member2.JobDecomp;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp];
            if (refHandling == null)
            {
              JobDecomp_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobDecomp_Ref.Fill(gemRef);
            }
            else
            {
              JobDecomp = new TC.Poco.JobBase();
              JobDecomp.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaCon;
        // IBMCONJob is the last subtype-specific job. After this block, the code returns to the
        // TC.FPSlamaAtta view for the scalar attachment settings.
        if (member2 != null && ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
        {
          var gemRef = member2.IBMCONJob;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob];
            if (refHandling == null)
            {
              IBMCONJob_Ref = new TC.Poco.JobBase.ReferenceObject();
              IBMCONJob_Ref.Fill(gemRef);
            }
            else
            {
              IBMCONJob = new TC.Poco.JobBase();
              IBMCONJob.FillEmbedded(gemRef, noid, refHandling);
            }
          }
        }
      }
                // These six attachment settings are read from member, the TC.FPSlamaAtta view,
                // after all subtype blocks. Each copy is skipped only when its own ignore flag is
                // set, and otherwise the entity value is taken as it is.
                if (!IgnoreLinkedAttachments_Gemini2Poco_Ignore)
                {
                  IgnoreLinkedAttachments = member.IgnoreLinkedAttachments;
                }
                // AttachmentSizeMax and AttachmentSizeMin are copied with no range check, so
                // negative values or a minimum above the maximum pass through unchanged.
                if (!AttachmentSizeMax_Gemini2Poco_Ignore)
                {
                  AttachmentSizeMax = member.AttachmentSizeMax;
                }
                if (!AttachmentSizeMin_Gemini2Poco_Ignore)
                {
                  AttachmentSizeMin = member.AttachmentSizeMin;
                }
                if (!UseAttachmentMaxSize_Gemini2Poco_Ignore)
                {
                  UseAttachmentMaxSize = member.UseAttachmentMaxSize;
                }
                if (!UseAttachmentMinSize_Gemini2Poco_Ignore)
                {
                  UseAttachmentMinSize = member.UseAttachmentMinSize;
                }
                if (!UseFileType_Gemini2Poco_Ignore)
                {
                  UseFileType = member.UseFileType;
                }
        }
      }
      // Members of TC.FPSlama itself need no subtype cast and are read from gem for every entity.
      // Their keys live under TC.FPSlama.MemberSchema.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
          var gemRef = gem.JobWD;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobWD];
            if (refHandling == null)
            {
              JobWD_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobWD_Ref.Fill(gemRef);
            }
            else
            {
              JobWD = new TC.Poco.JobBase();
              JobWD.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
          var gemRef = gem.JobCWArchive;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive];
            if (refHandling == null)
            {
              JobCWArchive_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobCWArchive_Ref.Fill(gemRef);
            }
            else
            {
              JobCWArchive = new TC.Poco.JobBase();
              JobCWArchive.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      // EPCrypt builds ExternalProgram objects instead of JobBase. Otherwise the rule is the same,
      // and the embedded copy again receives noid and the handling entry.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
          var gemRef = gem.EPCrypt;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt];
            if (refHandling == null)
            {
              EPCrypt_Ref = new TC.Poco.ExternalProgram.ReferenceObject();
              EPCrypt_Ref.Fill(gemRef);
            }
            else
            {
              EPCrypt = new TC.Poco.ExternalProgram();
              EPCrypt.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
          var gemRef = gem.EPPGP;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP];
            if (refHandling == null)
            {
              EPPGP_Ref = new TC.Poco.ExternalProgram.ReferenceObject();
              EPPGP_Ref.Fill(gemRef);
            }
            else
            {
              EPPGP = new TC.Poco.ExternalProgram();
              EPPGP.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
          var gemRef = gem.JobCW;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCW];
            if (refHandling == null)
            {
              JobCW_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobCW_Ref.Fill(gemRef);
            }
            else
            {
              JobCW = new TC.Poco.JobBase();
              JobCW.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
          var gemRef = gem.JobConvert;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert];
            if (refHandling == null)
            {
              JobConvert_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobConvert_Ref.Fill(gemRef);
            }
            else
            {
              JobConvert = new TC.Poco.JobBase();
              JobConvert.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      // The fingerprint lists use the same key check but test Count instead of null. With the
      // constructor's null entry and 2 source items, FingerprintsNeg_Ref ends up with 2 reference
      // objects. With 0 items, neither list field is assigned.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
      {
        var gemRef = gem.FingerprintsNeg;
        if (gemRef.Count > 0)
        {
              var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg];
              if (refHandling == null)
              {
                // A new list is created on each call, so items from an earlier fill are discarded
                // rather than merged.
                FingerprintsNeg_Ref = new List<TC.Poco.FingerPrint.ReferenceObject>();
                foreach (var gemRelatedObject in gemRef)
                {
                  TC.Poco.FingerPrint.ReferenceObject refObject = new TC.Poco.FingerPrint.ReferenceObject();
                  refObject.Fill(gemRelatedObject);
                  FingerprintsNeg_Ref.Add(refObject);
                }
              }
              else
              {
                // Embedded path: each item becomes a TC.Poco.FingerPrint filled with the list's
                // single handling entry, so all items of one list are embedded the same way.
                FingerprintsNeg = new List<TC.Poco.FingerPrint>();
                foreach (var gemRelatedObject in gemRef)
                {
                  TC.Poco.FingerPrint pocObject = new TC.Poco.FingerPrint();
                  pocObject.FillEmbedded(gemRelatedObject, noid, refHandling);
                  FingerprintsNeg.Add(pocObject);
                }
              }
        }
      }
      // Identical to the FingerprintsNeg block, but with a separate key and a separate handling
      // entry.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
      {
        var gemRef = gem.FingerprintsPos;
        if (gemRef.Count > 0)
        {
              var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos];
              if (refHandling == null)
              {
                FingerprintsPos_Ref = new List<TC.Poco.FingerPrint.ReferenceObject>();
                foreach (var gemRelatedObject in gemRef)
                {
                  TC.Poco.FingerPrint.ReferenceObject refObject = new TC.Poco.FingerPrint.ReferenceObject();
                  refObject.Fill(gemRelatedObject);
                  FingerprintsPos_Ref.Add(refObject);
                }
              }
              else
              {
                FingerprintsPos = new List<TC.Poco.FingerPrint>();
                foreach (var gemRelatedObject in gemRef)
                {
                  TC.Poco.FingerPrint pocObject = new TC.Poco.FingerPrint();
                  pocObject.FillEmbedded(gemRelatedObject, noid, refHandling);
                  FingerprintsPos.Add(pocObject);
                }
              }
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
          var gemRef = gem.JobCWCCArchive;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive];
            if (refHandling == null)
            {
              JobCWCCArchive_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobCWCCArchive_Ref.Fill(gemRef);
            }
            else
            {
              JobCWCCArchive = new TC.Poco.JobBase();
              JobCWCCArchive.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
          var gemRef = gem.JobCWCCSelect;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect];
            if (refHandling == null)
            {
              JobCWCCSelect_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobCWCCSelect_Ref.Fill(gemRef);
            }
            else
            {
              JobCWCCSelect = new TC.Poco.JobBase();
              JobCWCCSelect.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
          var gemRef = gem.JobRegEx;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx];
            if (refHandling == null)
            {
              JobRegEx_Ref = new TC.Poco.JobBase.ReferenceObject();
              JobRegEx_Ref.Fill(gemRef);
            }
            else
            {
              JobRegEx = new TC.Poco.JobBase();
              JobRegEx.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      // Builds CryptProImportConf objects. It is keyed separately from CryptImportConfPGP below,
      // so the two can be handled differently.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
          var gemRef = gem.CryptImportConfCert;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert];
            if (refHandling == null)
            {
              CryptImportConfCert_Ref = new TC.Poco.CryptProImportConf.ReferenceObject();
              CryptImportConfCert_Ref.Fill(gemRef);
            }
            else
            {
              CryptImportConfCert = new TC.Poco.CryptProImportConf();
              CryptImportConfCert.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
          var gemRef = gem.CryptImportConfPGP;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP];
            if (refHandling == null)
            {
              CryptImportConfPGP_Ref = new TC.Poco.CryptProImportConf.ReferenceObject();
              CryptImportConfPGP_Ref.Fill(gemRef);
            }
            else
            {
              CryptImportConfPGP = new TC.Poco.CryptProImportConf();
              CryptImportConfPGP.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
          var gemRef = gem.EPPGPSync;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync];
            if (refHandling == null)
            {
              EPPGPSync_Ref = new TC.Poco.ExternalProgram.ReferenceObject();
              EPPGPSync_Ref.Fill(gemRef);
            }
            else
            {
              EPPGPSync = new TC.Poco.ExternalProgram();
              EPPGPSync.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
      // WDFPArch is imported last. Each top-level block writes only its own pair of fields, so the
      // order of these blocks does not change the result.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
          var gemRef = gem.WDFPArch;
          if (gemRef != null)
          {
//Global
            var refHandling = ImportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch];
            if (refHandling == null)
            {
              WDFPArch_Ref = new TC.Poco.JobBase.ReferenceObject();
              WDFPArch_Ref.Fill(gemRef);
            }
            else
            {
              WDFPArch = new TC.Poco.JobBase();
              WDFPArch.FillEmbedded(gemRef, noid, refHandling);
            }
          }
      }
    }


    /// <summary>
    /// Runs the data protector over embedded objects only, never over _Ref objects or scalar
    /// fields. ImportReferenceHandling is checked first for each member: if it holds the key,
    /// protection runs only when that entry is non-null, and ExportReferenceHandling is not
    /// consulted at all. Only when the import side lacks the key can a non-null export entry enable
    /// protection. No subtype cast is made; a null field is skipped by the ?. call.
    /// </summary>
    protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
    {
//Global
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
      {
        // Worked case: the import entry is present and null while the export entry is non-null.
        // The import branch is taken, finds null, and WDPDFPArch is not protected even though
        // export handling would embed it.
        if (ImportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch] != null)
        {
          WDPDFPArch?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
      {
        if (ExportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch] != null)
        {
          WDPDFPArch?.Protect(dataProtector);
        }
      }

//Special
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
      {
        // Job is looked up under the FPSlamaSize schema key in both dictionaries. If neither
        // dictionary holds that key, Job is not protected even when it is set.
        if (ImportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job] != null)
        {
          Job?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
      {
        if (ExportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job] != null)
        {
          Job?.Protect(dataProtector);
        }
      }
//Global
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob] != null)
        {
          ConnectWFJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob] != null)
        {
          ConnectWFJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP] != null)
        {
          WDVirusFP?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP] != null)
        {
          WDVirusFP?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob] != null)
        {
          WDVirusSandboxJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob] != null)
        {
          WDVirusSandboxJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean] != null)
        {
          JobPdfClean?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean] != null)
        {
          JobPdfClean?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro] != null)
        {
          JobCleanMacro?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro] != null)
        {
          JobCleanMacro?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob] != null)
        {
          SPJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob] != null)
        {
          SPJob?.Protect(dataProtector);
        }
      }
      // AllMustMatchSlama has no protection step; only the job objects of these subtypes are
      // passed to the protector.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2] != null)
        {
          JobPdfCrypt2?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2] != null)
        {
          JobPdfCrypt2?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe] != null)
        {
          JobSafe?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe] != null)
        {
          JobSafe?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob] != null)
        {
          IDGJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob] != null)
        {
          IDGJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob] != null)
        {
          DLPReviewJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob] != null)
        {
          DLPReviewJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob] != null)
        {
          DLPCollectJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob] != null)
        {
          DLPCollectJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob] != null)
        {
          DLPAnalyseJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob] != null)
        {
          DLPAnalyseJob?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp] != null)
        {
          JobDecomp?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp] != null)
        {
          JobDecomp?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob] != null)
        {
          IBMCONJob?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob] != null)
        {
          IBMCONJob?.Protect(dataProtector);
        }
      }
      // Top-level members go through the same import-then-export test, using keys from
      // TC.FPSlama.MemberSchema.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobWD] != null)
        {
          JobWD?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobWD] != null)
        {
          JobWD?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive] != null)
        {
          JobCWArchive?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive] != null)
        {
          JobCWArchive?.Protect(dataProtector);
        }
      }
      // ExternalProgram members are protected through their own Protect method, which receives the
      // same protector instance as the jobs.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt] != null)
        {
          EPCrypt?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt] != null)
        {
          EPCrypt?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP] != null)
        {
          EPPGP?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP] != null)
        {
          EPPGP?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCW] != null)
        {
          JobCW?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCW] != null)
        {
          JobCW?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert] != null)
        {
          JobConvert?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert] != null)
        {
          JobConvert?.Protect(dataProtector);
        }
      }
      // Each list is checked for null before the handling test because the loop needs a list. Each
      // element is still null-checked, so a null entry inside the list is skipped rather than
      // throwing.
      if (FingerprintsNeg != null)
      {
        if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
        {
          if (ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] != null)
          {
            foreach (var pocObject in FingerprintsNeg)
            {
              pocObject?.Protect(dataProtector);
            }
          }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
        {
          if (ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] != null)
          {
            foreach (var pocObject in FingerprintsNeg)
            {
              pocObject?.Protect(dataProtector);
            }
          }
        }
      }
      // With the constructor's null entries in both dictionaries, neither fingerprint list is
      // protected unless a caller stores a non-null handling object under its key.
      if (FingerprintsPos != null)
      {
        if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
        {
          if (ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] != null)
          {
            foreach (var pocObject in FingerprintsPos)
            {
              pocObject?.Protect(dataProtector);
            }
          }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
        {
          if (ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] != null)
          {
            foreach (var pocObject in FingerprintsPos)
            {
              pocObject?.Protect(dataProtector);
            }
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive] != null)
        {
          JobCWCCArchive?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive] != null)
        {
          JobCWCCArchive?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect] != null)
        {
          JobCWCCSelect?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect] != null)
        {
          JobCWCCSelect?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx] != null)
        {
          JobRegEx?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx] != null)
        {
          JobRegEx?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert] != null)
        {
          CryptImportConfCert?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert] != null)
        {
          CryptImportConfCert?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP] != null)
        {
          CryptImportConfPGP?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP] != null)
        {
          CryptImportConfPGP?.Protect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync] != null)
        {
          EPPGPSync?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync] != null)
        {
          EPPGPSync?.Protect(dataProtector);
        }
      }
      // WDFPArch is handled last. The members are processed independently, so their order here
      // does not matter.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch] != null)
        {
          WDFPArch?.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch] != null)
        {
          WDFPArch?.Protect(dataProtector);
        }
      }
    }

    /// <summary>
    /// Mirrors ProtectAutomatically: the same members, the same import-first test and the same null
    /// skips, calling Unprotect instead of Protect. Only the conditions tie the two methods
    /// together, so if the handling entries change between the two calls, a member can be protected
    /// and not unprotected, or the reverse.
    /// </summary>
    protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
    {
//Global
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
      {
        // Worked case: the import key is absent, the export entry is non-null and WDPDFPArch is
        // set. The else branch runs and WDPDFPArch is unprotected.
        if (ImportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch] != null)
        {
          WDPDFPArch?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
      {
        if (ExportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch] != null)
        {
          WDPDFPArch?.Unprotect(dataProtector);
        }
      }

//Special
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
      {
        if (ImportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job] != null)
        {
          Job?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
      {
        if (ExportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job] != null)
        {
          Job?.Unprotect(dataProtector);
        }
      }
//Global
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob] != null)
        {
          ConnectWFJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob] != null)
        {
          ConnectWFJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP] != null)
        {
          WDVirusFP?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP] != null)
        {
          WDVirusFP?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob] != null)
        {
          WDVirusSandboxJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob] != null)
        {
          WDVirusSandboxJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean] != null)
        {
          JobPdfClean?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean] != null)
        {
          JobPdfClean?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro] != null)
        {
          JobCleanMacro?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro] != null)
        {
          JobCleanMacro?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob] != null)
        {
          SPJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob] != null)
        {
          SPJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2] != null)
        {
          JobPdfCrypt2?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2] != null)
        {
          JobPdfCrypt2?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe] != null)
        {
          JobSafe?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe] != null)
        {
          JobSafe?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob] != null)
        {
          IDGJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob] != null)
        {
          IDGJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob] != null)
        {
          DLPReviewJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob] != null)
        {
          DLPReviewJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob] != null)
        {
          DLPCollectJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob] != null)
        {
          DLPCollectJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob] != null)
        {
          DLPAnalyseJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob] != null)
        {
          DLPAnalyseJob?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp] != null)
        {
          JobDecomp?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp] != null)
        {
          JobDecomp?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
      {
        if (ImportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob] != null)
        {
          IBMCONJob?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
      {
        if (ExportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob] != null)
        {
          IBMCONJob?.Unprotect(dataProtector);
        }
      }
      // Top-level members use the same two-level test as the subtype members; only the schema
      // class supplying the key differs.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobWD] != null)
        {
          JobWD?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobWD] != null)
        {
          JobWD?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive] != null)
        {
          JobCWArchive?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive] != null)
        {
          JobCWArchive?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt] != null)
        {
          EPCrypt?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt] != null)
        {
          EPCrypt?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP] != null)
        {
          EPPGP?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP] != null)
        {
          EPPGP?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCW] != null)
        {
          JobCW?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCW] != null)
        {
          JobCW?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert] != null)
        {
          JobConvert?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert] != null)
        {
          JobConvert?.Unprotect(dataProtector);
        }
      }
      // A null list skips both dictionaries. Null elements inside a list are passed over by the ?.
      // call.
      if (FingerprintsNeg != null)
      {
        if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
        {
          if (ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] != null)
          {
            foreach (var pocObject in FingerprintsNeg)
            {
              pocObject?.Unprotect(dataProtector);
            }
          }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
        {
          if (ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg] != null)
          {
            foreach (var pocObject in FingerprintsNeg)
            {
              pocObject?.Unprotect(dataProtector);
            }
          }
        }
      }
      if (FingerprintsPos != null)
      {
        if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
        {
          if (ImportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] != null)
          {
            foreach (var pocObject in FingerprintsPos)
            {
              pocObject?.Unprotect(dataProtector);
            }
          }
        }
        else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
        {
          if (ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos] != null)
          {
            foreach (var pocObject in FingerprintsPos)
            {
              pocObject?.Unprotect(dataProtector);
            }
          }
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive] != null)
        {
          JobCWCCArchive?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive] != null)
        {
          JobCWCCArchive?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect] != null)
        {
          JobCWCCSelect?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect] != null)
        {
          JobCWCCSelect?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx] != null)
        {
          JobRegEx?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx] != null)
        {
          JobRegEx?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert] != null)
        {
          CryptImportConfCert?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert] != null)
        {
          CryptImportConfCert?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP] != null)
        {
          CryptImportConfPGP?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP] != null)
        {
          CryptImportConfPGP?.Unprotect(dataProtector);
        }
      }
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync] != null)
        {
          EPPGPSync?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync] != null)
        {
          EPPGPSync?.Unprotect(dataProtector);
        }
      }
      // WDFPArch is unprotected last, under the same rule as every other embedded member.
      if (ImportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
        if (ImportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch] != null)
        {
          WDFPArch?.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
        if (ExportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch] != null)
        {
          WDFPArch?.Unprotect(dataProtector);
        }
      }
    }

#region Gemini2Poco

    /// <summary>
    /// These import flags default to false, so FillAutomatically copies every scalar unless one is
    /// set. Being protected, they can be set only from this class or a derived one. JsonIgnore
    /// keeps them out of the serialized form, so a deserialized instance starts with all of them
    /// false.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool MaxSize_Gemini2Poco_Ignore { get; set; }
    /// <summary>
    /// One flag governs all five subtype copies of AllMustMatchSlama.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool AllMustMatchSlama_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool IgnoreLinkedAttachments_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool AttachmentSizeMax_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool AttachmentSizeMin_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseAttachmentMaxSize_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseAttachmentMinSize_Gemini2Poco_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseFileType_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Sets every import flag, after which FillAutomatically copies no scalar field. References are
    /// still imported according to ImportReferenceHandling. The call must come before
    /// FillAutomatically to have any effect, and no method here clears the flags again.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      MaxSize_Gemini2Poco_Ignore = true;
      AllMustMatchSlama_Gemini2Poco_Ignore = true;
      IgnoreLinkedAttachments_Gemini2Poco_Ignore = true;
      AttachmentSizeMax_Gemini2Poco_Ignore = true;
      AttachmentSizeMin_Gemini2Poco_Ignore = true;
      UseAttachmentMaxSize_Gemini2Poco_Ignore = true;
      UseAttachmentMinSize_Gemini2Poco_Ignore = true;
      UseFileType_Gemini2Poco_Ignore = true;
    }
#endregion

#region Poco2Gemini
    /// <summary>
    /// Export counterparts of the flags above. ExportToGeminiObject checks each one together with
    /// HasValue.
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    protected bool MaxSize_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool AllMustMatchSlama_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool IgnoreLinkedAttachments_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool AttachmentSizeMax_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool AttachmentSizeMin_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseAttachmentMaxSize_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseAttachmentMinSize_Poco2Gemini_Ignore { get; set; }
    [Newtonsoft.Json.JsonIgnore]
    protected bool UseFileType_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Sets every export flag, after which ExportToGeminiObject changes no scalar on the entity.
    /// ExportReferencedObjects is not affected.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      MaxSize_Poco2Gemini_Ignore = true;
      AllMustMatchSlama_Poco2Gemini_Ignore = true;
      IgnoreLinkedAttachments_Poco2Gemini_Ignore = true;
      AttachmentSizeMax_Poco2Gemini_Ignore = true;
      AttachmentSizeMin_Poco2Gemini_Ignore = true;
      UseAttachmentMaxSize_Poco2Gemini_Ignore = true;
      UseAttachmentMinSize_Poco2Gemini_Ignore = true;
      UseFileType_Poco2Gemini_Ignore = true;
    }
#endregion

    /// <summary>
    /// Writes the scalar settings back onto an existing entity, which must be a TC.FPSlama. A value
    /// is written only when its Poco2Gemini flag is clear and it has a value, so null means leave
    /// unchanged rather than clear. For example, MaxSize = 2048 sets the entity's MaxSize to 2048,
    /// while MaxSize = null keeps whatever the entity held. Reference members are left to
    /// ExportReferencedObjects.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
    {
      var gem = (TC.FPSlama)entity;

      base.ExportToGeminiObject(gem);

      {
        // MaxSize is written only to TC.FPSlamaSize entities; for any other subtype a set MaxSize
        // is not written anywhere.
        var member = gem as TC.FPSlamaSize;
        if (member != null)
        {
          if (!MaxSize_Poco2Gemini_Ignore && MaxSize.HasValue)
          {
            member.MaxSize = MaxSize.Value;
          }
        }
      }
      { var member = gem as TC.FPSlamaAtta;
        // The AllMustMatchSlama blocks and the attachment settings are nested under the
        // TC.FPSlamaAtta cast, in the same layout as FillAutomatically.
        if (member != null)
        {
      { var member2 = gem as TC.FPSlamaAttaPdfC2;
        if (member2 != null)
        {
          // The same POCO value goes to each matching subtype. Every block writes the same value,
          // so the order of these blocks has no effect here.
          if (!AllMustMatchSlama_Poco2Gemini_Ignore && AllMustMatchSlama.HasValue)
          {
            member2.AllMustMatchSlama = AllMustMatchSlama.Value;
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaSafe;
        if (member2 != null)
        {
          if (!AllMustMatchSlama_Poco2Gemini_Ignore && AllMustMatchSlama.HasValue)
          {
            member2.AllMustMatchSlama = AllMustMatchSlama.Value;
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaDLPRev;
        if (member2 != null)
        {
          if (!AllMustMatchSlama_Poco2Gemini_Ignore && AllMustMatchSlama.HasValue)
          {
            member2.AllMustMatchSlama = AllMustMatchSlama.Value;
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaDLPCol;
        if (member2 != null)
        {
          if (!AllMustMatchSlama_Poco2Gemini_Ignore && AllMustMatchSlama.HasValue)
          {
            member2.AllMustMatchSlama = AllMustMatchSlama.Value;
          }
        }
      }
      { var member2 = gem as TC.FPSlamaAttaDLPAna;
        if (member2 != null)
        {
          if (!AllMustMatchSlama_Poco2Gemini_Ignore && AllMustMatchSlama.HasValue)
          {
            member2.AllMustMatchSlama = AllMustMatchSlama.Value;
          }
        }
      }
          {
            // member here is the TC.FPSlamaAtta view from the enclosing block. The six attachment
            // settings are written after the subtype flags, each independently of the others.
            if (!IgnoreLinkedAttachments_Poco2Gemini_Ignore && IgnoreLinkedAttachments.HasValue)
            {
              member.IgnoreLinkedAttachments = IgnoreLinkedAttachments.Value;
            }
            // No range check: an AttachmentSizeMax of 0, or one below the minimum, is written as
            // given.
            if (!AttachmentSizeMax_Poco2Gemini_Ignore && AttachmentSizeMax.HasValue)
            {
              member.AttachmentSizeMax = AttachmentSizeMax.Value;
            }
            if (!AttachmentSizeMin_Poco2Gemini_Ignore && AttachmentSizeMin.HasValue)
            {
              member.AttachmentSizeMin = AttachmentSizeMin.Value;
            }
            if (!UseAttachmentMaxSize_Poco2Gemini_Ignore && UseAttachmentMaxSize.HasValue)
            {
              member.UseAttachmentMaxSize = UseAttachmentMaxSize.Value;
            }
            if (!UseAttachmentMinSize_Poco2Gemini_Ignore && UseAttachmentMinSize.HasValue)
            {
              member.UseAttachmentMinSize = UseAttachmentMinSize.Value;
            }
            if (!UseFileType_Poco2Gemini_Ignore && UseFileType.HasValue)
            {
              member.UseFileType = UseFileType.Value;
            }
          }
        }
      }
    }

    /// <summary>
    /// Hands reference members to Services along with ctx, driven only by ExportReferenceHandling.
    /// For each member: no key means skip; a non-null entry writes the embedded object through
    /// SetSingleObject or SetMultiObject with IsCreating and the entry; a null entry writes the
    /// _Ref through SetSingleReference or SetMultiReference. A change-log call on this object comes
    /// first each time. If the entry is non-null but the embedded field is null, nothing is
    /// written, even when the _Ref is set.
    /// </summary>
    public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
    {
      var gem = (TC.FPSlama)entity;

      // Base references are exported before any member of this type.
      base.ExportReferencedObjects(ctx, gem);

//Global
      {
        var member = gem as TC.FPSlamaWDPDFPArch;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch];
          if (refHandling != null)
          {
            if (WDPDFPArch != null)
            {
              // refHandling.LogAsReference is forwarded to the change-log call. The second generic
              // argument of the SetSingleObject call below fixes the entity type the job is
              // written as, here TC.JobWDPdfProtect.
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch, WDPDFPArch, refHandling.LogAsReference);
              // IsCreating is asked about member, which is the same entity as gem seen through the
              // subtype cast.
              Services.SetSingleObject<JobBase, TC.JobWDPdfProtect>(ctx, WDPDFPArch, member, TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch, this.IsCreating(member), refHandling);
            }
          }
          else if (WDPDFPArch_Ref != null)
          {
            // Reference path, taken only when the handling entry is null. A null WDPDFPArch_Ref
            // writes nothing, including no change-log entry.
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch, WDPDFPArch_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDPdfProtect>(ctx, WDPDFPArch_Ref, member, TC.FPSlamaWDPDFPArch.MemberSchema.WDPDFPArch);
          }
        }
      }

//Special
      {
        var member = gem as TC.FPSlamaSize;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaSize.MemberSchema.Job))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaSize.MemberSchema.Job];
          if (refHandling != null)
          {
            if (Job != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaSize.MemberSchema.Job, Job, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobWDFPSize>(ctx, Job, member, TC.FPSlamaSize.MemberSchema.Job, this.IsCreating(member), refHandling);
            }
          }
          else if (Job_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaSize.MemberSchema.Job, Job_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDFPSize>(ctx, Job_Ref, member, TC.FPSlamaSize.MemberSchema.Job);
          }
        }
      }
      // The subtype casts below are tried only for TC.FPSlamaAtta entities, and each inner block
      // re-casts gem to its own subtype.
      if ((gem as TC.FPSlamaAtta) != null)
      {
//Global
      {
        var member = gem as TC.FPSlamaAttaWF;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob];
          if (refHandling != null)
          {
            if (ConnectWFJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaWF.MemberSchema.ConnectWFJob, ConnectWFJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobConnectWorkflow>(ctx, ConnectWFJob, member, TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob, this.IsCreating(member), refHandling);
            }
          }
          else if (ConnectWFJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaWF.MemberSchema.ConnectWFJob, ConnectWFJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobConnectWorkflow>(ctx, ConnectWFJob_Ref, member, TC.FPSlamaAttaWF.MemberSchema.ConnectWFJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaWDVirus;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP];
          if (refHandling != null)
          {
            if (WDVirusFP != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaWDVirus.MemberSchema.WDVirusFP, WDVirusFP, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobWDVirusFP>(ctx, WDVirusFP, member, TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP, this.IsCreating(member), refHandling);
            }
          }
          else if (WDVirusFP_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaWDVirus.MemberSchema.WDVirusFP, WDVirusFP_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDVirusFP>(ctx, WDVirusFP_Ref, member, TC.FPSlamaAttaWDVirus.MemberSchema.WDVirusFP);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaWDSandbox;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob];
          if (refHandling != null)
          {
            if (WDVirusSandboxJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob, WDVirusSandboxJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobWDVirusSandbox>(ctx, WDVirusSandboxJob, member, TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob, this.IsCreating(member), refHandling);
            }
          }
          else if (WDVirusSandboxJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob, WDVirusSandboxJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDVirusSandbox>(ctx, WDVirusSandboxJob_Ref, member, TC.FPSlamaAttaWDSandbox.MemberSchema.WDVirusSandboxJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaWDPDFP;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean];
          if (refHandling != null)
          {
            if (JobPdfClean != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean, JobPdfClean, refHandling.LogAsReference);
              // Written as TC.JobWDPdfProtect, the same entity type as WDPDFPArch, but into the
              // TC.FPSlamaAttaWDPDFP member, so the two stay separate on the entity.
              Services.SetSingleObject<JobBase, TC.JobWDPdfProtect>(ctx, JobPdfClean, member, TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean, this.IsCreating(member), refHandling);
            }
          }
          else if (JobPdfClean_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean, JobPdfClean_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDPdfProtect>(ctx, JobPdfClean_Ref, member, TC.FPSlamaAttaWDPDFP.MemberSchema.JobPdfClean);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaWDMacro;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro];
          if (refHandling != null)
          {
            if (JobCleanMacro != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro, JobCleanMacro, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobWDCleanMacro>(ctx, JobCleanMacro, member, TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro, this.IsCreating(member), refHandling);
            }
          }
          else if (JobCleanMacro_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro, JobCleanMacro_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDCleanMacro>(ctx, JobCleanMacro_Ref, member, TC.FPSlamaAttaWDMacro.MemberSchema.JobCleanMacro);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaSP;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSP.MemberSchema.SPJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaSP.MemberSchema.SPJob];
          if (refHandling != null)
          {
            if (SPJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaSP.MemberSchema.SPJob, SPJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobSharePoint>(ctx, SPJob, member, TC.FPSlamaAttaSP.MemberSchema.SPJob, this.IsCreating(member), refHandling);
            }
          }
          else if (SPJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaSP.MemberSchema.SPJob, SPJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobSharePoint>(ctx, SPJob_Ref, member, TC.FPSlamaAttaSP.MemberSchema.SPJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaPdfC2;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2];
          if (refHandling != null)
          {
            if (JobPdfCrypt2 != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2, JobPdfCrypt2, refHandling.LogAsReference);
              // The field and the entity type share the name JobPdfCrypt2. In the generic
              // argument, TC.JobPdfCrypt2 is the entity type.
              Services.SetSingleObject<JobBase, TC.JobPdfCrypt2>(ctx, JobPdfCrypt2, member, TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2, this.IsCreating(member), refHandling);
            }
          }
          else if (JobPdfCrypt2_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2, JobPdfCrypt2_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobPdfCrypt2>(ctx, JobPdfCrypt2_Ref, member, TC.FPSlamaAttaPdfC2.MemberSchema.JobPdfCrypt2);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaSafe;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaSafe.MemberSchema.JobSafe))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaSafe.MemberSchema.JobSafe];
          if (refHandling != null)
          {
            if (JobSafe != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaSafe.MemberSchema.JobSafe, JobSafe, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobSafe>(ctx, JobSafe, member, TC.FPSlamaAttaSafe.MemberSchema.JobSafe, this.IsCreating(member), refHandling);
            }
          }
          else if (JobSafe_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaSafe.MemberSchema.JobSafe, JobSafe_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobSafe>(ctx, JobSafe_Ref, member, TC.FPSlamaAttaSafe.MemberSchema.JobSafe);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaIDG;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaIDG.MemberSchema.IDGJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaIDG.MemberSchema.IDGJob];
          if (refHandling != null)
          {
            if (IDGJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaIDG.MemberSchema.IDGJob, IDGJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobIDGard>(ctx, IDGJob, member, TC.FPSlamaAttaIDG.MemberSchema.IDGJob, this.IsCreating(member), refHandling);
            }
          }
          else if (IDGJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaIDG.MemberSchema.IDGJob, IDGJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobIDGard>(ctx, IDGJob_Ref, member, TC.FPSlamaAttaIDG.MemberSchema.IDGJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaDLPRev;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob];
          if (refHandling != null)
          {
            if (DLPReviewJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob, DLPReviewJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobDLPReview>(ctx, DLPReviewJob, member, TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob, this.IsCreating(member), refHandling);
            }
          }
          else if (DLPReviewJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob, DLPReviewJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobDLPReview>(ctx, DLPReviewJob_Ref, member, TC.FPSlamaAttaDLPRev.MemberSchema.DLPReviewJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaDLPCol;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob];
          if (refHandling != null)
          {
            if (DLPCollectJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob, DLPCollectJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobDLPCollect>(ctx, DLPCollectJob, member, TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob, this.IsCreating(member), refHandling);
            }
          }
          else if (DLPCollectJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob, DLPCollectJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobDLPCollect>(ctx, DLPCollectJob_Ref, member, TC.FPSlamaAttaDLPCol.MemberSchema.DLPCollectJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaDLPAna;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob];
          if (refHandling != null)
          {
            if (DLPAnalyseJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob, DLPAnalyseJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobDLPAnalyse>(ctx, DLPAnalyseJob, member, TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob, this.IsCreating(member), refHandling);
            }
          }
          else if (DLPAnalyseJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob, DLPAnalyseJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobDLPAnalyse>(ctx, DLPAnalyseJob_Ref, member, TC.FPSlamaAttaDLPAna.MemberSchema.DLPAnalyseJob);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaDecomp;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp];
          if (refHandling != null)
          {
            if (JobDecomp != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaDecomp.MemberSchema.JobDecomp, JobDecomp, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobDecompression>(ctx, JobDecomp, member, TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp, this.IsCreating(member), refHandling);
            }
          }
          else if (JobDecomp_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaDecomp.MemberSchema.JobDecomp, JobDecomp_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobDecompression>(ctx, JobDecomp_Ref, member, TC.FPSlamaAttaDecomp.MemberSchema.JobDecomp);
          }
        }
      }
      {
        var member = gem as TC.FPSlamaAttaCon;
        if (member != null && this.ExportReferenceHandling.ContainsKey(TC.FPSlamaAttaCon.MemberSchema.IBMCONJob))
        {
          var refHandling = this.ExportReferenceHandling[TC.FPSlamaAttaCon.MemberSchema.IBMCONJob];
          if (refHandling != null)
          {
            if (IBMCONJob != null)
            {
              Services.SetChangeLogObject<FPSlama, JobBase>(this, FPSlamaAttaCon.MemberSchema.IBMCONJob, IBMCONJob, refHandling.LogAsReference);
              Services.SetSingleObject<JobBase, TC.JobConnections>(ctx, IBMCONJob, member, TC.FPSlamaAttaCon.MemberSchema.IBMCONJob, this.IsCreating(member), refHandling);
            }
          }
          else if (IBMCONJob_Ref != null)
          {
            Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, FPSlamaAttaCon.MemberSchema.IBMCONJob, IBMCONJob_Ref);
            Services.SetSingleReference<JobBase.ReferenceObject, TC.JobConnections>(ctx, IBMCONJob_Ref, member, TC.FPSlamaAttaCon.MemberSchema.IBMCONJob);
          }
        }
      }
      }
      // Top-level members pass gem itself to SetSingleObject and IsCreating, because no subtype
      // cast is needed.
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobWD))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobWD];
        if (refHandling != null)
        {
          if (JobWD != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobWD, JobWD, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobWDFP>(ctx, JobWD, gem, TC.FPSlama.MemberSchema.JobWD, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobWD_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobWD, JobWD_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDFP>(ctx, JobWD_Ref, gem, TC.FPSlama.MemberSchema.JobWD);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWArchive))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWArchive];
        if (refHandling != null)
        {
          if (JobCWArchive != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobCWArchive, JobCWArchive, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobCWContent>(ctx, JobCWArchive, gem, TC.FPSlama.MemberSchema.JobCWArchive, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobCWArchive_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobCWArchive, JobCWArchive_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobCWContent>(ctx, JobCWArchive_Ref, gem, TC.FPSlama.MemberSchema.JobCWArchive);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPCrypt))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.EPCrypt];
        if (refHandling != null)
        {
          // this.EPCrypt is the field, while TC.EPCrypt in the generic argument below is the
          // entity type of the same name.
          if (this.EPCrypt != null)
          {
            Services.SetChangeLogObject<FPSlama, ExternalProgram>(this, TC.FPSlama.MemberSchema.EPCrypt, this.EPCrypt, refHandling.LogAsReference);
            Services.SetSingleObject<ExternalProgram, TC.EPCrypt>(ctx, this.EPCrypt, gem, TC.FPSlama.MemberSchema.EPCrypt, this.IsCreating(gem), refHandling);
          }
        }
        else if (EPCrypt_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, ExternalProgram.ReferenceObject>(this, TC.FPSlama.MemberSchema.EPCrypt, EPCrypt_Ref);
          Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPCrypt>(ctx, EPCrypt_Ref, gem, TC.FPSlama.MemberSchema.EPCrypt);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGP))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGP];
        if (refHandling != null)
        {
          if (this.EPPGP != null)
          {
            Services.SetChangeLogObject<FPSlama, ExternalProgram>(this, TC.FPSlama.MemberSchema.EPPGP, this.EPPGP, refHandling.LogAsReference);
            Services.SetSingleObject<ExternalProgram, TC.EPPGP>(ctx, this.EPPGP, gem, TC.FPSlama.MemberSchema.EPPGP, this.IsCreating(gem), refHandling);
          }
        }
        else if (EPPGP_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, ExternalProgram.ReferenceObject>(this, TC.FPSlama.MemberSchema.EPPGP, EPPGP_Ref);
          Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPPGP>(ctx, EPPGP_Ref, gem, TC.FPSlama.MemberSchema.EPPGP);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCW))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCW];
        if (refHandling != null)
        {
          if (JobCW != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobCW, JobCW, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobCWContent>(ctx, JobCW, gem, TC.FPSlama.MemberSchema.JobCW, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobCW_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobCW, JobCW_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobCWContent>(ctx, JobCW_Ref, gem, TC.FPSlama.MemberSchema.JobCW);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobConvert))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobConvert];
        if (refHandling != null)
        {
          if (JobConvert != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobConvert, JobConvert, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobConvertBase>(ctx, JobConvert, gem, TC.FPSlama.MemberSchema.JobConvert, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobConvert_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobConvert, JobConvert_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobConvertBase>(ctx, JobConvert_Ref, gem, TC.FPSlama.MemberSchema.JobConvert);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsNeg))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsNeg];
        if (refHandling != null)
        {
          // Because the constructor stores a null entry, this embedded branch is reached only
          // after a caller stores a non-null handling object under FingerprintsNeg.
          if (FingerprintsNeg != null)
          {
            Services.SetChangeLogObject<FPSlama, FingerPrint>(this, TC.FPSlama.MemberSchema.FingerprintsNeg, FingerprintsNeg, refHandling.LogAsReference);
            // List members pass the whole list to SetMultiObject, and the change-log call above
            // also receives the whole list rather than one item at a time.
            Services.SetMultiObject<FingerPrint, TC.FingerPrint>(ctx, FingerprintsNeg, gem, TC.FPSlama.MemberSchema.FingerprintsNeg, this.IsCreating(gem), refHandling);
          }
        }
        else if (FingerprintsNeg_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, FingerPrint.ReferenceObject>(this, TC.FPSlama.MemberSchema.FingerprintsNeg, FingerprintsNeg_Ref);
          Services.SetMultiReference<FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, FingerprintsNeg_Ref, gem, TC.FPSlama.MemberSchema.FingerprintsNeg);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.FingerprintsPos))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.FingerprintsPos];
        if (refHandling != null)
        {
          if (FingerprintsPos != null)
          {
            Services.SetChangeLogObject<FPSlama, FingerPrint>(this, TC.FPSlama.MemberSchema.FingerprintsPos, FingerprintsPos, refHandling.LogAsReference);
            Services.SetMultiObject<FingerPrint, TC.FingerPrint>(ctx, FingerprintsPos, gem, TC.FPSlama.MemberSchema.FingerprintsPos, this.IsCreating(gem), refHandling);
          }
        }
        else if (FingerprintsPos_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, FingerPrint.ReferenceObject>(this, TC.FPSlama.MemberSchema.FingerprintsPos, FingerprintsPos_Ref);
          Services.SetMultiReference<FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, FingerprintsPos_Ref, gem, TC.FPSlama.MemberSchema.FingerprintsPos);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCArchive))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCArchive];
        if (refHandling != null)
        {
          if (JobCWCCArchive != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobCWCCArchive, JobCWCCArchive, refHandling.LogAsReference);
            // Both credit-card members are written as TC.JobCWCreditCard, each under its own
            // schema key.
            Services.SetSingleObject<JobBase, TC.JobCWCreditCard>(ctx, JobCWCCArchive, gem, TC.FPSlama.MemberSchema.JobCWCCArchive, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobCWCCArchive_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobCWCCArchive, JobCWCCArchive_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobCWCreditCard>(ctx, JobCWCCArchive_Ref, gem, TC.FPSlama.MemberSchema.JobCWCCArchive);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobCWCCSelect))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobCWCCSelect];
        if (refHandling != null)
        {
          if (JobCWCCSelect != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobCWCCSelect, JobCWCCSelect, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobCWCreditCard>(ctx, JobCWCCSelect, gem, TC.FPSlama.MemberSchema.JobCWCCSelect, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobCWCCSelect_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobCWCCSelect, JobCWCCSelect_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobCWCreditCard>(ctx, JobCWCCSelect_Ref, gem, TC.FPSlama.MemberSchema.JobCWCCSelect);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.JobRegEx))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.JobRegEx];
        if (refHandling != null)
        {
          if (JobRegEx != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.JobRegEx, JobRegEx, refHandling.LogAsReference);
            Services.SetSingleObject<JobBase, TC.JobSimpleAction>(ctx, JobRegEx, gem, TC.FPSlama.MemberSchema.JobRegEx, this.IsCreating(gem), refHandling);
          }
        }
        else if (JobRegEx_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.JobRegEx, JobRegEx_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobSimpleAction>(ctx, JobRegEx_Ref, gem, TC.FPSlama.MemberSchema.JobRegEx);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfCert))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfCert];
        if (refHandling != null)
        {
          if (CryptImportConfCert != null)
          {
            Services.SetChangeLogObject<FPSlama, CryptProImportConf>(this, TC.FPSlama.MemberSchema.CryptImportConfCert, CryptImportConfCert, refHandling.LogAsReference);
            Services.SetSingleObject<CryptProImportConf, TC.CryptProImportConf>(ctx, CryptImportConfCert, gem, TC.FPSlama.MemberSchema.CryptImportConfCert, this.IsCreating(gem), refHandling);
          }
        }
        else if (CryptImportConfCert_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, CryptProImportConf.ReferenceObject>(this, TC.FPSlama.MemberSchema.CryptImportConfCert, CryptImportConfCert_Ref);
          Services.SetSingleReference<CryptProImportConf.ReferenceObject, TC.CryptProImportConf>(ctx, CryptImportConfCert_Ref, gem, TC.FPSlama.MemberSchema.CryptImportConfCert);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.CryptImportConfPGP))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.CryptImportConfPGP];
        if (refHandling != null)
        {
          if (CryptImportConfPGP != null)
          {
            Services.SetChangeLogObject<FPSlama, CryptProImportConf>(this, TC.FPSlama.MemberSchema.CryptImportConfPGP, CryptImportConfPGP, refHandling.LogAsReference);
            Services.SetSingleObject<CryptProImportConf, TC.CryptProImportConf>(ctx, CryptImportConfPGP, gem, TC.FPSlama.MemberSchema.CryptImportConfPGP, this.IsCreating(gem), refHandling);
          }
        }
        else if (CryptImportConfPGP_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, CryptProImportConf.ReferenceObject>(this, TC.FPSlama.MemberSchema.CryptImportConfPGP, CryptImportConfPGP_Ref);
          Services.SetSingleReference<CryptProImportConf.ReferenceObject, TC.CryptProImportConf>(ctx, CryptImportConfPGP_Ref, gem, TC.FPSlama.MemberSchema.CryptImportConfPGP);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.EPPGPSync))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.EPPGPSync];
        if (refHandling != null)
        {
          if (EPPGPSync != null)
          {
            Services.SetChangeLogObject<FPSlama, ExternalProgram>(this, TC.FPSlama.MemberSchema.EPPGPSync, EPPGPSync, refHandling.LogAsReference);
            // Written as TC.EPPGP2, whereas EPPGP above is written as TC.EPPGP.
            Services.SetSingleObject<ExternalProgram, TC.EPPGP2>(ctx, EPPGPSync, gem, TC.FPSlama.MemberSchema.EPPGPSync, this.IsCreating(gem), refHandling);
          }
        }
        else if (EPPGPSync_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, ExternalProgram.ReferenceObject>(this, TC.FPSlama.MemberSchema.EPPGPSync, EPPGPSync_Ref);
          Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.EPPGP2>(ctx, EPPGPSync_Ref, gem, TC.FPSlama.MemberSchema.EPPGPSync);
        }
      }
      if (this.ExportReferenceHandling.ContainsKey(TC.FPSlama.MemberSchema.WDFPArch))
      {
        var refHandling = this.ExportReferenceHandling[TC.FPSlama.MemberSchema.WDFPArch];
        if (refHandling != null)
        {
          if (WDFPArch != null)
          {
            Services.SetChangeLogObject<FPSlama, JobBase>(this, TC.FPSlama.MemberSchema.WDFPArch, WDFPArch, refHandling.LogAsReference);
            // WDFPArch and JobWD are both written as TC.JobWDFP under their own keys, and nothing
            // here checks whether they hold the same job.
            Services.SetSingleObject<JobBase, TC.JobWDFP>(ctx, WDFPArch, gem, TC.FPSlama.MemberSchema.WDFPArch, this.IsCreating(gem), refHandling);
          }
        }
        else if (WDFPArch_Ref != null)
        {
          Services.SetChangeLogReference<FPSlama, JobBase.ReferenceObject>(this, TC.FPSlama.MemberSchema.WDFPArch, WDFPArch_Ref);
          Services.SetSingleReference<JobBase.ReferenceObject, TC.JobWDFP>(ctx, WDFPArch_Ref, gem, TC.FPSlama.MemberSchema.WDFPArch);
        }
      }
    }

    /// <summary>
    /// Reference form of this type. It adds no members of its own and relies entirely on the base
    /// reference logic.
    /// </summary>
    public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      /// <summary>
      /// The cast throws InvalidCastException for any entity that is not a TC.FPSlama, before the
      /// base class sees it.
      /// </summary>
      protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
      {
        var gem = (TC.FPSlama)e;
        base.FillAutomatically(gem);
      }
    }
  }
}
