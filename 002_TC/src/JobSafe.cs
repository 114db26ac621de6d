/*
 * Defines a persisted job type that adds queue threshold settings, an attachment flag and two
 * single-object links to the shared job base. A lazily built static schema describes each stored
 * member to the persistence layer and names the base job schema as its parent. Scalar settings
 * live in private fields, and linked objects are held only as numeric object IDs that the getters
 * resolve through the database context on every read. Every setter reports the old and new value
 * to SetChanged before overwriting the field, so the object can track its changes.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Xml.Serialization;
using MelvoRa.Gemini;
using static MelvoRa.Gemini.Contexts;

namespace TC {
  public class JobSafe : JobBase {
    #region Members
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnPreventProcessNoAtta;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngQueueErrorThr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_lngQueueWarningThr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseQueueErrorThr;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool m_blnUseQueueWarningThr;
    /// <summary>
    /// Stores only the linked object's ID, not the object; the constructor starts it at 0L and both
    /// the object accessor and the _RefID accessor write to it.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refAttachmentCondition;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private long m_refSafeDatabase;
    /// <summary>
    /// Shared by all instances and built once per process by InitSchema; until then it is null, so
    /// Schema returns null if no static schema call has run yet.
    /// </summary>
    private static SellenorRFLSchema _schema;

    #endregion // Members
    #region Init Metadata

    /// <summary>
    /// Works in two phases: the first call of either kind creates the schema shell with CreateRFL
    /// as its factory, and only a call with ignoreInitialization false adds the parent and
    /// elements. Related classes call GetRFLClassSchema(true), so they receive this schema object
    /// without starting element population. Example: a call with true creates the shell and leaves
    /// Complete false; a later call with false fills the elements and sets Complete, and any call
    /// after that does nothing more.
    /// </summary>
    private static void InitSchema(Boolean ignoreInitialization) {
      if (null == _schema) {
        _schema = SellenorRFLSchema.Create(CreateRFL, "josafe", "JobSafe", "urn:schemas:group-ag:content-classes:jobsafe", "JobSafe", typeof(TC.JobSafe).Namespace);
      }
      if (!ignoreInitialization && !_schema.Complete) {
        // Passing false forces the base job schema to be fully built before this one links to it
        // as parent.
        _schema.Parent = JobBase.GetRFLClassSchema(false);
        _schema.Tags["classkey"] = "josafe";
        MemberSchema.PreventProcessNoAtta = _schema.AddSchemaElement(typeof(Boolean), "PreventProcessNoAtta", 0L);
        MemberSchema.QueueErrorThr = _schema.AddSchemaElement(typeof(Int64), "QueueErrorThr", 0L);
        MemberSchema.QueueWarningThr = _schema.AddSchemaElement(typeof(Int64), "QueueWarningThr", 0L);
        MemberSchema.UseQueueErrorThr = _schema.AddSchemaElement(typeof(Boolean), "UseQueueErrorThr", 0L);
        MemberSchema.UseQueueWarningThr = _schema.AddSchemaElement(typeof(Boolean), "UseQueueWarningThr", 0L);
        // The target schema is fetched with true, so only its shell is required here; "JobSafe" is
        // the name of the reference on the opposite side.
        MemberSchema.AttachmentCondition = _schema.AddRelationSchemaElement(typeof(TC.FPSlamaAttaSafe), "AttachmentCondition_RefID", TC.FPSlamaAttaSafe.GetRFLClassSchema(true), "JobSafe");
            MemberSchema.AttachmentCondition.Tags["oppositereferencename"] = "JobSafe";
            MemberSchema.AttachmentCondition.Tags["LNDEmbedded"] = "true";
            MemberSchema.AttachmentCondition.Tags["gemini::containment"] = "true";
            MemberSchema.AttachmentCondition.Tags["gemini::reftype"] = "single";
            MemberSchema.AttachmentCondition.Tags["gemini::reversereftype"] = "single";
        MemberSchema.SafeDatabase = _schema.AddRelationSchemaElement(typeof(TC.LocationBase), "SafeDatabase_RefID", TC.LocationBase.GetRFLClassSchema(true), "SafeJob");
            MemberSchema.SafeDatabase.Tags["oppositereferencename"] = "SafeJob";
            MemberSchema.SafeDatabase.Tags["aggregate"] = "aggregate";
            MemberSchema.SafeDatabase.Tags["gemini::reftype"] = "single";
            MemberSchema.SafeDatabase.Tags["gemini::reversereftype"] = "single";
        // Set last, so if any step above throws, Complete stays false and the next full call runs
        // the element setup again.
        _schema.Complete = true;
      }  
    }

    /// <summary>
    /// Each handle is null until InitSchema has run with ignoreInitialization false; the setters
    /// pass these handles to SetChanged.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema {
      public static SellenorRFLSchemaElement PreventProcessNoAtta { get; internal set; }
      public static SellenorRFLSchemaElement QueueErrorThr { get; internal set; }
      public static SellenorRFLSchemaElement QueueWarningThr { get; internal set; }
      public static SellenorRFLSchemaElement UseQueueErrorThr { get; internal set; }
      public static SellenorRFLSchemaElement UseQueueWarningThr { get; internal set; }
      public static SellenorRFLSchemaElement AttachmentCondition { get; internal set; }
      public static SellenorRFLSchemaElement SafeDatabase { get; internal set; }
    }
    #endregion // Init Metadata

    #region Accessors
    public Boolean PreventProcessNoAtta {
      get {
        try {
          return m_blnPreventProcessNoAtta;
        } finally {
        }
      }
      set {
        // SetChanged receives the current field value as the old value, so it must run before the
        // assignment or old and new would be equal.
        SetChanged(MemberSchema.PreventProcessNoAtta, m_blnPreventProcessNoAtta, value);
        m_blnPreventProcessNoAtta = value;
     }
    }
    public Int64 QueueErrorThr {
      get {
        try {
          return m_lngQueueErrorThr;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.QueueErrorThr, m_lngQueueErrorThr, value);
        m_lngQueueErrorThr = value;
     }
    }
    public Int64 QueueWarningThr {
      get {
        try {
          return m_lngQueueWarningThr;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.QueueWarningThr, m_lngQueueWarningThr, value);
        m_lngQueueWarningThr = value;
     }
    }
    public Boolean UseQueueErrorThr {
      get {
        try {
          return m_blnUseQueueErrorThr;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.UseQueueErrorThr, m_blnUseQueueErrorThr, value);
        m_blnUseQueueErrorThr = value;
     }
    }
    public Boolean UseQueueWarningThr {
      get {
        try {
          return m_blnUseQueueWarningThr;
        } finally {
        }
      }
      set {
        SetChanged(MemberSchema.UseQueueWarningThr, m_blnUseQueueWarningThr, value);
        m_blnUseQueueWarningThr = value;
     }
    }
    public TC.FPSlamaAttaSafe AttachmentCondition {
      get {
        try {
          // Resolves the stored ID through DBContext on each read, so a changed ID takes effect at
          // the next get.
          return GetInstance<TC.FPSlamaAttaSafe>(DBContext, m_refAttachmentCondition);
        } finally {
        }
      }
      set {
        // The object is reduced to its ID, and change tracking and storage see only that number.
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, lngObjID);
        m_refAttachmentCondition = lngObjID;
     }
    }
    public TC.LocationBase SafeDatabase {
      get {
        try {
          return GetInstance<TC.LocationBase>(DBContext, m_refSafeDatabase);
        } finally {
        }
      }
      set {
        long lngObjID = GetObjectID(value);
        SetChanged(MemberSchema.SafeDatabase, m_refSafeDatabase, lngObjID);
        m_refSafeDatabase = lngObjID;
     }
    }
    public Int64 AttachmentCondition_RefID {
      get {
         return m_refAttachmentCondition;
      }
      set {
        // Records the change under the same schema element as the AttachmentCondition object
        // setter, so both accessors count as one member.
        SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, value);
        m_refAttachmentCondition = value;
      }
    }
    public Int64 SafeDatabase_RefID {
      get {
         return m_refSafeDatabase;
      }
      set {
        // Same element as SafeDatabase, writing the same field the object setter writes.
        SetChanged(MemberSchema.SafeDatabase, m_refSafeDatabase, value);
        m_refSafeDatabase = value;
      }
    }

    #endregion // Accessors

    #region Construction
    /// <summary>
    /// The two Use flags are first cleared with everything else and then set to true, so a new job
    /// starts with both thresholds enabled and both threshold values at 0.
    /// </summary>
    public JobSafe() {
      m_blnPreventProcessNoAtta = false;
      m_lngQueueErrorThr = 0L;
      m_lngQueueWarningThr = 0L;
      m_blnUseQueueErrorThr = false;
      m_blnUseQueueWarningThr = false;
      m_refAttachmentCondition = 0L;
      m_refSafeDatabase = 0L;
      // Set defaults
      m_blnUseQueueErrorThr = true;
      m_blnUseQueueWarningThr = true;
    }

    /// <summary>
    /// Copies only the five scalar settings; the two relation ID fields keep their zero default, so
    /// a clone starts with no attachment condition or database linked.
    /// </summary>
    public JobSafe(JobSafe other) : base(other) {
      m_blnPreventProcessNoAtta = other.m_blnPreventProcessNoAtta;
      m_lngQueueErrorThr = other.m_lngQueueErrorThr;
      m_lngQueueWarningThr = other.m_lngQueueWarningThr;
      m_blnUseQueueErrorThr = other.m_blnUseQueueErrorThr;
      m_blnUseQueueWarningThr = other.m_blnUseQueueWarningThr;
    }

    public static new SellenorRFLSchema ClassSchema {
      get {
        return GetRFLClassSchema(false);
      }
    }

    /// <summary>
    /// Running InitSchema first ensures callers get a complete schema when they pass false.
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

    public new JobSafe Clone() {
      // Goes through the virtual CloneRFL, so the copy is built by the copy constructor above.
      return (JobSafe)CloneRFL();
    }
    public override SellenorReflection CloneRFL() {
      return new JobSafe(this);
    }

    private static SellenorReflection CreateRFL() {
      // Handed to SellenorRFLSchema.Create as the factory that creates blank instances through the
      // parameterless constructor.
      return new JobSafe();
    }
    #endregion // Construction
  }
}
