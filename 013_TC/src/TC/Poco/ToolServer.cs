/*
 * Holds a TC.ToolServer entity's settings and linked objects as a JSON-ready object and moves them
 * in both directions. FillAutomatically copies scalar settings from the entity. For each reference
 * member listed in ImportReferenceHandling, it stores a ReferenceObject when that member's
 * ImportInfo is null, or a full embedded copy when it is not. ExportToGeminiObject writes non-null
 * scalars back. ExportReferencedObjects writes reference members through Services, using the same
 * null-means-reference rule keyed by ExportReferenceHandling. ProtectAutomatically and
 * UnprotectAutomatically pass a data protector only to the embedded copies those dictionaries
 * select, and per-field flags can exclude scalars from either copy direction.
 */
namespace TC.Poco {
  using System;
  using System.Collections.Generic;
  using Newtonsoft.Json;
  
  
  /// <summary>
  /// FillAutomatically, ExportToGeminiObject and ExportReferencedObjects each call the
  /// SellenorDBEntityTC version before doing their own work, so inherited members are handled
  /// first. ImportReferenceHandling, ExportReferenceHandling, Services and IsCreating are only read
  /// or called in this class, never assigned. The contents of the two dictionaries at call time
  /// decide which reference members any pass touches.
  /// </summary>
  public class ToolServer : SellenorDBEntityTC {
    
    /// <summary>
    /// As with every field that carries this attribute, a null value is left out of serialized
    /// JSON. ExportToGeminiObject skips a null Name, so null means keep the entity's current name,
    /// never clear it. No scalar export in this class writes null to the entity.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String Name;
    
    /// <summary>
    /// Copied as plain text in both directions. Nothing in this class parses or checks the address
    /// format, so a malformed value passes through unchanged.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String IPAddress;
    
    /// <summary>
    /// Nullable so that "not supplied" differs from false. On export only HasValue triggers a
    /// write: false is written to the entity, while null leaves the entity's current value in
    /// place.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> UseInjectServer;
    
    /// <summary>
    /// Copied independently of UseInjectServer. Neither fill nor export relates the two, so an
    /// address can be present while the flag is false or null, and the flag can be true with no
    /// address.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String InjectServer;
    
    /// <summary>
    /// Int64 values such as this port are copied as stored in both directions with no range check
    /// here. A value of 0, a negative number or one beyond any valid port range reaches the entity
    /// unchanged.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> InjectPort;
    
    /// <summary>
    /// WorkerThreads and WorkerThreadsLongterm are separate members with separate flags in both
    /// directions. Neither bounds the other in this class, and a null in either leaves the entity's
    /// count untouched on export.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> WorkerThreads;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> WorkerThreadsLongterm;
    
    /// <summary>
    /// Free text. Export skips only null, so an empty string counts as a value and overwrites the
    /// entity's comment, whereas null keeps it.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String Comment;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> EMailUseDomainDefaults;
    
    /// <summary>
    /// Kept as a raw Int64. This class maps it to no named level, so whatever number the entity
    /// holds is copied back and forth unchanged.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> LoggingLevel;
    
    /// <summary>
    /// The UAQ settings here and below (mail, in-subject, delete, web port, web, HTTP and web
    /// server) each have their own pair of flags. This class ties none of them together, so for
    /// example UAQRequestWeb can be true while UAQWebServer is null.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> UAQRequestMail;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> UAQRequestMailInSubject;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> UAQDeleteRequestMails;
    
    /// <summary>
    /// Kept as a string here. FillAutomatically and ExportToGeminiObject pass it through
    /// ConvertSellenorTimer in each direction, so any text placed here must be something ConvertSellenorTimer
    /// accepts when converting back.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String MaintenanceTimes;
    
    /// <summary>
    /// Int64 like InjectPort, passed through in both directions without any range check.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> UAQWebPort;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> UAQRequestWeb;
    
    /// <summary>
    /// Unlike UAQRequestWeb this one is an Int64, not a bool, and is copied as a number in both
    /// directions.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> UAQRequestHttp;
    
    /// <summary>
    /// AuditDelete and AuditFileInterval are plain numbers passed through as stored. No unit
    /// conversion or defaulting happens here, so a null on export leaves the entity's values as
    /// they are.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> AuditDelete;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> AuditFileInterval;
    
    /// <summary>
    /// A string, so export writes an empty value but skips null, leaving the entity's server
    /// setting in place.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String UAQWebServer;
    
    /// <summary>
    /// A numeric setting distinct from the Proxy reference member. This one goes through the scalar
    /// copy and its two flags, while Proxy is governed by the import and export reference-handling
    /// dictionaries.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> ProxySetting;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> IgnoreDomainPermissions;
    
    /// <summary>
    /// A bool copied like the other scalars. It is handled apart from the numeric ExcludeSync and
    /// from the SyncConfigDomain reference, and no pass here derives one from another.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Boolean> ExcludeSyncConfig;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> ExcludeSync;
    
    /// <summary>
    /// Converted like MaintenanceTimes: through ConvertSellenorTimer on fill and again on export.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.String StatusSendTimes;
    
    /// <summary>
    /// Copied from the entity on fill and written back on export when HasValue, like any other
    /// setting. Nothing in this class increments or resets it, so exporting a stale count
    /// overwrites the entity's current one unless the Poco2Gemini flag is set.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public System.Nullable<System.Int64> ProcessedEmailsCount;
    
    /// <summary>
    /// Reference members come in pairs: this embedded copy and the _Ref field below.
    /// FillAutomatically sets at most one of the two per call: the embedded one when the member's
    /// ImportInfo is non-null, and _Ref when it is null. The field is typed as LocationBase, while
    /// FillAutomatically reads the entity member as FileSystemLocation.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public LocationBase BadmailLocation;
    
    /// <summary>
    /// Filled with a LocationBase.ReferenceObject instead of a full copy when the import handling
    /// entry is null. ExportReferencedObjects reads this field only when the matching export
    /// handling entry is null too.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public LocationBase.ReferenceObject BadmailLocation_Ref;
    
    /// <summary>
    /// Typed as the base ExternalProgram while the entity member is read as EPTnef2Mime. The same
    /// base-versus-concrete split applies to AVAPIJob (JobBase and JobAVAPI) and to the three
    /// collector members (CollectorInfoBase and CollectorInfoUQ, AQ, RQ).
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ExternalProgram Tnef2MimeEngine;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ExternalProgram.ReferenceObject Tnef2MimeEngine_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public JobBase AVAPIJob;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public JobBase.ReferenceObject AVAPIJob_Ref;
    
    /// <summary>
    /// AddressListBase is shared by Administrators, Notifier, UAQMailbox and Reply. Each reads the
    /// entity's AddressList member under its own schema key, so they are filled and exported
    /// independently even though their types match.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase Administrators;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase.ReferenceObject Administrators_Ref;
    
    /// <summary>
    /// Stays null rather than empty when the entity's collection has no items, because
    /// FillAutomatically creates the list only for a non-zero Count, and JSON output then omits it.
    /// The same holds for ExcludedJobs, ExcludedEWSScanConfigurations and DLPCollectConfigs.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<DBConnection> AdministeredDBs;
    
    /// <summary>
    /// List of ReferenceObjects used instead of AdministeredDBs when the import handling entry is
    /// null. Items appear in the order the entity's collection enumerates them.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<DBConnection.ReferenceObject> AdministeredDBs_Ref;
    
    /// <summary>
    /// Shares its type name with the entity's ToolDomain, which is why FillAutomatically and
    /// ExportReferencedObjects spell the entity side as global::TC.ToolDomain.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ToolDomain Domain;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ToolDomain.ReferenceObject Domain_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase Notifier;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase.ReferenceObject Notifier_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase UAQMailbox;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase.ReferenceObject UAQMailbox_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase Reply;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AddressListBase.ReferenceObject Reply_Ref;
    
    /// <summary>
    /// The element type is JobBase on both sides, unlike AVAPIJob, so SetMultiObject gets
    /// TC.Poco.JobBase and TC.JobBase as its type arguments.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<JobBase> ExcludedJobs;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<JobBase.ReferenceObject> ExcludedJobs_Ref;
    
    /// <summary>
    /// Shares the name ProxyServer with the entity type; the entity side is written
    /// global::TC.ProxyServer in the passes below.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ProxyServer Proxy;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public ProxyServer.ReferenceObject Proxy_Ref;
    
    /// <summary>
    /// UQCollector, AQCollector and RQCollector use one Poco type but three schema keys and three
    /// concrete entity types, so each is handled by its own block in every pass.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase UQCollector;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase.ReferenceObject UQCollector_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public GlobalSummary GlobalSummaryDomain;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public GlobalSummary.ReferenceObject GlobalSummaryDomain_Ref;
    
    /// <summary>
    /// Paired with the schema member Access, not with a member named after this field. Every lookup
    /// for it, in fill, protect, unprotect and export, uses TC.ToolServer.MemberSchema.Access while
    /// reading or writing Access_AdmissionList or Access_AdmissionList_Ref.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AdmissionList Access_AdmissionList;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public AdmissionList.ReferenceObject Access_AdmissionList_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase AQCollector;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase.ReferenceObject AQCollector_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase RQCollector;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public CollectorInfoBase.ReferenceObject RQCollector_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public SyncConfig SyncConfigDomain;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public SyncConfig.ReferenceObject SyncConfigDomain_Ref;
    
    /// <summary>
    /// Like the other list members, left null when the entity collection is empty. In the protect
    /// passes each non-null element is visited separately.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<EWSScanConfiguration> ExcludedEWSScanConfigurations;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<EWSScanConfiguration.ReferenceObject> ExcludedEWSScanConfigurations_Ref;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public HealthCheck HealthChecking;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public HealthCheck.ReferenceObject HealthChecking_Ref;
    
    /// <summary>
    /// Last list member. On export it is handled by SetMultiObject or SetMultiReference, depending
    /// on whether the DLPCollectConfigs export handling entry is non-null.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<DLPCollectConfig> DLPCollectConfigs;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public List<DLPCollectConfig.ReferenceObject> DLPCollectConfigs_Ref;
    
    /// <summary>
    /// Last reference member in every pass: fill, protect, unprotect and export each handle it
    /// after DLPCollectConfigs.
    /// </summary>
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public SummaryServerInfo SummaryInfo;
    
    [JsonPropertyAttribute(NullValueHandling=NullValueHandling.Ignore)]
    public SummaryServerInfo.ReferenceObject SummaryInfo_Ref;
    
