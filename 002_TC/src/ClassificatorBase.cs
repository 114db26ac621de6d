/*
 * Defines the persisted base for classificator entities: six scalar members (labels, comment,
 * display name, two Int64 excerpt settings and a subject flag) plus two relations, to JobCoRE and
 * to SpamCCCoRE. The schema is built on first static access and chained to the SellenorDBEntityTC
 * schema, and ClassificatorBinary and ClassificatorLocation use it as their parent. Relation
 * members keep no local state: their getters query the other class by its Classificator element
 * and this ObjectID, and their setters and Add/Remove methods hand collections to
 * Contexts.MaintainInstances.
 */
namespace TC
{
  using System;
  using System.Diagnostics;
  using MelvoRa.Gemini;

  public class ClassificatorBase : SellenorDBEntityTC
  {
    #region Schema
    static SellenorRFLSchema _schema;

    public static SellenorRFLSchema ClassSchema
    {
      get { return GetRFLClassSchema(false); }
    }

    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
      InitSchema(ignoreInitialization);
      return _schema;
    }

    /// <summary>
    /// Returns the static field as it stands, without running InitSchema; the schema is filled only
    /// through ClassSchema or GetRFLClassSchema(false).
    /// </summary>
    public override SellenorRFLSchema Schema
    {
      get { return _schema; }
    }

    static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
      {
        _schema = SellenorRFLSchema.Create(CreateRFL, "clba", "ClassificatorBase", "urn:schemas:group-ag:content-classes:classificatorbase", "ClassificatorBase", typeof(ClassificatorBase).Namespace);
      }

      if (!ignoreInitialization && !_schema.Complete)
      {
        // Asking with false completes the parent schema first, so its inherited members exist
        // before this schema is marked complete.
        _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);

        _schema.Tags["classkey"] = "clba";

