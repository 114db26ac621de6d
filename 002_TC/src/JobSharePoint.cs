/*
 * Defines a persisted job type that holds upload settings, three enumerated options stored as
 * longs, links to success and failure action sequences, an attachment filter, an endpoint and a
 * collection of key-value entries. A lazily built static schema describes each member, names the
 * base job schema as parent and tags the class as deprecated. Scalar settings live in private
 * fields, and single links are kept as object IDs that the getters resolve through the database
 * context on every read. The key-value collection has no field here; it is found by querying
 * entries whose SPJob reference holds this object's ID. Every setter reports the old and new value
 * to SetChanged before overwriting the field.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Collections.Generic;
using System.Xml.Serialization;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.Contexts;

namespace TC {
  /// <summary>
  /// The Obsolete attribute makes the compiler warn at every use of this type; the schema carries
  /// the same message as its "deprecated" tag.
  /// </summary>
  [System.Obsolete("Version 24.3, not longer supported")]
  public class JobSharePoint : JobBase {
    #region Members
    /// <summary>
    /// Enum values are stored as plain longs; the schema tags give the enum type name for each one.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuAddUrlToBody;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrCheckinComment;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuCheckinType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnCreateNewFolders;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrFolderPathOnServer;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuJobSuccessCriterion;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private string m_wstrListNameOnServer;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_enuOnFileExists;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnRemoveAttachments;
    /// <summary>
    /// The four _ref fields hold only object IDs, starting at 0L, and both the object accessor and
    /// the matching _RefID accessor write to the same field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refASSPFailure;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refASSPSuccess;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refAttachmentFilter;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refEP;
    /// <summary>
    /// Shared by all instances and built once by InitSchema; null until a static schema call has
    /// run, and Schema returns it as is.
    /// </summary>
    private static SellenorRFLSchema _schema;

    #endregion // Members
    #region Init Metadata

    /// <summary>
    /// Works in two phases: the first call of either kind creates the schema shell with CreateRFL
    /// as factory, and only a call with ignoreInitialization false adds the parent, tags and
    /// elements. Related classes call GetRFLClassSchema(true), so they get this schema object
    /// without starting element population. Example: a call with true leaves Complete false; the
    /// next call with false fills everything and sets Complete, after which calls do nothing more.
    /// </summary>
    private static void InitSchema(Boolean ignoreInitialization) {
      if (null == _schema) {
        _schema = SellenorRFLSchema.Create(CreateRFL, "joshapt", "JobSharePoint", "urn:schemas:group-ag:content-classes:jobsharepoint", "JobSharePoint", typeof(TC.JobSharePoint).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete) {
        // Passing false forces the base job schema to be fully built before it is linked as
        // parent.
        _schema.Parent = JobBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "joshapt";
        _schema.Tags["language"] = "lss";
        _schema.Tags["deprecated"] = "Version 24.3, not longer supported";
        MemberSchema.AddUrlToBody = _schema.AddSchemaElement(typeof(Int64), "AddUrlToBody", 0L);
          // Records that this long holds values of the named enum type; no range check is done in
          // this class.
          MemberSchema.AddUrlToBody.Tags["gemini::enumtypename"] = "AppendType";
        MemberSchema.CheckinComment = _schema.AddSchemaElement(typeof(String), "CheckinComment", 0L);
        MemberSchema.CheckinType = _schema.AddSchemaElement(typeof(Int64), "CheckinType", 0L);
          MemberSchema.CheckinType.Tags["gemini::enumtypename"] = "SPCheckinType";
        MemberSchema.CreateNewFolders = _schema.AddSchemaElement(typeof(Boolean), "CreateNewFolders", 0L);
        MemberSchema.FolderPathOnServer = _schema.AddSchemaElement(typeof(String), "FolderPathOnServer", 0L);
        MemberSchema.JobSuccessCriterion = _schema.AddSchemaElement(typeof(Int64), "JobSuccessCriterion", 0L);
          MemberSchema.JobSuccessCriterion.Tags["gemini::enumtypename"] = "SPPredicate";
        MemberSchema.ListNameOnServer = _schema.AddSchemaElement(typeof(String), "ListNameOnServer", 0L);
        MemberSchema.OnFileExists = _schema.AddSchemaElement(typeof(Int64), "OnFileExists", 0L);
          MemberSchema.OnFileExists.Tags["gemini::enumtypename"] = "SPFileExistsAction";
        MemberSchema.RemoveAttachments = _schema.AddSchemaElement(typeof(Boolean), "RemoveAttachments", 0L);
        // The success and failure sequences carry the same XOR tag value, which puts them in one
        // tagged group; each names its own opposite reference.
        MemberSchema.ASSPFailure = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASSPFailure_RefID", TC.ActionSequence.GetRFLClassSchema(true), "JobSharepointFailure");
            MemberSchema.ASSPFailure.Tags["LNDEmbedded"] = "true";
            MemberSchema.ASSPFailure.Tags["aggregate"] = "aggregate";
            MemberSchema.ASSPFailure.Tags["XOR"] = "ActionSequence_group1";
            MemberSchema.ASSPFailure.Tags["oppositereferencename"] = "JobSharepointFailure";
            MemberSchema.ASSPFailure.Tags["poco"] = "custom_impl";
            MemberSchema.ASSPFailure.Tags["gemini::containment"] = "true";
            MemberSchema.ASSPFailure.Tags["gemini::reftype"] = "single";
            MemberSchema.ASSPFailure.Tags["gemini::reversereftype"] = "single";
        MemberSchema.ASSPSuccess = _schema.AddRelationSchemaElement(typeof(TC.ActionSequence), "ASSPSuccess_RefID", TC.ActionSequence.GetRFLClassSchema(true), "JobSharepointSuccess");
            MemberSchema.ASSPSuccess.Tags["aggregate"] = "aggregate";
            MemberSchema.ASSPSuccess.Tags["XOR"] = "ActionSequence_group1";
            MemberSchema.ASSPSuccess.Tags["oppositereferencename"] = "JobSharepointSuccess";
            MemberSchema.ASSPSuccess.Tags["LNDEmbedded"] = "true";
            MemberSchema.ASSPSuccess.Tags["poco"] = "custom_impl";
            MemberSchema.ASSPSuccess.Tags["gemini::containment"] = "true";
            MemberSchema.ASSPSuccess.Tags["gemini::reftype"] = "single";
            MemberSchema.ASSPSuccess.Tags["gemini::reversereftype"] = "single";
        // The attachment filter is tagged as contained and single on both sides, with "SPJob" as
        // the opposite reference.
        MemberSchema.AttachmentFilter = _schema.AddRelationSchemaElement(typeof(TC.FPSlamaAttaSP), "AttachmentFilter_RefID", TC.FPSlamaAttaSP.GetRFLClassSchema(true), "SPJob");
            MemberSchema.AttachmentFilter.Tags["oppositereferencename"] = "SPJob";
            MemberSchema.AttachmentFilter.Tags["LNDEmbedded"] = "true";
            MemberSchema.AttachmentFilter.Tags["gemini::containment"] = "true";
            MemberSchema.AttachmentFilter.Tags["gemini::reftype"] = "single";
            MemberSchema.AttachmentFilter.Tags["gemini::reversereftype"] = "single";
        // Single on this side but multi on the reverse side, so one endpoint's "Jobs" reference
        // can list many of these jobs.
        MemberSchema.EP = _schema.AddRelationSchemaElement(typeof(TC.EPSharePoint), "EP_RefID", TC.EPSharePoint.GetRFLClassSchema(true), "Jobs");
            MemberSchema.EP.Tags["gemini::reftype"] = "single";
            MemberSchema.EP.Tags["gemini::reversereftype"] = "multi";
        // A pure relation has no ID column here; it is tagged multi on this side and single on the
        // reverse, matching KeyValueSP's SPJob reference.
        MemberSchema.KeyValueMap = _schema.AddPureRelationElement("KeyValueMap", TC.KeyValueSP.GetRFLClassSchema(true), "SPJob", "");
            MemberSchema.KeyValueMap.Tags["oppositereferencename"] = "SPJob";
            MemberSchema.KeyValueMap.Tags["LNDEmbedded"] = "true";
            MemberSchema.KeyValueMap.Tags["gemini::containment"] = "true";
            MemberSchema.KeyValueMap.Tags["gemini::reftype"] = "multi";
            MemberSchema.KeyValueMap.Tags["gemini::reversereftype"] = "single";
        // Set last, so if a step above throws, Complete stays false and the next full call runs
        // the setup again.
        _schema.Complete = true;
      }  
    }

    /// <summary>
    /// Handles stay null until InitSchema has run with ignoreInitialization false; setters pass
    /// them to SetChanged.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema {
      public static SellenorRFLSchemaElement AddUrlToBody { get; internal set; }
      public static SellenorRFLSchemaElement CheckinComment { get; internal set; }
      public static SellenorRFLSchemaElement CheckinType { get; internal set; }
      public static SellenorRFLSchemaElement CreateNewFolders { get; internal set; }
      public static SellenorRFLSchemaElement FolderPathOnServer { get; internal set; }
      public static SellenorRFLSchemaElement JobSuccessCriterion { get; internal set; }
      public static SellenorRFLSchemaElement ListNameOnServer { get; internal set; }
      public static SellenorRFLSchemaElement OnFileExists { get; internal set; }
      public static SellenorRFLSchemaElement RemoveAttachments { get; internal set; }
      public static SellenorRFLSchemaElement ASSPFailure { get; internal set; }
      public static SellenorRFLSchemaElement ASSPSuccess { get; internal set; }
      public static SellenorRFLSchemaElement AttachmentFilter { get; internal set; }
      public static SellenorRFLSchemaElement EP { get; internal set; }
      public static SellenorRFLSchemaElement KeyValueMap { get; internal set; }
    }
    #endregion // Init Metadata

    #region Accessors
    public long AddUrlToBody {
      get {
        try {
          return m_enuAddUrlToBody;
        } finally {
        }
      }
      set {
        // SetChanged receives the current field as the old value, so it has to run before the
        // assignment.
        SetChanged(MemberSchema.AddUrlToBody, m_enuAddUrlToBody, value);
        m_enuAddUrlToBody = value;
     }
    }
    public string CheckinComment {
      get {
        try {
          return m_wstrCheckinComment;
        } finally {
        }
      }
      set {
        // Strings go through the same old-then-new change reporting; the constructor makes them
        // empty rather than null.
        SetChanged(MemberSchema.CheckinComment, m_wstrCheckinComment, value);
        m_wstrCheckinComment = value;
     }
    }
    public long CheckinType {
      get {
        try {
          return m_enuCheckinType;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.CheckinType, m_enuCheckinType, value);
        m_enuCheckinType = value;
     }
    }
    public bool CreateNewFolders {
      get {
        try {
          return m_blnCreateNewFolders;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.CreateNewFolders, m_blnCreateNewFolders, value);
        m_blnCreateNewFolders = value;
     }
    }
    public string FolderPathOnServer {
      get {
        try {
          return m_wstrFolderPathOnServer;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.FolderPathOnServer, m_wstrFolderPathOnServer, value);
        m_wstrFolderPathOnServer = value;
     }
    }
    public long JobSuccessCriterion {
      get {
        try {
          return m_enuJobSuccessCriterion;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.JobSuccessCriterion, m_enuJobSuccessCriterion, value);
        m_enuJobSuccessCriterion = value;
     }
    }
    public string ListNameOnServer {
      get {
        try {
          return m_wstrListNameOnServer;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.ListNameOnServer, m_wstrListNameOnServer, value);
        m_wstrListNameOnServer = value;
     }
    }
    public long OnFileExists {
      get {
        try {
          return m_enuOnFileExists;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.OnFileExists, m_enuOnFileExists, value);
        m_enuOnFileExists = value;
     }
    }
    public bool RemoveAttachments {
      get {
        try {
          return m_blnRemoveAttachments;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.RemoveAttachments, m_blnRemoveAttachments, value);
        m_blnRemoveAttachments = value;
     }
    }
    public TC.ActionSequence ASSPFailure {
      get {
        try {
          // Resolves the stored ID through DBContext on each read, so the result follows any later
          // change to m_refASSPFailure.
          return GetInstance<TC.ActionSequence>(DBContext, m_refASSPFailure);
        } finally {
        }
      }
      set {
        // The sequence is reduced to its ID before change tracking, so only the number is compared
        // and stored.
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.ASSPFailure, m_refASSPFailure, lngObjID);
        m_refASSPFailure = lngObjID;
     }
    }
    public TC.ActionSequence ASSPSuccess {
      get {
        try {
          return GetInstance<TC.ActionSequence>(DBContext, m_refASSPSuccess);
        } finally {
        }
      }
      set {
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.ASSPSuccess, m_refASSPSuccess, lngObjID);
        m_refASSPSuccess = lngObjID;
     }
    }
    public TC.FPSlamaAttaSP AttachmentFilter {
      get {
        try {
          return GetInstance<TC.FPSlamaAttaSP>(DBContext, m_refAttachmentFilter);
        } finally {
        }
      }
      set {
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, lngObjID);
        m_refAttachmentFilter = lngObjID;
     }
    }
    public TC.EPSharePoint EP {
      get {
        try {
          // Resolves the endpoint from its stored ID on each read, like the other single links.
          return GetInstance<TC.EPSharePoint>(DBContext, m_refEP);
        } finally {
        }
      }
      set {
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.EP, m_refEP, lngObjID);
        m_refEP = lngObjID;
     }
    }
    public Int64 ASSPFailure_RefID {
      get {
         return m_refASSPFailure;
      }
      set {
        // Records the change under the same element as ASSPFailure, so setting the ID directly
        // counts as the same member change.
        SetChanged(MemberSchema.ASSPFailure, m_refASSPFailure, value);
        m_refASSPFailure = value;
      }
    }
    public Int64 ASSPSuccess_RefID {
      get {
         return m_refASSPSuccess;
      }
      set {
        SetChanged(MemberSchema.ASSPSuccess, m_refASSPSuccess, value);
        m_refASSPSuccess = value;
      }
    }
    public Int64 AttachmentFilter_RefID {
      get {
         return m_refAttachmentFilter;
      }
      set {
        SetChanged(MemberSchema.AttachmentFilter, m_refAttachmentFilter, value);
        m_refAttachmentFilter = value;
      }
    }
    public Int64 EP_RefID {
      get {
         return m_refEP;
      }
      set {
        // Writes the same field as the EP object setter and reports under the same schema element.
        SetChanged(MemberSchema.EP, m_refEP, value);
        m_refEP = value;
      }
    }
    public SellenorDBCollection<TC.KeyValueSP> KeyValueMap {
      get {
        // Builds the collection by asking DBContext for KeyValueSP objects whose SPJob reference
        // equals this job's ObjectID; nothing is cached in this object.
        return GetInstances<TC.KeyValueSP>(DBContext, TC.KeyValueSP.MemberSchema.SPJob, ObjectID);
      }
      set {
        // Set mode applies the whole given collection to this job's SPJob relation, while the Add
        // and Remove methods below apply only the given entries.
        MaintainInstances<TC.KeyValueSP>(DBContext, value, KeyValueSP.GetRFLClassSchema(true), TC.KeyValueSP.MemberSchema.SPJob, ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    public void KeyValueMapAdd(SellenorDBCollection<TC.KeyValueSP> others) {
      // Add mode uses the same relation and owner ID as the setter, applying only the entries
      // passed in.
      MaintainInstances<TC.KeyValueSP>(DBContext, others, KeyValueSP.GetRFLClassSchema(true), TC.KeyValueSP.MemberSchema.SPJob, ObjectID, Contexts.MaintenanceMode.Add);
    }
    public void KeyValueMapRemove(SellenorDBCollection<TC.KeyValueSP> others) {
      // Remove mode mirrors KeyValueMapAdd on the same SPJob relation.
      MaintainInstances<TC.KeyValueSP>(DBContext, others, KeyValueSP.GetRFLClassSchema(true), TC.KeyValueSP.MemberSchema.SPJob, ObjectID, Contexts.MaintenanceMode.Remove);
    }
    #endregion // Accessors

    #region Construction
    /// <summary>
    /// Gives every field an explicit start: zero for enums and links, false for flags and empty
    /// strings for text.
    /// </summary>
    public JobSharePoint() {
      m_enuAddUrlToBody = 0L;
      m_wstrCheckinComment = "";
      m_enuCheckinType = 0L;
      m_blnCreateNewFolders = false;
      m_wstrFolderPathOnServer = "";
      m_enuJobSuccessCriterion = 0L;
      m_wstrListNameOnServer = "";
      m_enuOnFileExists = 0L;
      m_blnRemoveAttachments = false;
      m_refASSPFailure = 0L;
      m_refASSPSuccess = 0L;
      m_refAttachmentFilter = 0L;
      m_refEP = 0L;
    }

    /// <summary>
    /// Copies only the nine scalar settings; the four link IDs keep their zero default, and the
    /// key-value entries stay attached to the source's ObjectID.
    /// </summary>
    public JobSharePoint(JobSharePoint other) : base(other) {
      m_enuAddUrlToBody = other.m_enuAddUrlToBody;
      m_wstrCheckinComment = other.m_wstrCheckinComment;
      m_enuCheckinType = other.m_enuCheckinType;
      m_blnCreateNewFolders = other.m_blnCreateNewFolders;
      m_wstrFolderPathOnServer = other.m_wstrFolderPathOnServer;
      m_enuJobSuccessCriterion = other.m_enuJobSuccessCriterion;
      m_wstrListNameOnServer = other.m_wstrListNameOnServer;
      m_enuOnFileExists = other.m_enuOnFileExists;
      m_blnRemoveAttachments = other.m_blnRemoveAttachments;
    }

    public static new SellenorRFLSchema ClassSchema {
      get {
        return GetRFLClassSchema(false);
      }
    }

    /// <summary>
    /// Runs InitSchema first, so a call with false returns a complete schema.
    /// </summary>
    public static new SellenorRFLSchema GetRFLClassSchema(Boolean ignoreInitialization) {
      InitSchema(ignoreInitialization);
      return _schema;
    }
    public override SellenorRFLSchema Schema {
      get {
        return _schema;
      }
    }

    public new JobSharePoint Clone() {
      // Goes through the virtual CloneRFL, so the copy comes from the copy constructor.
      return (JobSharePoint)CloneRFL();
    }
    public override SellenorReflection CloneRFL() {
      return new JobSharePoint(this);
    }

    private static SellenorReflection CreateRFL() {
      // Passed to SellenorRFLSchema.Create as the factory for blank instances built through the
      // parameterless constructor.
      return new JobSharePoint();
    }
    #endregion // Construction
  }
}