    /// <summary>
    /// Copies an entity into this object. noid is not examined here; it is passed to the base fill
    /// and to every FillEmbedded call, so nested copies receive the same value. Scalars are copied
    /// first, then each of the 21 reference members in a fixed order, each governed only by its
    /// entry in ImportReferenceHandling. Fields whose member is skipped keep whatever value they
    /// already held, since nothing here resets them.
    /// </summary>
    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
      // Throws InvalidCastException if e is any other entity type, before the base fill runs, so a
      // wrong entity leaves this object untouched.
      TC.ToolServer entity = ((TC.ToolServer)(e));
      // Base members are filled first; the scalar copies below follow.
      base.FillAutomatically(entity, noid);
      // Each Gemini2Poco flag is false unless set, so by default every scalar is copied. A set
      // flag skips the assignment, leaving the field with its previous value rather than null.
      if ((this.Name_Gemini2Poco_Ignore == false)) {
        this.Name = entity.Name;
      }
      if ((this.IPAddress_Gemini2Poco_Ignore == false)) {
        this.IPAddress = entity.IPAddress;
      }
      if ((this.UseInjectServer_Gemini2Poco_Ignore == false)) {
        this.UseInjectServer = entity.UseInjectServer;
      }
      if ((this.InjectServer_Gemini2Poco_Ignore == false)) {
        this.InjectServer = entity.InjectServer;
      }
      if ((this.InjectPort_Gemini2Poco_Ignore == false)) {
        this.InjectPort = entity.InjectPort;
      }
      if ((this.WorkerThreads_Gemini2Poco_Ignore == false)) {
        this.WorkerThreads = entity.WorkerThreads;
      }
      if ((this.WorkerThreadsLongterm_Gemini2Poco_Ignore == false)) {
        this.WorkerThreadsLongterm = entity.WorkerThreadsLongterm;
      }
      if ((this.Comment_Gemini2Poco_Ignore == false)) {
        this.Comment = entity.Comment;
      }
      if ((this.EMailUseDomainDefaults_Gemini2Poco_Ignore == false)) {
        this.EMailUseDomainDefaults = entity.EMailUseDomainDefaults;
      }
      if ((this.LoggingLevel_Gemini2Poco_Ignore == false)) {
        this.LoggingLevel = entity.LoggingLevel;
      }
      if ((this.UAQRequestMail_Gemini2Poco_Ignore == false)) {
        this.UAQRequestMail = entity.UAQRequestMail;
      }
      if ((this.UAQRequestMailInSubject_Gemini2Poco_Ignore == false)) {
        this.UAQRequestMailInSubject = entity.UAQRequestMailInSubject;
      }
      if ((this.UAQDeleteRequestMails_Gemini2Poco_Ignore == false)) {
        this.UAQDeleteRequestMails = entity.UAQDeleteRequestMails;
      }
      if ((this.MaintenanceTimes_Gemini2Poco_Ignore == false)) {
        // Skipped together with its conversion when the flag is set. Only this field and
        // StatusSendTimes are converted; every other scalar is assigned directly.
        this.MaintenanceTimes = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorTimer(entity.MaintenanceTimes);
      }
      if ((this.UAQWebPort_Gemini2Poco_Ignore == false)) {
        this.UAQWebPort = entity.UAQWebPort;
      }
      if ((this.UAQRequestWeb_Gemini2Poco_Ignore == false)) {
        this.UAQRequestWeb = entity.UAQRequestWeb;
      }
      if ((this.UAQRequestHttp_Gemini2Poco_Ignore == false)) {
        this.UAQRequestHttp = entity.UAQRequestHttp;
      }
      if ((this.AuditDelete_Gemini2Poco_Ignore == false)) {
        this.AuditDelete = entity.AuditDelete;
      }
      if ((this.AuditFileInterval_Gemini2Poco_Ignore == false)) {
        this.AuditFileInterval = entity.AuditFileInterval;
      }
      if ((this.UAQWebServer_Gemini2Poco_Ignore == false)) {
        this.UAQWebServer = entity.UAQWebServer;
      }
      if ((this.ProxySetting_Gemini2Poco_Ignore == false)) {
        this.ProxySetting = entity.ProxySetting;
      }
      if ((this.IgnoreDomainPermissions_Gemini2Poco_Ignore == false)) {
        this.IgnoreDomainPermissions = entity.IgnoreDomainPermissions;
      }
      if ((this.ExcludeSyncConfig_Gemini2Poco_Ignore == false)) {
        this.ExcludeSyncConfig = entity.ExcludeSyncConfig;
      }
      if ((this.ExcludeSync_Gemini2Poco_Ignore == false)) {
        this.ExcludeSync = entity.ExcludeSync;
      }
      if ((this.StatusSendTimes_Gemini2Poco_Ignore == false)) {
        this.StatusSendTimes = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorTimer(entity.StatusSendTimes);
      }
      if ((this.ProcessedEmailsCount_Gemini2Poco_Ignore == false)) {
        this.ProcessedEmailsCount = entity.ProcessedEmailsCount;
      }
      // Pattern for each single reference member. No key in ImportReferenceHandling means the
      // member is ignored entirely. A key whose ImportInfo is null yields a _Ref filled with Fill.
      // A non-null ImportInfo yields an embedded copy filled with FillEmbedded, with that
      // ImportInfo passed down to the copy.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation)) {
        // Read as the concrete FileSystemLocation, then stored under the LocationBase-typed
        // fields.
        FileSystemLocation BadmailLocation_tmp = entity.BadmailLocation;
        // A null entity member sets neither field, so the pair stays as it was. The ImportInfo
        // lookup only happens after this check.
        if ((BadmailLocation_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo BadmailLocation_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation];
          // A null ImportInfo selects the reference form: only BadmailLocation_Ref is created.
          if ((BadmailLocation_tmpImportInfo == null)) {
            this.BadmailLocation_Ref = new TC.Poco.LocationBase.ReferenceObject();
            // Fill takes the entity alone; neither noid nor the ImportInfo is passed to the
            // reference form.
            this.BadmailLocation_Ref.Fill(BadmailLocation_tmp);
          }
          else
          {
            // A non-null ImportInfo selects the embedded form. A new LocationBase replaces any
            // earlier one, and noid and the ImportInfo go down to it.
            this.BadmailLocation = new TC.Poco.LocationBase();
            this.BadmailLocation.FillEmbedded(BadmailLocation_tmp, noid, BadmailLocation_tmpImportInfo);
          }
        }
      }
      // Same pattern as BadmailLocation, with the entity member read as EPTnef2Mime and stored as
      // ExternalProgram.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine)) {
        EPTnef2Mime Tnef2MimeEngine_tmp = entity.Tnef2MimeEngine;
        if ((Tnef2MimeEngine_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Tnef2MimeEngine_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine];
          if ((Tnef2MimeEngine_tmpImportInfo == null)) {
            this.Tnef2MimeEngine_Ref = new TC.Poco.ExternalProgram.ReferenceObject();
            this.Tnef2MimeEngine_Ref.Fill(Tnef2MimeEngine_tmp);
          }
          else
          {
            this.Tnef2MimeEngine = new TC.Poco.ExternalProgram();
            this.Tnef2MimeEngine.FillEmbedded(Tnef2MimeEngine_tmp, noid, Tnef2MimeEngine_tmpImportInfo);
          }
        }
      }

      // Same pattern; the entity's JobAVAPI is stored under the JobBase-typed fields.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob)) {
        JobAVAPI AVAPIJob_tmp = entity.AVAPIJob;
        if ((AVAPIJob_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo AVAPIJob_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob];
          if ((AVAPIJob_tmpImportInfo == null)) {
            this.AVAPIJob_Ref = new TC.Poco.JobBase.ReferenceObject();
            this.AVAPIJob_Ref.Fill(AVAPIJob_tmp);
          }
          else
          {
            this.AVAPIJob = new TC.Poco.JobBase();
            this.AVAPIJob.FillEmbedded(AVAPIJob_tmp, noid, AVAPIJob_tmpImportInfo);
          }
        }
      }

      // Administrators, Notifier, UAQMailbox and Reply below all follow the single-member pattern,
      // with AddressList on the entity side and AddressListBase here.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators)) {
        AddressList Administrators_tmp = entity.Administrators;
        if ((Administrators_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Administrators_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Administrators];
          if ((Administrators_tmpImportInfo == null)) {
            this.Administrators_Ref = new TC.Poco.AddressListBase.ReferenceObject();
            this.Administrators_Ref.Fill(Administrators_tmp);
          }
          else
          {
            this.Administrators = new TC.Poco.AddressListBase();
            this.Administrators.FillEmbedded(Administrators_tmp, noid, Administrators_tmpImportInfo);
          }
        }
      }

      // Collection pattern. The key check and ImportInfo choice match the single members, but
      // emptiness is tested with Count. For example, three DBConnection entries with a null
      // ImportInfo give AdministeredDBs_Ref three ReferenceObjects, while a non-null ImportInfo
      // gives AdministeredDBs three embedded copies. Zero entries create neither list.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs)) {
        MelvoRa.Gemini.SellenorDBCollection<TC.DBConnection> AdministeredDBs_tmpCol = entity.AdministeredDBs;
        if ((AdministeredDBs_tmpCol.Count != 0)) {
          MelvoRa.Gemini.Poco.ImportInfo AdministeredDBs_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs];
          // A new list is created on every fill that reaches here, replacing any list from an
          // earlier call instead of appending to it.
          if ((AdministeredDBs_tmpImportInfo == null)) {
            this.AdministeredDBs_Ref = new List<TC.Poco.DBConnection.ReferenceObject>();
            // Items are added in the collection's enumeration order, one ReferenceObject each, so
            // positions line up with the entity collection at fill time.
            foreach (TC.DBConnection AdministeredDBs_tmp in AdministeredDBs_tmpCol) {
              TC.Poco.DBConnection.ReferenceObject AdministeredDBs_tmpnew = new TC.Poco.DBConnection.ReferenceObject();
              AdministeredDBs_tmpnew.Fill(AdministeredDBs_tmp);
              this.AdministeredDBs_Ref.Add(AdministeredDBs_tmpnew);
            }
          }
          else
          {
            // Embedded branch: each DBConnection gets its own FillEmbedded call with the same noid
            // and ImportInfo.
            this.AdministeredDBs = new List<TC.Poco.DBConnection>();
            foreach (TC.DBConnection AdministeredDBs_tmp in AdministeredDBs_tmpCol) {
              TC.Poco.DBConnection AdministeredDBs_tmpnew = new TC.Poco.DBConnection();
              AdministeredDBs_tmpnew.FillEmbedded(AdministeredDBs_tmp, noid, AdministeredDBs_tmpImportInfo);
              this.AdministeredDBs.Add(AdministeredDBs_tmpnew);
            }
          }
        }
      }

      // The global:: prefix names the entity type TC.ToolDomain, as distinct from the
      // TC.Poco.ToolDomain used for the fields.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain)) {
        global::TC.ToolDomain Domain_tmp = entity.Domain;
        if ((Domain_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Domain_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Domain];
          if ((Domain_tmpImportInfo == null)) {
            this.Domain_Ref = new TC.Poco.ToolDomain.ReferenceObject();
            this.Domain_Ref.Fill(Domain_tmp);
          }
          else
          {
            this.Domain = new TC.Poco.ToolDomain();
            this.Domain.FillEmbedded(Domain_tmp, noid, Domain_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier)) {
        AddressList Notifier_tmp = entity.Notifier;
        if ((Notifier_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Notifier_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Notifier];
          if ((Notifier_tmpImportInfo == null)) {
            this.Notifier_Ref = new TC.Poco.AddressListBase.ReferenceObject();
            this.Notifier_Ref.Fill(Notifier_tmp);
          }
          else
          {
            this.Notifier = new TC.Poco.AddressListBase();
            this.Notifier.FillEmbedded(Notifier_tmp, noid, Notifier_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox)) {
        AddressList UAQMailbox_tmp = entity.UAQMailbox;
        if ((UAQMailbox_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo UAQMailbox_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox];
          if ((UAQMailbox_tmpImportInfo == null)) {
            this.UAQMailbox_Ref = new TC.Poco.AddressListBase.ReferenceObject();
            this.UAQMailbox_Ref.Fill(UAQMailbox_tmp);
          }
          else
          {
            this.UAQMailbox = new TC.Poco.AddressListBase();
            this.UAQMailbox.FillEmbedded(UAQMailbox_tmp, noid, UAQMailbox_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply)) {
        AddressList Reply_tmp = entity.Reply;
        if ((Reply_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Reply_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Reply];
          if ((Reply_tmpImportInfo == null)) {
            this.Reply_Ref = new TC.Poco.AddressListBase.ReferenceObject();
            this.Reply_Ref.Fill(Reply_tmp);
          }
          else
          {
            this.Reply = new TC.Poco.AddressListBase();
            this.Reply.FillEmbedded(Reply_tmp, noid, Reply_tmpImportInfo);
          }
        }
      }

      // Collection pattern again, with JobBase on both sides.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs)) {
        MelvoRa.Gemini.SellenorDBCollection<TC.JobBase> ExcludedJobs_tmpCol = entity.ExcludedJobs;
        if ((ExcludedJobs_tmpCol.Count != 0)) {
          MelvoRa.Gemini.Poco.ImportInfo ExcludedJobs_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs];
          // A null ImportInfo builds ExcludedJobs_Ref from every job in the collection.
          if ((ExcludedJobs_tmpImportInfo == null)) {
            this.ExcludedJobs_Ref = new List<TC.Poco.JobBase.ReferenceObject>();
            foreach (TC.JobBase ExcludedJobs_tmp in ExcludedJobs_tmpCol) {
              TC.Poco.JobBase.ReferenceObject ExcludedJobs_tmpnew = new TC.Poco.JobBase.ReferenceObject();
              ExcludedJobs_tmpnew.Fill(ExcludedJobs_tmp);
              this.ExcludedJobs_Ref.Add(ExcludedJobs_tmpnew);
            }
          }
          else
          {
            // A non-null ImportInfo turns every job into an embedded JobBase sharing the same noid
            // and ImportInfo.
            this.ExcludedJobs = new List<TC.Poco.JobBase>();
            foreach (TC.JobBase ExcludedJobs_tmp in ExcludedJobs_tmpCol) {
              TC.Poco.JobBase ExcludedJobs_tmpnew = new TC.Poco.JobBase();
              ExcludedJobs_tmpnew.FillEmbedded(ExcludedJobs_tmp, noid, ExcludedJobs_tmpImportInfo);
              this.ExcludedJobs.Add(ExcludedJobs_tmpnew);
            }
          }
        }
      }

      // Single-member pattern for Proxy; it does not touch the scalar ProxySetting copied earlier.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy)) {
        global::TC.ProxyServer Proxy_tmp = entity.Proxy;
        if ((Proxy_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Proxy_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Proxy];
          if ((Proxy_tmpImportInfo == null)) {
            this.Proxy_Ref = new TC.Poco.ProxyServer.ReferenceObject();
            this.Proxy_Ref.Fill(Proxy_tmp);
          }
          else
          {
            this.Proxy = new TC.Poco.ProxyServer();
            this.Proxy.FillEmbedded(Proxy_tmp, noid, Proxy_tmpImportInfo);
          }
        }
      }

      // UQCollector, AQCollector and RQCollector each read their own concrete collector type but
      // all store CollectorInfoBase.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector)) {
        CollectorInfoUQ UQCollector_tmp = entity.UQCollector;
        if ((UQCollector_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo UQCollector_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector];
          if ((UQCollector_tmpImportInfo == null)) {
            this.UQCollector_Ref = new TC.Poco.CollectorInfoBase.ReferenceObject();
            this.UQCollector_Ref.Fill(UQCollector_tmp);
          }
          else
          {
            this.UQCollector = new TC.Poco.CollectorInfoBase();
            this.UQCollector.FillEmbedded(UQCollector_tmp, noid, UQCollector_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain)) {
        global::TC.GlobalSummary GlobalSummaryDomain_tmp = entity.GlobalSummaryDomain;
        if ((GlobalSummaryDomain_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo GlobalSummaryDomain_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain];
          if ((GlobalSummaryDomain_tmpImportInfo == null)) {
            this.GlobalSummaryDomain_Ref = new TC.Poco.GlobalSummary.ReferenceObject();
            this.GlobalSummaryDomain_Ref.Fill(GlobalSummaryDomain_tmp);
          }
          else
          {
            this.GlobalSummaryDomain = new TC.Poco.GlobalSummary();
            this.GlobalSummaryDomain.FillEmbedded(GlobalSummaryDomain_tmp, noid, GlobalSummaryDomain_tmpImportInfo);
          }
        }
      }

      // Schema key Access and entity member Access feed the Access_AdmissionList fields.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access)) {
        global::TC.AdmissionList Access_AdmissionList_tmp = entity.Access;
        if ((Access_AdmissionList_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo Access_AdmissionList_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.Access];
          if ((Access_AdmissionList_tmpImportInfo == null)) {
            this.Access_AdmissionList_Ref = new TC.Poco.AdmissionList.ReferenceObject();
            this.Access_AdmissionList_Ref.Fill(Access_AdmissionList_tmp);
          }
          else
          {
            this.Access_AdmissionList = new TC.Poco.AdmissionList();
            this.Access_AdmissionList.FillEmbedded(Access_AdmissionList_tmp, noid, Access_AdmissionList_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector)) {
        CollectorInfoAQ AQCollector_tmp = entity.AQCollector;
        if ((AQCollector_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo AQCollector_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector];
          if ((AQCollector_tmpImportInfo == null)) {
            this.AQCollector_Ref = new TC.Poco.CollectorInfoBase.ReferenceObject();
            this.AQCollector_Ref.Fill(AQCollector_tmp);
          }
          else
          {
            this.AQCollector = new TC.Poco.CollectorInfoBase();
            this.AQCollector.FillEmbedded(AQCollector_tmp, noid, AQCollector_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector)) {
        CollectorInfoRQ RQCollector_tmp = entity.RQCollector;
        if ((RQCollector_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo RQCollector_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector];
          if ((RQCollector_tmpImportInfo == null)) {
            this.RQCollector_Ref = new TC.Poco.CollectorInfoBase.ReferenceObject();
            this.RQCollector_Ref.Fill(RQCollector_tmp);
          }
          else
          {
            this.RQCollector = new TC.Poco.CollectorInfoBase();
            this.RQCollector.FillEmbedded(RQCollector_tmp, noid, RQCollector_tmpImportInfo);
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain)) {
        global::TC.SyncConfig SyncConfigDomain_tmp = entity.SyncConfigDomain;
        if ((SyncConfigDomain_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo SyncConfigDomain_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain];
          if ((SyncConfigDomain_tmpImportInfo == null)) {
            this.SyncConfigDomain_Ref = new TC.Poco.SyncConfig.ReferenceObject();
            this.SyncConfigDomain_Ref.Fill(SyncConfigDomain_tmp);
          }
          else
          {
            this.SyncConfigDomain = new TC.Poco.SyncConfig();
            this.SyncConfigDomain.FillEmbedded(SyncConfigDomain_tmp, noid, SyncConfigDomain_tmpImportInfo);
          }
        }
      }

      // Collection pattern for the EWS scan configurations; an empty collection leaves both lists
      // null.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations)) {
        MelvoRa.Gemini.SellenorDBCollection<TC.EWSScanConfiguration> ExcludedEWSScanConfigurations_tmpCol = entity.ExcludedEWSScanConfigurations;
        if ((ExcludedEWSScanConfigurations_tmpCol.Count != 0)) {
          MelvoRa.Gemini.Poco.ImportInfo ExcludedEWSScanConfigurations_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations];
          if ((ExcludedEWSScanConfigurations_tmpImportInfo == null)) {
            this.ExcludedEWSScanConfigurations_Ref = new List<TC.Poco.EWSScanConfiguration.ReferenceObject>();
            foreach (TC.EWSScanConfiguration ExcludedEWSScanConfigurations_tmp in ExcludedEWSScanConfigurations_tmpCol) {
              TC.Poco.EWSScanConfiguration.ReferenceObject ExcludedEWSScanConfigurations_tmpnew = new TC.Poco.EWSScanConfiguration.ReferenceObject();
              ExcludedEWSScanConfigurations_tmpnew.Fill(ExcludedEWSScanConfigurations_tmp);
              this.ExcludedEWSScanConfigurations_Ref.Add(ExcludedEWSScanConfigurations_tmpnew);
            }
          }
          else
          {
            this.ExcludedEWSScanConfigurations = new List<TC.Poco.EWSScanConfiguration>();
            foreach (TC.EWSScanConfiguration ExcludedEWSScanConfigurations_tmp in ExcludedEWSScanConfigurations_tmpCol) {
              TC.Poco.EWSScanConfiguration ExcludedEWSScanConfigurations_tmpnew = new TC.Poco.EWSScanConfiguration();
              ExcludedEWSScanConfigurations_tmpnew.FillEmbedded(ExcludedEWSScanConfigurations_tmp, noid, ExcludedEWSScanConfigurations_tmpImportInfo);
              this.ExcludedEWSScanConfigurations.Add(ExcludedEWSScanConfigurations_tmpnew);
            }
          }
        }
      }

      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking)) {
        global::TC.HealthCheck HealthChecking_tmp = entity.HealthChecking;
        if ((HealthChecking_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo HealthChecking_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking];
          if ((HealthChecking_tmpImportInfo == null)) {
            this.HealthChecking_Ref = new TC.Poco.HealthCheck.ReferenceObject();
            this.HealthChecking_Ref.Fill(HealthChecking_tmp);
          }
          else
          {
            this.HealthChecking = new TC.Poco.HealthCheck();
            this.HealthChecking.FillEmbedded(HealthChecking_tmp, noid, HealthChecking_tmpImportInfo);
          }
        }
      }

      // Collection pattern for DLPCollectConfigs.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs)) {
        MelvoRa.Gemini.SellenorDBCollection<TC.DLPCollectConfig> DLPCollectConfigs_tmpCol = entity.DLPCollectConfigs;
        if ((DLPCollectConfigs_tmpCol.Count != 0)) {
          MelvoRa.Gemini.Poco.ImportInfo DLPCollectConfigs_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs];
          if ((DLPCollectConfigs_tmpImportInfo == null)) {
            this.DLPCollectConfigs_Ref = new List<TC.Poco.DLPCollectConfig.ReferenceObject>();
            foreach (TC.DLPCollectConfig DLPCollectConfigs_tmp in DLPCollectConfigs_tmpCol) {
              TC.Poco.DLPCollectConfig.ReferenceObject DLPCollectConfigs_tmpnew = new TC.Poco.DLPCollectConfig.ReferenceObject();
              DLPCollectConfigs_tmpnew.Fill(DLPCollectConfigs_tmp);
              this.DLPCollectConfigs_Ref.Add(DLPCollectConfigs_tmpnew);
            }
          }
          else
          {
            this.DLPCollectConfigs = new List<TC.Poco.DLPCollectConfig>();
            foreach (TC.DLPCollectConfig DLPCollectConfigs_tmp in DLPCollectConfigs_tmpCol) {
              TC.Poco.DLPCollectConfig DLPCollectConfigs_tmpnew = new TC.Poco.DLPCollectConfig();
              DLPCollectConfigs_tmpnew.FillEmbedded(DLPCollectConfigs_tmp, noid, DLPCollectConfigs_tmpImportInfo);
              this.DLPCollectConfigs.Add(DLPCollectConfigs_tmpnew);
            }
          }
        }
      }

      // Last member filled; nothing follows this block, so the fill ends here.
      if (this.ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo)) {
        global::TC.SummaryServerInfo SummaryInfo_tmp = entity.SummaryInfo;
        if ((SummaryInfo_tmp != null)) {
          MelvoRa.Gemini.Poco.ImportInfo SummaryInfo_tmpImportInfo = this.ImportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo];
          if ((SummaryInfo_tmpImportInfo == null)) {
            this.SummaryInfo_Ref = new TC.Poco.SummaryServerInfo.ReferenceObject();
            this.SummaryInfo_Ref.Fill(SummaryInfo_tmp);
          }
          else
          {
            this.SummaryInfo = new TC.Poco.SummaryServerInfo();
            this.SummaryInfo.FillEmbedded(SummaryInfo_tmp, noid, SummaryInfo_tmpImportInfo);
          }
        }
      }
    }
    
    /// <summary>
    /// Passes the data protector to embedded copies only; _Ref fields and scalars are never given
    /// to it. For each member, ImportReferenceHandling is checked first, and
    /// ExportReferenceHandling only when the import dictionary lacks the key. Example: a key
    /// present in import with a null entry and in export with a non-null entry protects nothing,
    /// because the else-if is never reached.
    /// </summary>
    protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
      // When the key is present in import handling, protection depends only on that entry, not on
      // the export dictionary.
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation)) {
        // A null import entry means FillAutomatically would have produced BadmailLocation_Ref,
        // which holds nothing to protect.
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation] != null)) {
          // With no embedded copy there is nothing to do; the empty branch only skips the call.
          if ((this.BadmailLocation == null)) {}
          else
          {
            this.BadmailLocation.Protect(dataProtector);
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation]))) {
        if ((this.BadmailLocation == null)) {}
        else
        {
          this.BadmailLocation.Protect(dataProtector);
        }
      }
    // Same decision for Tnef2MimeEngine. Each member is decided on its own, so one member can be
    // protected while the next is skipped.
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine] != null)) {
        if ((this.Tnef2MimeEngine == null)) {}
        else
        {
          this.Tnef2MimeEngine.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine]))) {
      if ((this.Tnef2MimeEngine == null)) {}
      else
      {
        this.Tnef2MimeEngine.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob] != null)) {
        if ((this.AVAPIJob == null)) {}
        else
        {
          this.AVAPIJob.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob]))) {
      if ((this.AVAPIJob == null)) {}
      else
      {
        this.AVAPIJob.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Administrators] != null)) {
        if ((this.Administrators == null)) {}
        else
        {
          this.Administrators.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Administrators]))) {
      if ((this.Administrators == null)) {}
      else
      {
        this.Administrators.Protect(dataProtector);
      }
    }

    // Collection members check the list itself first. A null list skips both branches, and within
    // a list each null element is skipped while the others are still protected.
    if (this.AdministeredDBs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs] != null)) {
          // Every non-null element is protected with the same dataProtector, in list order.
          foreach (DBConnection elem in AdministeredDBs) {
            if ((elem == null)) {}
            else
            {
              elem.Protect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs]))) {
        foreach (DBConnection elem in AdministeredDBs) {
          if ((elem == null)) {}
          else
          {
            elem.Protect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Domain] != null)) {
        if ((this.Domain == null)) {}
        else
        {
          this.Domain.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Domain]))) {
      if ((this.Domain == null)) {}
      else
      {
        this.Domain.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Notifier] != null)) {
        if ((this.Notifier == null)) {}
        else
        {
          this.Notifier.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Notifier]))) {
      if ((this.Notifier == null)) {}
      else
      {
        this.Notifier.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox] != null)) {
        if ((this.UAQMailbox == null)) {}
        else
        {
          this.UAQMailbox.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox]))) {
      if ((this.UAQMailbox == null)) {}
      else
      {
        this.UAQMailbox.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Reply] != null)) {
        if ((this.Reply == null)) {}
        else
        {
          this.Reply.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Reply]))) {
      if ((this.Reply == null)) {}
      else
      {
        this.Reply.Protect(dataProtector);
      }
    }

    // Same collection rule for ExcludedJobs.
    if (this.ExcludedJobs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs] != null)) {
          foreach (JobBase elem in ExcludedJobs) {
            if ((elem == null)) {}
            else
            {
              elem.Protect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs]))) {
        foreach (JobBase elem in ExcludedJobs) {
          if ((elem == null)) {}
          else
          {
            elem.Protect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Proxy] != null)) {
        if ((this.Proxy == null)) {}
        else
        {
          this.Proxy.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Proxy]))) {
      if ((this.Proxy == null)) {}
      else
      {
        this.Proxy.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector] != null)) {
        if ((this.UQCollector == null)) {}
        else
        {
          this.UQCollector.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector]))) {
      if ((this.UQCollector == null)) {}
      else
      {
        this.UQCollector.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain] != null)) {
        if ((this.GlobalSummaryDomain == null)) {}
        else
        {
          this.GlobalSummaryDomain.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain]))) {
      if ((this.GlobalSummaryDomain == null)) {}
      else
      {
        this.GlobalSummaryDomain.Protect(dataProtector);
      }
    }

    // Decided by the Access schema key and applied to the Access_AdmissionList field.
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Access] != null)) {
        if ((this.Access_AdmissionList == null)) {}
        else
        {
          this.Access_AdmissionList.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Access]))) {
      if ((this.Access_AdmissionList == null)) {}
      else
      {
        this.Access_AdmissionList.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector] != null)) {
        if ((this.AQCollector == null)) {}
        else
        {
          this.AQCollector.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector]))) {
      if ((this.AQCollector == null)) {}
      else
      {
        this.AQCollector.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector] != null)) {
        if ((this.RQCollector == null)) {}
        else
        {
          this.RQCollector.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector]))) {
      if ((this.RQCollector == null)) {}
      else
      {
        this.RQCollector.Protect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain] != null)) {
        if ((this.SyncConfigDomain == null)) {}
        else
        {
          this.SyncConfigDomain.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain]))) {
      if ((this.SyncConfigDomain == null)) {}
      else
      {
        this.SyncConfigDomain.Protect(dataProtector);
      }
    }

    if (this.ExcludedEWSScanConfigurations != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations] != null)) {
          foreach (EWSScanConfiguration elem in ExcludedEWSScanConfigurations) {
            if ((elem == null)) {}
            else
            {
              elem.Protect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations]))) {
        foreach (EWSScanConfiguration elem in ExcludedEWSScanConfigurations) {
          if ((elem == null)) {}
          else
          {
            elem.Protect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking] != null)) {
        if ((this.HealthChecking == null)) {}
        else
        {
          this.HealthChecking.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking]))) {
      if ((this.HealthChecking == null)) {}
      else
      {
        this.HealthChecking.Protect(dataProtector);
      }
    }

    // Same collection rule for DLPCollectConfigs.
    if (this.DLPCollectConfigs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs] != null)) {
          foreach (DLPCollectConfig elem in DLPCollectConfigs) {
            if ((elem == null)) {}
            else
            {
              elem.Protect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs]))) {
        foreach (DLPCollectConfig elem in DLPCollectConfigs) {
          if ((elem == null)) {}
          else
          {
            elem.Protect(dataProtector);
          }
        }
      }
    }

    // Last member; SummaryInfo follows the single-member rule.
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo] != null)) {
        if ((this.SummaryInfo == null)) {}
        else
        {
          this.SummaryInfo.Protect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo]))) {
      if ((this.SummaryInfo == null)) {}
      else
      {
        this.SummaryInfo.Protect(dataProtector);
      }
    }
  }
    
    /// <summary>
    /// Mirrors ProtectAutomatically with Unprotect, using the same import-first, export-second
    /// decision per member. Because the choice reads the dictionaries at call time, they must hold
    /// the same entries as when protecting. Otherwise a member protected earlier can be skipped
    /// here, or one never protected can be unprotected.
    /// </summary>
    protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
      // Same key and entry checks as the protect pass for BadmailLocation.
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation] != null)) {
          if ((this.BadmailLocation == null)) {}
          else
          {
            this.BadmailLocation.Unprotect(dataProtector);
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation]))) {
        if ((this.BadmailLocation == null)) {}
        else
        {
          this.BadmailLocation.Unprotect(dataProtector);
        }
      }
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine] != null)) {
        if ((this.Tnef2MimeEngine == null)) {}
        else
        {
          this.Tnef2MimeEngine.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine]))) {
      if ((this.Tnef2MimeEngine == null)) {}
      else
      {
        this.Tnef2MimeEngine.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob] != null)) {
        if ((this.AVAPIJob == null)) {}
        else
        {
          this.AVAPIJob.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob]))) {
      if ((this.AVAPIJob == null)) {}
      else
      {
        this.AVAPIJob.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Administrators] != null)) {
        if ((this.Administrators == null)) {}
        else
        {
          this.Administrators.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Administrators]))) {
      if ((this.Administrators == null)) {}
      else
      {
        this.Administrators.Unprotect(dataProtector);
      }
    }

    // As in the protect pass, a null list skips the member and null elements are skipped one by
    // one.
    if (this.AdministeredDBs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs] != null)) {
          foreach (DBConnection elem in AdministeredDBs) {
            if ((elem == null)) {}
            else
            {
              elem.Unprotect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs]))) {
        foreach (DBConnection elem in AdministeredDBs) {
          if ((elem == null)) {}
          else
          {
            elem.Unprotect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Domain] != null)) {
        if ((this.Domain == null)) {}
        else
        {
          this.Domain.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Domain]))) {
      if ((this.Domain == null)) {}
      else
      {
        this.Domain.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Notifier] != null)) {
        if ((this.Notifier == null)) {}
        else
        {
          this.Notifier.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Notifier]))) {
      if ((this.Notifier == null)) {}
      else
      {
        this.Notifier.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox] != null)) {
        if ((this.UAQMailbox == null)) {}
        else
        {
          this.UAQMailbox.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox]))) {
      if ((this.UAQMailbox == null)) {}
      else
      {
        this.UAQMailbox.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Reply] != null)) {
        if ((this.Reply == null)) {}
        else
        {
          this.Reply.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Reply]))) {
      if ((this.Reply == null)) {}
      else
      {
        this.Reply.Unprotect(dataProtector);
      }
    }

    // Same collection rule for ExcludedJobs.
    if (this.ExcludedJobs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs] != null)) {
          foreach (JobBase elem in ExcludedJobs) {
            if ((elem == null)) {}
            else
            {
              elem.Unprotect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs]))) {
        foreach (JobBase elem in ExcludedJobs) {
          if ((elem == null)) {}
          else
          {
            elem.Unprotect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Proxy] != null)) {
        if ((this.Proxy == null)) {}
        else
        {
          this.Proxy.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Proxy]))) {
      if ((this.Proxy == null)) {}
      else
      {
        this.Proxy.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector] != null)) {
        if ((this.UQCollector == null)) {}
        else
        {
          this.UQCollector.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector]))) {
      if ((this.UQCollector == null)) {}
      else
      {
        this.UQCollector.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain] != null)) {
        if ((this.GlobalSummaryDomain == null)) {}
        else
        {
          this.GlobalSummaryDomain.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain]))) {
      if ((this.GlobalSummaryDomain == null)) {}
      else
      {
        this.GlobalSummaryDomain.Unprotect(dataProtector);
      }
    }

    // The Access schema key again controls the Access_AdmissionList field.
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.Access] != null)) {
        if ((this.Access_AdmissionList == null)) {}
        else
        {
          this.Access_AdmissionList.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.Access]))) {
      if ((this.Access_AdmissionList == null)) {}
      else
      {
        this.Access_AdmissionList.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector] != null)) {
        if ((this.AQCollector == null)) {}
        else
        {
          this.AQCollector.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector]))) {
      if ((this.AQCollector == null)) {}
      else
      {
        this.AQCollector.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector] != null)) {
        if ((this.RQCollector == null)) {}
        else
        {
          this.RQCollector.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector]))) {
      if ((this.RQCollector == null)) {}
      else
      {
        this.RQCollector.Unprotect(dataProtector);
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain] != null)) {
        if ((this.SyncConfigDomain == null)) {}
        else
        {
          this.SyncConfigDomain.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain]))) {
      if ((this.SyncConfigDomain == null)) {}
      else
      {
        this.SyncConfigDomain.Unprotect(dataProtector);
      }
    }

    if (this.ExcludedEWSScanConfigurations != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations] != null)) {
          foreach (EWSScanConfiguration elem in ExcludedEWSScanConfigurations) {
            if ((elem == null)) {}
            else
            {
              elem.Unprotect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations]))) {
        foreach (EWSScanConfiguration elem in ExcludedEWSScanConfigurations) {
          if ((elem == null)) {}
          else
          {
            elem.Unprotect(dataProtector);
          }
        }
      }
    }

    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking] != null)) {
        if ((this.HealthChecking == null)) {}
        else
        {
          this.HealthChecking.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking]))) {
      if ((this.HealthChecking == null)) {}
      else
      {
        this.HealthChecking.Unprotect(dataProtector);
      }
    }

    if (this.DLPCollectConfigs != null) {
      if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs)) {
        if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs] != null)) {
          foreach (DLPCollectConfig elem in DLPCollectConfigs) {
            if ((elem == null)) {}
            else
            {
              elem.Unprotect(dataProtector);
            }
          }
        }
      }
      else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs]))) {
        foreach (DLPCollectConfig elem in DLPCollectConfigs) {
          if ((elem == null)) {}
          else
          {
            elem.Unprotect(dataProtector);
          }
        }
      }
    }

    // Last member unprotected.
    if (ImportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo)) {
      if ((ImportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo] != null)) {
        if ((this.SummaryInfo == null)) {}
        else
        {
          this.SummaryInfo.Unprotect(dataProtector);
        }
      }
    }
    else if ((ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo) && (null != ExportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo]))) {
      if ((this.SummaryInfo == null)) {}
      else
      {
        this.SummaryInfo.Unprotect(dataProtector);
      }
    }
  }
    
    /// <summary>
    /// Gemini2Poco flags are read only by FillAutomatically and cover only the 26 scalar fields.
    /// They are marked JsonIgnore, so they are never written to or read from JSON. Their setters
    /// are protected, so only this class or a subclass changes them.
    /// </summary>
    [JsonIgnoreAttribute()]
    protected bool Name_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool IPAddress_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UseInjectServer_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool InjectServer_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool InjectPort_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool WorkerThreads_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool WorkerThreadsLongterm_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool Comment_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool EMailUseDomainDefaults_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool LoggingLevel_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestMail_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestMailInSubject_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQDeleteRequestMails_Gemini2Poco_Ignore {get; set;}
    
    /// <summary>
    /// Setting this flag also skips the ConvertSellenorTimer call for MaintenanceTimes on fill.
    /// </summary>
    [JsonIgnoreAttribute()]
    protected bool MaintenanceTimes_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQWebPort_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestWeb_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestHttp_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool AuditDelete_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool AuditFileInterval_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQWebServer_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ProxySetting_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool IgnoreDomainPermissions_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ExcludeSyncConfig_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ExcludeSync_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool StatusSendTimes_Gemini2Poco_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ProcessedEmailsCount_Gemini2Poco_Ignore {get; set;}
    
    /// <summary>
    /// Sets all 26 Gemini2Poco flags to true, so a following FillAutomatically copies no scalars.
    /// Reference members are unaffected and still depend on ImportReferenceHandling. To copy just a
    /// few scalars, a subclass can call this and then set the wanted flags back to false.
    /// </summary>
    protected void DeactivateAllGemini2Poco() {
      Name_Gemini2Poco_Ignore = true;
      IPAddress_Gemini2Poco_Ignore = true;
      UseInjectServer_Gemini2Poco_Ignore = true;
      InjectServer_Gemini2Poco_Ignore = true;
      InjectPort_Gemini2Poco_Ignore = true;
      WorkerThreads_Gemini2Poco_Ignore = true;
      WorkerThreadsLongterm_Gemini2Poco_Ignore = true;
      Comment_Gemini2Poco_Ignore = true;
      EMailUseDomainDefaults_Gemini2Poco_Ignore = true;
      LoggingLevel_Gemini2Poco_Ignore = true;
      UAQRequestMail_Gemini2Poco_Ignore = true;
      UAQRequestMailInSubject_Gemini2Poco_Ignore = true;
      UAQDeleteRequestMails_Gemini2Poco_Ignore = true;
      MaintenanceTimes_Gemini2Poco_Ignore = true;
      UAQWebPort_Gemini2Poco_Ignore = true;
      UAQRequestWeb_Gemini2Poco_Ignore = true;
      UAQRequestHttp_Gemini2Poco_Ignore = true;
      AuditDelete_Gemini2Poco_Ignore = true;
      AuditFileInterval_Gemini2Poco_Ignore = true;
      UAQWebServer_Gemini2Poco_Ignore = true;
      ProxySetting_Gemini2Poco_Ignore = true;
      IgnoreDomainPermissions_Gemini2Poco_Ignore = true;
      ExcludeSyncConfig_Gemini2Poco_Ignore = true;
      ExcludeSync_Gemini2Poco_Ignore = true;
      StatusSendTimes_Gemini2Poco_Ignore = true;
      ProcessedEmailsCount_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// Poco2Gemini flags are read only by ExportToGeminiObject. Like the fill flags they are
    /// JsonIgnore, protected and false by default, so every non-null scalar is exported unless its
    /// flag is set.
    /// </summary>
    [JsonIgnoreAttribute()]
    protected bool Name_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool IPAddress_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UseInjectServer_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool InjectServer_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool InjectPort_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool WorkerThreads_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool WorkerThreadsLongterm_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool Comment_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool EMailUseDomainDefaults_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool LoggingLevel_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestMail_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestMailInSubject_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQDeleteRequestMails_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool MaintenanceTimes_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQWebPort_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestWeb_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQRequestHttp_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool AuditDelete_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool AuditFileInterval_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool UAQWebServer_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ProxySetting_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool IgnoreDomainPermissions_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ExcludeSyncConfig_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ExcludeSync_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool StatusSendTimes_Poco2Gemini_Ignore {get; set;}
    
    [JsonIgnoreAttribute()]
    protected bool ProcessedEmailsCount_Poco2Gemini_Ignore {get; set;}
    
    /// <summary>
    /// Sets all 26 Poco2Gemini flags to true, after which ExportToGeminiObject writes only what the
    /// base export writes. ExportReferencedObjects does not read these flags.
    /// </summary>
    protected void DeactivateAllPoco2Gemini() {
      Name_Poco2Gemini_Ignore = true;
      IPAddress_Poco2Gemini_Ignore = true;
      UseInjectServer_Poco2Gemini_Ignore = true;
      InjectServer_Poco2Gemini_Ignore = true;
      InjectPort_Poco2Gemini_Ignore = true;
      WorkerThreads_Poco2Gemini_Ignore = true;
      WorkerThreadsLongterm_Poco2Gemini_Ignore = true;
      Comment_Poco2Gemini_Ignore = true;
      EMailUseDomainDefaults_Poco2Gemini_Ignore = true;
      LoggingLevel_Poco2Gemini_Ignore = true;
      UAQRequestMail_Poco2Gemini_Ignore = true;
      UAQRequestMailInSubject_Poco2Gemini_Ignore = true;
      UAQDeleteRequestMails_Poco2Gemini_Ignore = true;
      MaintenanceTimes_Poco2Gemini_Ignore = true;
      UAQWebPort_Poco2Gemini_Ignore = true;
      UAQRequestWeb_Poco2Gemini_Ignore = true;
      UAQRequestHttp_Poco2Gemini_Ignore = true;
      AuditDelete_Poco2Gemini_Ignore = true;
      AuditFileInterval_Poco2Gemini_Ignore = true;
      UAQWebServer_Poco2Gemini_Ignore = true;
      ProxySetting_Poco2Gemini_Ignore = true;
      IgnoreDomainPermissions_Poco2Gemini_Ignore = true;
      ExcludeSyncConfig_Poco2Gemini_Ignore = true;
      ExcludeSync_Poco2Gemini_Ignore = true;
      StatusSendTimes_Poco2Gemini_Ignore = true;
      ProcessedEmailsCount_Poco2Gemini_Ignore = true;
    }
    
    /// <summary>
    /// Writes scalars only; reference members are written by ExportReferencedObjects, a separate
    /// call that needs a context. Each scalar is written when its Poco2Gemini flag is false and it
    /// holds a value. Example: with only WorkerThreads = 8 set and all flags false, the entity's
    /// WorkerThreads becomes 8 and every other scalar on the entity keeps its value.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) {
      // Throws InvalidCastException for any other entity type before the base export runs, so the
      // entity is left unchanged.
      TC.ToolServer sellenorObject = ((TC.ToolServer)(entity));
      // Base scalars are written before this class's own.
      base.ExportToGeminiObject(sellenorObject);
      // Strings are tested with a null check only, so an empty string is still written.
      if (((this.Name_Poco2Gemini_Ignore == false) && !(this.Name == null))) {
        sellenorObject.Name = this.Name;
      }
      if (((this.IPAddress_Poco2Gemini_Ignore == false) && !(this.IPAddress == null))) {
        sellenorObject.IPAddress = this.IPAddress;
      }
      // Nullable values are written through .Value only when HasValue, so a null never reaches the
      // entity.
      if (((this.UseInjectServer_Poco2Gemini_Ignore == false) && this.UseInjectServer.HasValue)) {
        sellenorObject.UseInjectServer = this.UseInjectServer.Value;
      }
      if (((this.InjectServer_Poco2Gemini_Ignore == false) && !(this.InjectServer == null))) {
        sellenorObject.InjectServer = this.InjectServer;
      }
      if (((this.InjectPort_Poco2Gemini_Ignore == false) && this.InjectPort.HasValue)) {
        sellenorObject.InjectPort = this.InjectPort.Value;
      }
      if (((this.WorkerThreads_Poco2Gemini_Ignore == false) && this.WorkerThreads.HasValue)) {
        sellenorObject.WorkerThreads = this.WorkerThreads.Value;
      }
      if (((this.WorkerThreadsLongterm_Poco2Gemini_Ignore == false) && this.WorkerThreadsLongterm.HasValue)) {
        sellenorObject.WorkerThreadsLongterm = this.WorkerThreadsLongterm.Value;
      }
      if (((this.Comment_Poco2Gemini_Ignore == false) && !(this.Comment == null))) {
        sellenorObject.Comment = this.Comment;
      }
      if (((this.EMailUseDomainDefaults_Poco2Gemini_Ignore == false) && this.EMailUseDomainDefaults.HasValue)) {
        sellenorObject.EMailUseDomainDefaults = this.EMailUseDomainDefaults.Value;
      }
      if (((this.LoggingLevel_Poco2Gemini_Ignore == false) && this.LoggingLevel.HasValue)) {
        sellenorObject.LoggingLevel = this.LoggingLevel.Value;
      }
      if (((this.UAQRequestMail_Poco2Gemini_Ignore == false) && this.UAQRequestMail.HasValue)) {
        sellenorObject.UAQRequestMail = this.UAQRequestMail.Value;
      }
      if (((this.UAQRequestMailInSubject_Poco2Gemini_Ignore == false) && this.UAQRequestMailInSubject.HasValue)) {
        sellenorObject.UAQRequestMailInSubject = this.UAQRequestMailInSubject.Value;
      }
      if (((this.UAQDeleteRequestMails_Poco2Gemini_Ignore == false) && this.UAQDeleteRequestMails.HasValue)) {
        sellenorObject.UAQDeleteRequestMails = this.UAQDeleteRequestMails.Value;
      }
      // Converted only when non-null; a null MaintenanceTimes is never passed to
      // ConvertSellenorTimer here.
      if (((this.MaintenanceTimes_Poco2Gemini_Ignore == false) && !(this.MaintenanceTimes == null))) {
        sellenorObject.MaintenanceTimes = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorTimer(this.MaintenanceTimes);
      }
      if (((this.UAQWebPort_Poco2Gemini_Ignore == false) && this.UAQWebPort.HasValue)) {
        sellenorObject.UAQWebPort = this.UAQWebPort.Value;
      }
      if (((this.UAQRequestWeb_Poco2Gemini_Ignore == false) && this.UAQRequestWeb.HasValue)) {
        sellenorObject.UAQRequestWeb = this.UAQRequestWeb.Value;
      }
      if (((this.UAQRequestHttp_Poco2Gemini_Ignore == false) && this.UAQRequestHttp.HasValue)) {
        sellenorObject.UAQRequestHttp = this.UAQRequestHttp.Value;
      }
      if (((this.AuditDelete_Poco2Gemini_Ignore == false) && this.AuditDelete.HasValue)) {
        sellenorObject.AuditDelete = this.AuditDelete.Value;
      }
      if (((this.AuditFileInterval_Poco2Gemini_Ignore == false) && this.AuditFileInterval.HasValue)) {
        sellenorObject.AuditFileInterval = this.AuditFileInterval.Value;
      }
      if (((this.UAQWebServer_Poco2Gemini_Ignore == false) && !(this.UAQWebServer == null))) {
        sellenorObject.UAQWebServer = this.UAQWebServer;
      }
      if (((this.ProxySetting_Poco2Gemini_Ignore == false) && this.ProxySetting.HasValue)) {
        sellenorObject.ProxySetting = this.ProxySetting.Value;
      }
      if (((this.IgnoreDomainPermissions_Poco2Gemini_Ignore == false) && this.IgnoreDomainPermissions.HasValue)) {
        sellenorObject.IgnoreDomainPermissions = this.IgnoreDomainPermissions.Value;
      }
      if (((this.ExcludeSyncConfig_Poco2Gemini_Ignore == false) && this.ExcludeSyncConfig.HasValue)) {
        sellenorObject.ExcludeSyncConfig = this.ExcludeSyncConfig.Value;
      }
      if (((this.ExcludeSync_Poco2Gemini_Ignore == false) && this.ExcludeSync.HasValue)) {
        sellenorObject.ExcludeSync = this.ExcludeSync.Value;
      }
      // Same rule as MaintenanceTimes: non-null text is converted, and null keeps the entity's
      // value.
      if (((this.StatusSendTimes_Poco2Gemini_Ignore == false) && !(this.StatusSendTimes == null))) {
        sellenorObject.StatusSendTimes = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorTimer(this.StatusSendTimes);
      }
      if (((this.ProcessedEmailsCount_Poco2Gemini_Ignore == false) && this.ProcessedEmailsCount.HasValue)) {
        sellenorObject.ProcessedEmailsCount = this.ProcessedEmailsCount.Value;
      }
    }
   
    /// <summary>
    /// Writes the 21 reference members into the entity through Services, each governed by its
    /// ExportReferenceHandling entry. No key leaves the member alone. A non-null entry sends the
    /// embedded copy with SetSingleObject or SetMultiObject. A null entry sends the _Ref with
    /// SetSingleReference or SetMultiReference. In each case a change-log call for the same member
    /// comes first.
    /// </summary>
    public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity) {
      // Cast as in the other overrides; a different entity type throws before the base call.
      global::TC.ToolServer sellenorObject = ((global::TC.ToolServer)(entity));
      // Base reference members are exported first.
      base.ExportReferencedObjects(ctx, sellenorObject);
      // Without a key the member is not exported at all, whatever the fields hold.
      if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.BadmailLocation)) {
        var BadmailLocation_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.BadmailLocation];
        // A non-null entry selects the embedded path. If BadmailLocation is null nothing is
        // written, and BadmailLocation_Ref is not consulted as a fallback.
        if ((BadmailLocation_info != null)) {
          if ((this.BadmailLocation != null)) {
            // The entry's LogAsReference flag is handed to the change-log call along with the
            // embedded copy.
            Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.LocationBase>(this, TC.ToolServer.MemberSchema.BadmailLocation, this.BadmailLocation, BadmailLocation_info.LogAsReference);
            // The second type argument is the entity's concrete FileSystemLocation, not
            // LocationBase. IsCreating for sellenorObject is passed along with the handling entry.
            Services.SetSingleObject<TC.Poco.LocationBase, global::TC.FileSystemLocation>(ctx, this.BadmailLocation, sellenorObject, TC.ToolServer.MemberSchema.BadmailLocation, this.IsCreating(sellenorObject), BadmailLocation_info);
          }
        }
        else {
          // A null entry selects the reference path. A null _Ref writes nothing, so this call
          // leaves the entity's existing link as it was.
          if ((this.BadmailLocation_Ref != null)) {
            Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.LocationBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.BadmailLocation, this.BadmailLocation_Ref);
            // The type arguments pair the Poco reference type with the entity's concrete
            // FileSystemLocation, as in the embedded path.
            Services.SetSingleReference<TC.Poco.LocationBase.ReferenceObject, global::TC.FileSystemLocation>(ctx, this.BadmailLocation_Ref, sellenorObject, TC.ToolServer.MemberSchema.BadmailLocation);
          }
        }
      }
    // Tnef2MimeEngine follows the same two paths, with EPTnef2Mime as the entity type.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Tnef2MimeEngine)) {
      var Tnef2MimeEngine_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Tnef2MimeEngine];
      if ((Tnef2MimeEngine_info != null)) {
        if ((this.Tnef2MimeEngine != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.ExternalProgram>(this, TC.ToolServer.MemberSchema.Tnef2MimeEngine, this.Tnef2MimeEngine, Tnef2MimeEngine_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.ExternalProgram, EPTnef2Mime>(ctx, this.Tnef2MimeEngine, sellenorObject, TC.ToolServer.MemberSchema.Tnef2MimeEngine, this.IsCreating(sellenorObject), Tnef2MimeEngine_info);
        }
      }
      else {
        if ((this.Tnef2MimeEngine_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.ExternalProgram.ReferenceObject>(this, TC.ToolServer.MemberSchema.Tnef2MimeEngine, this.Tnef2MimeEngine_Ref);
          Services.SetSingleReference<TC.Poco.ExternalProgram.ReferenceObject, EPTnef2Mime>(ctx, this.Tnef2MimeEngine_Ref, sellenorObject, TC.ToolServer.MemberSchema.Tnef2MimeEngine);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AVAPIJob)) {
      var AVAPIJob_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.AVAPIJob];
      if ((AVAPIJob_info != null)) {
        if ((this.AVAPIJob != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.JobBase>(this, TC.ToolServer.MemberSchema.AVAPIJob, this.AVAPIJob, AVAPIJob_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.JobBase, JobAVAPI>(ctx, this.AVAPIJob, sellenorObject, TC.ToolServer.MemberSchema.AVAPIJob, this.IsCreating(sellenorObject), AVAPIJob_info);
        }
      }
      else {
        if ((this.AVAPIJob_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.JobBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.AVAPIJob, this.AVAPIJob_Ref);
          Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, JobAVAPI>(ctx, this.AVAPIJob_Ref, sellenorObject, TC.ToolServer.MemberSchema.AVAPIJob);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Administrators)) {
      var Administrators_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Administrators];
      if ((Administrators_info != null)) {
        if ((this.Administrators != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.AddressListBase>(this, TC.ToolServer.MemberSchema.Administrators, this.Administrators, Administrators_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.AddressListBase, AddressList>(ctx, this.Administrators, sellenorObject, TC.ToolServer.MemberSchema.Administrators, this.IsCreating(sellenorObject), Administrators_info);
        }
      }
      else {
        if ((this.Administrators_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.AddressListBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.Administrators, this.Administrators_Ref);
          Services.SetSingleReference<TC.Poco.AddressListBase.ReferenceObject, AddressList>(ctx, this.Administrators_Ref, sellenorObject, TC.ToolServer.MemberSchema.Administrators);
        }
      }
    }

    // Collection members use the multi-value calls: the whole AdministeredDBs list goes to
    // SetMultiObject, or the whole _Ref list to SetMultiReference, not one call per element.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AdministeredDBs)) {
      var AdministeredDBs_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.AdministeredDBs];
      if ((AdministeredDBs_info != null)) {
        if ((this.AdministeredDBs != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.DBConnection>(this, TC.ToolServer.MemberSchema.AdministeredDBs, this.AdministeredDBs, AdministeredDBs_info.LogAsReference);
          // IsCreating is evaluated for sellenorObject at this point and passed along with the
          // list and its handling entry.
          Services.SetMultiObject<TC.Poco.DBConnection, TC.DBConnection>(ctx, this.AdministeredDBs, sellenorObject, TC.ToolServer.MemberSchema.AdministeredDBs, this.IsCreating(sellenorObject), AdministeredDBs_info);
        }
      }
      else {
        if ((this.AdministeredDBs_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.DBConnection.ReferenceObject>(this, TC.ToolServer.MemberSchema.AdministeredDBs, this.AdministeredDBs_Ref);
          // Only a non-null AdministeredDBs_Ref reaches this call; an empty but non-null list is
          // still passed.
          Services.SetMultiReference<TC.Poco.DBConnection.ReferenceObject, TC.DBConnection>(ctx, this.AdministeredDBs_Ref, sellenorObject, TC.ToolServer.MemberSchema.AdministeredDBs);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Domain)) {
      var Domain_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Domain];
      if ((Domain_info != null)) {
        if ((this.Domain != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.ToolDomain>(this, TC.ToolServer.MemberSchema.Domain, this.Domain, Domain_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.ToolDomain, global::TC.ToolDomain>(ctx, this.Domain, sellenorObject, TC.ToolServer.MemberSchema.Domain, this.IsCreating(sellenorObject), Domain_info);
        }
      }
      else {
        if ((this.Domain_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.ToolDomain.ReferenceObject>(this, TC.ToolServer.MemberSchema.Domain, this.Domain_Ref);
          Services.SetSingleReference<TC.Poco.ToolDomain.ReferenceObject, global::TC.ToolDomain>(ctx, this.Domain_Ref, sellenorObject, TC.ToolServer.MemberSchema.Domain);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Notifier)) {
      var Notifier_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Notifier];
      if ((Notifier_info != null)) {
        if ((this.Notifier != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.AddressListBase>(this, TC.ToolServer.MemberSchema.Notifier, this.Notifier, Notifier_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.AddressListBase, AddressList>(ctx, this.Notifier, sellenorObject, TC.ToolServer.MemberSchema.Notifier, this.IsCreating(sellenorObject), Notifier_info);
        }
      }
      else {
        if ((this.Notifier_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.AddressListBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.Notifier, this.Notifier_Ref);
          Services.SetSingleReference<TC.Poco.AddressListBase.ReferenceObject, AddressList>(ctx, this.Notifier_Ref, sellenorObject, TC.ToolServer.MemberSchema.Notifier);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UAQMailbox)) {
      var UAQMailbox_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.UAQMailbox];
      if ((UAQMailbox_info != null)) {
        if ((this.UAQMailbox != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.AddressListBase>(this, TC.ToolServer.MemberSchema.UAQMailbox, this.UAQMailbox, UAQMailbox_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.AddressListBase, AddressList>(ctx, this.UAQMailbox, sellenorObject, TC.ToolServer.MemberSchema.UAQMailbox, this.IsCreating(sellenorObject), UAQMailbox_info);
        }
      }
      else {
        if ((this.UAQMailbox_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.AddressListBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.UAQMailbox, this.UAQMailbox_Ref);
          Services.SetSingleReference<TC.Poco.AddressListBase.ReferenceObject, AddressList>(ctx, this.UAQMailbox_Ref, sellenorObject, TC.ToolServer.MemberSchema.UAQMailbox);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Reply)) {
      var Reply_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Reply];
      if ((Reply_info != null)) {
        if ((this.Reply != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.AddressListBase>(this, TC.ToolServer.MemberSchema.Reply, this.Reply, Reply_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.AddressListBase, AddressList>(ctx, this.Reply, sellenorObject, TC.ToolServer.MemberSchema.Reply, this.IsCreating(sellenorObject), Reply_info);
        }
      }
      else {
        if ((this.Reply_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.AddressListBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.Reply, this.Reply_Ref);
          Services.SetSingleReference<TC.Poco.AddressListBase.ReferenceObject, AddressList>(ctx, this.Reply_Ref, sellenorObject, TC.ToolServer.MemberSchema.Reply);
        }
      }
    }

    // Multi-value calls again, with TC.JobBase as the entity element type.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedJobs)) {
      var ExcludedJobs_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedJobs];
      if ((ExcludedJobs_info != null)) {
        if ((this.ExcludedJobs != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.JobBase>(this, TC.ToolServer.MemberSchema.ExcludedJobs, this.ExcludedJobs, ExcludedJobs_info.LogAsReference);
          Services.SetMultiObject<TC.Poco.JobBase, TC.JobBase>(ctx, this.ExcludedJobs, sellenorObject, TC.ToolServer.MemberSchema.ExcludedJobs, this.IsCreating(sellenorObject), ExcludedJobs_info);
        }
      }
      else {
        if ((this.ExcludedJobs_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.JobBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.ExcludedJobs, this.ExcludedJobs_Ref);
          Services.SetMultiReference<TC.Poco.JobBase.ReferenceObject, TC.JobBase>(ctx, this.ExcludedJobs_Ref, sellenorObject, TC.ToolServer.MemberSchema.ExcludedJobs);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Proxy)) {
      var Proxy_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Proxy];
      if ((Proxy_info != null)) {
        if ((this.Proxy != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.ProxyServer>(this, TC.ToolServer.MemberSchema.Proxy, this.Proxy, Proxy_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.ProxyServer, global::TC.ProxyServer>(ctx, this.Proxy, sellenorObject, TC.ToolServer.MemberSchema.Proxy, this.IsCreating(sellenorObject), Proxy_info);
        }
      }
      else {
        if ((this.Proxy_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.ProxyServer.ReferenceObject>(this, TC.ToolServer.MemberSchema.Proxy, this.Proxy_Ref);
          Services.SetSingleReference<TC.Poco.ProxyServer.ReferenceObject, global::TC.ProxyServer>(ctx, this.Proxy_Ref, sellenorObject, TC.ToolServer.MemberSchema.Proxy);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.UQCollector)) {
      var UQCollector_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.UQCollector];
      if ((UQCollector_info != null)) {
        if ((this.UQCollector != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase>(this, TC.ToolServer.MemberSchema.UQCollector, this.UQCollector, UQCollector_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.CollectorInfoBase, CollectorInfoUQ>(ctx, this.UQCollector, sellenorObject, TC.ToolServer.MemberSchema.UQCollector, this.IsCreating(sellenorObject), UQCollector_info);
        }
      }
      else {
        if ((this.UQCollector_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.UQCollector, this.UQCollector_Ref);
          Services.SetSingleReference<TC.Poco.CollectorInfoBase.ReferenceObject, CollectorInfoUQ>(ctx, this.UQCollector_Ref, sellenorObject, TC.ToolServer.MemberSchema.UQCollector);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.GlobalSummaryDomain)) {
      var GlobalSummaryDomain_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.GlobalSummaryDomain];
      if ((GlobalSummaryDomain_info != null)) {
        if ((this.GlobalSummaryDomain != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.GlobalSummary>(this, TC.ToolServer.MemberSchema.GlobalSummaryDomain, this.GlobalSummaryDomain, GlobalSummaryDomain_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.GlobalSummary, global::TC.GlobalSummary>(ctx, this.GlobalSummaryDomain, sellenorObject, TC.ToolServer.MemberSchema.GlobalSummaryDomain, this.IsCreating(sellenorObject), GlobalSummaryDomain_info);
        }
      }
      else {
        if ((this.GlobalSummaryDomain_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.GlobalSummary.ReferenceObject>(this, TC.ToolServer.MemberSchema.GlobalSummaryDomain, this.GlobalSummaryDomain_Ref);
          Services.SetSingleReference<TC.Poco.GlobalSummary.ReferenceObject, global::TC.GlobalSummary>(ctx, this.GlobalSummaryDomain_Ref, sellenorObject, TC.ToolServer.MemberSchema.GlobalSummaryDomain);
        }
      }
    }

    // The handling entry is looked up by the Access schema key; the fields used are
    // Access_AdmissionList and Access_AdmissionList_Ref.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.Access)) {
      var Access_AdmissionList_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.Access];
      if ((Access_AdmissionList_info != null)) {
        if ((this.Access_AdmissionList != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.AdmissionList>(this, TC.ToolServer.MemberSchema.Access, this.Access_AdmissionList, Access_AdmissionList_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.AdmissionList, global::TC.AdmissionList>(ctx, this.Access_AdmissionList, sellenorObject, TC.ToolServer.MemberSchema.Access, this.IsCreating(sellenorObject), Access_AdmissionList_info);
        }
      }
      else {
        if ((this.Access_AdmissionList_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.AdmissionList.ReferenceObject>(this, TC.ToolServer.MemberSchema.Access, this.Access_AdmissionList_Ref);
          Services.SetSingleReference<TC.Poco.AdmissionList.ReferenceObject, global::TC.AdmissionList>(ctx, this.Access_AdmissionList_Ref, sellenorObject, TC.ToolServer.MemberSchema.Access);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.AQCollector)) {
      var AQCollector_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.AQCollector];
      if ((AQCollector_info != null)) {
        if ((this.AQCollector != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase>(this, TC.ToolServer.MemberSchema.AQCollector, this.AQCollector, AQCollector_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.CollectorInfoBase, CollectorInfoAQ>(ctx, this.AQCollector, sellenorObject, TC.ToolServer.MemberSchema.AQCollector, this.IsCreating(sellenorObject), AQCollector_info);
        }
      }
      else {
        if ((this.AQCollector_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.AQCollector, this.AQCollector_Ref);
          Services.SetSingleReference<TC.Poco.CollectorInfoBase.ReferenceObject, CollectorInfoAQ>(ctx, this.AQCollector_Ref, sellenorObject, TC.ToolServer.MemberSchema.AQCollector);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.RQCollector)) {
      var RQCollector_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.RQCollector];
      if ((RQCollector_info != null)) {
        if ((this.RQCollector != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase>(this, TC.ToolServer.MemberSchema.RQCollector, this.RQCollector, RQCollector_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.CollectorInfoBase, CollectorInfoRQ>(ctx, this.RQCollector, sellenorObject, TC.ToolServer.MemberSchema.RQCollector, this.IsCreating(sellenorObject), RQCollector_info);
        }
      }
      else {
        if ((this.RQCollector_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.CollectorInfoBase.ReferenceObject>(this, TC.ToolServer.MemberSchema.RQCollector, this.RQCollector_Ref);
          Services.SetSingleReference<TC.Poco.CollectorInfoBase.ReferenceObject, CollectorInfoRQ>(ctx, this.RQCollector_Ref, sellenorObject, TC.ToolServer.MemberSchema.RQCollector);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SyncConfigDomain)) {
      var SyncConfigDomain_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.SyncConfigDomain];
      if ((SyncConfigDomain_info != null)) {
        if ((this.SyncConfigDomain != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.SyncConfig>(this, TC.ToolServer.MemberSchema.SyncConfigDomain, this.SyncConfigDomain, SyncConfigDomain_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.SyncConfig, global::TC.SyncConfig>(ctx, this.SyncConfigDomain, sellenorObject, TC.ToolServer.MemberSchema.SyncConfigDomain, this.IsCreating(sellenorObject), SyncConfigDomain_info);
        }
      }
      else {
        if ((this.SyncConfigDomain_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.SyncConfig.ReferenceObject>(this, TC.ToolServer.MemberSchema.SyncConfigDomain, this.SyncConfigDomain_Ref);
          Services.SetSingleReference<TC.Poco.SyncConfig.ReferenceObject, global::TC.SyncConfig>(ctx, this.SyncConfigDomain_Ref, sellenorObject, TC.ToolServer.MemberSchema.SyncConfigDomain);
        }
      }
    }

    // Multi-value calls for the EWS scan configuration lists, chosen by the same non-null or null
    // entry rule.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations)) {
      var ExcludedEWSScanConfigurations_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations];
      if ((ExcludedEWSScanConfigurations_info != null)) {
        if ((this.ExcludedEWSScanConfigurations != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.EWSScanConfiguration>(this, TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations, this.ExcludedEWSScanConfigurations, ExcludedEWSScanConfigurations_info.LogAsReference);
          Services.SetMultiObject<TC.Poco.EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, this.ExcludedEWSScanConfigurations, sellenorObject, TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations, this.IsCreating(sellenorObject), ExcludedEWSScanConfigurations_info);
        }
      }
      else {
        if ((this.ExcludedEWSScanConfigurations_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.EWSScanConfiguration.ReferenceObject>(this, TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations, this.ExcludedEWSScanConfigurations_Ref);
          Services.SetMultiReference<TC.Poco.EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(ctx, this.ExcludedEWSScanConfigurations_Ref, sellenorObject, TC.ToolServer.MemberSchema.ExcludedEWSScanConfigurations);
        }
      }
    }

    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.HealthChecking)) {
      var HealthChecking_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.HealthChecking];
      if ((HealthChecking_info != null)) {
        if ((this.HealthChecking != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.HealthCheck>(this, TC.ToolServer.MemberSchema.HealthChecking, this.HealthChecking, HealthChecking_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.HealthCheck, global::TC.HealthCheck>(ctx, this.HealthChecking, sellenorObject, TC.ToolServer.MemberSchema.HealthChecking, this.IsCreating(sellenorObject), HealthChecking_info);
        }
      }
      else {
        if ((this.HealthChecking_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.HealthCheck.ReferenceObject>(this, TC.ToolServer.MemberSchema.HealthChecking, this.HealthChecking_Ref);
          Services.SetSingleReference<TC.Poco.HealthCheck.ReferenceObject, global::TC.HealthCheck>(ctx, this.HealthChecking_Ref, sellenorObject, TC.ToolServer.MemberSchema.HealthChecking);
        }
      }
    }

    // Multi-value calls for DLPCollectConfigs, chosen the same way.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.DLPCollectConfigs)) {
      var DLPCollectConfigs_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.DLPCollectConfigs];
      if ((DLPCollectConfigs_info != null)) {
        if ((this.DLPCollectConfigs != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.DLPCollectConfig>(this, TC.ToolServer.MemberSchema.DLPCollectConfigs, this.DLPCollectConfigs, DLPCollectConfigs_info.LogAsReference);
          Services.SetMultiObject<TC.Poco.DLPCollectConfig, TC.DLPCollectConfig>(ctx, this.DLPCollectConfigs, sellenorObject, TC.ToolServer.MemberSchema.DLPCollectConfigs, this.IsCreating(sellenorObject), DLPCollectConfigs_info);
        }
      }
      else {
        if ((this.DLPCollectConfigs_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.DLPCollectConfig.ReferenceObject>(this, TC.ToolServer.MemberSchema.DLPCollectConfigs, this.DLPCollectConfigs_Ref);
          Services.SetMultiReference<TC.Poco.DLPCollectConfig.ReferenceObject, TC.DLPCollectConfig>(ctx, this.DLPCollectConfigs_Ref, sellenorObject, TC.ToolServer.MemberSchema.DLPCollectConfigs);
        }
      }
    }

    // SummaryInfo is the last member exported.
    if (ExportReferenceHandling.ContainsKey(TC.ToolServer.MemberSchema.SummaryInfo)) {
      var SummaryInfo_info = ExportReferenceHandling[TC.ToolServer.MemberSchema.SummaryInfo];
      if ((SummaryInfo_info != null)) {
        if ((this.SummaryInfo != null)) {
          Services.SetChangeLogObject<TC.Poco.ToolServer, TC.Poco.SummaryServerInfo>(this, TC.ToolServer.MemberSchema.SummaryInfo, this.SummaryInfo, SummaryInfo_info.LogAsReference);
          Services.SetSingleObject<TC.Poco.SummaryServerInfo, global::TC.SummaryServerInfo>(ctx, this.SummaryInfo, sellenorObject, TC.ToolServer.MemberSchema.SummaryInfo, this.IsCreating(sellenorObject), SummaryInfo_info);
        }
      }
      else {
        if ((this.SummaryInfo_Ref != null)) {
          Services.SetChangeLogReference<TC.Poco.ToolServer, TC.Poco.SummaryServerInfo.ReferenceObject>(this, TC.ToolServer.MemberSchema.SummaryInfo, this.SummaryInfo_Ref);
          Services.SetSingleReference<TC.Poco.SummaryServerInfo.ReferenceObject, global::TC.SummaryServerInfo>(ctx, this.SummaryInfo_Ref, sellenorObject, TC.ToolServer.MemberSchema.SummaryInfo);
        }
      }
    }
  }
    
    /// <summary>
    /// Nested reference form of ToolServer, built like the ReferenceObject types this class creates
    /// for its own _Ref fields. It declares no fields of its own, so its content is whatever the
    /// base ReferenceObject fills.
    /// </summary>
    public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject {
      
      /// <summary>
      /// Only checks the entity type and defers to the base fill; no ToolServer-specific data is
      /// added.
      /// </summary>
      protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e) {
        // Throws InvalidCastException for an entity that is not a TC.ToolServer, before the base
        // fill runs.
        TC.ToolServer entity = ((TC.ToolServer)(e));
        base.FillAutomatically(entity);
      }
    }
  }
}