        MemberSchema.AllowedLabels = _schema.AddSchemaElement(typeof(System.String), "AllowedLabels", 0);
        MemberSchema.Comment = _schema.AddSchemaElement(typeof(System.String), "Comment", 0);
        MemberSchema.Comment.Tags["EditHint"] = "MULTILINE";
        MemberSchema.Comment.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(System.String), "DisplayName", 0);
        MemberSchema.DisplayName.Tags["LanguageHint"] = "EXPORT";
        MemberSchema.ExcerptMode = _schema.AddSchemaElement(typeof(System.Int64), "ExcerptMode", 0);
        // The value is stored as Int64 and only this tag names ExcerptModeCoRE; the property does
        // no range check, so any Int64 is accepted.
        MemberSchema.ExcerptMode.Tags["gemini::enumtypename"] = "ExcerptModeCoRE";
        MemberSchema.ExcerptType = _schema.AddSchemaElement(typeof(System.Int64), "ExcerptType", 0);
        MemberSchema.ExcerptType.Tags["gemini::enumtypename"] = "ExcerptTypeCoRE";
        MemberSchema.UseSubject = _schema.AddSchemaElement(typeof(System.Boolean), "UseSubject", 0);
        // The related schemas are fetched with true, which yields the schema object without
        // filling it, so this schema can reference JobCoRE and SpamCCCoRE before theirs are
        // complete. The reftype tags mark many jobs per classificator and one classificator per
        // job, through the Classificator element named here.
        MemberSchema.CoREJobs = _schema.AddPureRelationElement("CoREJobs", JobCoRE.GetRFLClassSchema(true), "Classificator", string.Empty);
        MemberSchema.CoREJobs.Tags["gemini::reftype"] = "multi";
        MemberSchema.CoREJobs.Tags["gemini::reversereftype"] = "single";
        MemberSchema.SpamCCCoRE = _schema.AddPureRelationElement("SpamCCCoRE", TC.SpamCCCoRE.GetRFLClassSchema(true), "Classificator", string.Empty);
        MemberSchema.SpamCCCoRE.Tags["gemini::reftype"] = "multi";
        MemberSchema.SpamCCCoRE.Tags["gemini::reversereftype"] = "single";

        _schema.Complete = true;
      }

    }
    #endregion
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String m_strAllowedLabels;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String m_wstrComment;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.String m_wstrDisplayName;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Int64 m_enuExcerptMode;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Int64 m_enuExcerptType;

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private System.Boolean m_blnUseSubject;

    /// <summary>
    /// Hides the base MemberSchema but inherits from it, so base elements stay reachable through
    /// this name; every property here is null until InitSchema has run with false.
    /// </summary>
    new public class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement AllowedLabels { get; internal set; }
      public static SellenorRFLSchemaElement Comment { get; internal set; }
      public static SellenorRFLSchemaElement DisplayName { get; internal set; }
      public static SellenorRFLSchemaElement ExcerptMode { get; internal set; }
      public static SellenorRFLSchemaElement ExcerptType { get; internal set; }
      public static SellenorRFLSchemaElement UseSubject { get; internal set; }
      public static SellenorRFLSchemaElement CoREJobs { get; internal set; }
      public static SellenorRFLSchemaElement SpamCCCoRE { get; internal set; }
    }

    public string AllowedLabels
    {
      get { return m_strAllowedLabels; }
      set
      {
        // The old value goes to SetChanged before the field is replaced; the same order holds in
        // every setter below.
        SetChanged(MemberSchema.AllowedLabels, m_strAllowedLabels, value);
        m_strAllowedLabels = value;
      }
    }
    public string Comment
    {
      get { return m_wstrComment; }
      set
      {
        SetChanged(MemberSchema.Comment, m_wstrComment, value);
        m_wstrComment = value;
      }
    }
    public string DisplayName
    {
      get { return m_wstrDisplayName; }
      set
      {
        SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
        m_wstrDisplayName = value;
      }
    }
    public Int64 ExcerptMode
    {
      get { return m_enuExcerptMode; }
      set
      {
        SetChanged(MemberSchema.ExcerptMode, m_enuExcerptMode, value);
        m_enuExcerptMode = value;
      }
    }
    public Int64 ExcerptType
    {
      get { return m_enuExcerptType; }
      set
      {
        SetChanged(MemberSchema.ExcerptType, m_enuExcerptType, value);
        m_enuExcerptType = value;
      }
    }
    public Boolean UseSubject
    {
      get { return m_blnUseSubject; }
      set
      {
        SetChanged(MemberSchema.UseSubject, m_blnUseSubject, value);
        m_blnUseSubject = value;
      }
    }

    /// <summary>
    /// Nothing is cached: each get runs a fresh query for JobCoRE instances whose Classificator
    /// equals this ObjectID, so changes made through the setter or the Add and Remove methods show
    /// up on the next read.
    /// </summary>
    public SellenorDBCollection<JobCoRE> CoREJobs
    {
      get { return Contexts.GetInstances<JobCoRE>(DBContext, JobCoRE.MemberSchema.Classificator, ObjectID); }
      // Set mode makes the given set the whole relation, unlike the Add and Remove methods
      // below.
      set { Contexts.MaintainInstances(DBContext, value, JobCoRE.GetRFLClassSchema(true), JobCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Set); }
    }

    public void CoREJobsAdd(SellenorDBCollection<JobCoRE> others)
    {
      // Mode Add links the given jobs to this classificator through their Classificator element,
      // keyed by this ObjectID.
      Contexts.MaintainInstances(DBContext, others, JobCoRE.GetRFLClassSchema(true), JobCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Add);
    }

    public void CoREJobsRemove(SellenorDBCollection<JobCoRE> others)
    {
      // Same call as CoREJobsAdd with mode Remove; only the collection and the mode differ between
      // the three maintenance paths.
      Contexts.MaintainInstances(DBContext, others, JobCoRE.GetRFLClassSchema(true), JobCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Remove);
    }


    public SellenorDBCollection<SpamCCCoRE> SpamCCCoRE
    {
      // Inside this class the simple name SpamCCCoRE in an expression refers to this property, so
      // the type's static members are reached as TC.SpamCCCoRE.
      get { return Contexts.GetInstances<SpamCCCoRE>(DBContext, TC.SpamCCCoRE.MemberSchema.Classificator, ObjectID); }
      // Set mode makes the given set the whole relation.
      set { Contexts.MaintainInstances(DBContext, value, TC.SpamCCCoRE.GetRFLClassSchema(true), TC.SpamCCCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Set); }
    }

    public void SpamCCCoREAdd(SellenorDBCollection<SpamCCCoRE> others)
    {
      Contexts.MaintainInstances(DBContext, others, TC.SpamCCCoRE.GetRFLClassSchema(true), TC.SpamCCCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Add);
    }

    public void SpamCCCoRERemove(SellenorDBCollection<SpamCCCoRE> others)
    {
      Contexts.MaintainInstances(DBContext, others, TC.SpamCCCoRE.GetRFLClassSchema(true), TC.SpamCCCoRE.MemberSchema.Classificator, ObjectID, Contexts.MaintenanceMode.Remove);
    }


    #region Constructors & clone
    /// <summary>
    /// Strings start empty rather than null, the Int64 members at 0 and UseSubject false; the
    /// relation members need no field because each read queries them.
    /// </summary>
    public ClassificatorBase()
    {
      m_strAllowedLabels = string.Empty;
      m_wstrComment = string.Empty;
      m_wstrDisplayName = string.Empty;
      m_enuExcerptMode = 0;
      m_enuExcerptType = 0;
      m_blnUseSubject = false;
    }

    /// <summary>
    /// Copies every scalar field after the base copy; the relation members have no field to copy,
    /// since each read queries by ObjectID.
    /// </summary>
    public ClassificatorBase(ClassificatorBase other)
          : base(other)
    {
      m_strAllowedLabels = other.m_strAllowedLabels;
      m_wstrComment = other.m_wstrComment;
      m_wstrDisplayName = other.m_wstrDisplayName;
      m_enuExcerptMode = other.m_enuExcerptMode;
      m_enuExcerptType = other.m_enuExcerptType;
      m_blnUseSubject = other.m_blnUseSubject;
    }

    /// <summary>
    /// CloneRFL is virtual, so for a ClassificatorBinary held as ClassificatorBase this returns a
    /// ClassificatorBinary copy, BinaryPath included, cast to the base type.
    /// </summary>
    public ClassificatorBase Clone()
    {
      return (ClassificatorBase)CloneRFL();
    }

    public override SellenorReflection CloneRFL()
    {
      return new ClassificatorBase(this);
    }

    /// <summary>
    /// Factory handed to SellenorRFLSchema.Create, so the schema can build empty instances of this
    /// class.
    /// </summary>
    static SellenorReflection CreateRFL()
    {
      return new ClassificatorBase();
    }
    #endregion
  }
}
