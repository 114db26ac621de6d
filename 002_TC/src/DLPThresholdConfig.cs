/*
 * Defines a threshold configuration entity holding an Active flag and long error and warning
 * thresholds, plus three reverse links to the criterion entities that reference it. The reverse
 * links have no backing field. Each getter asks Contexts for the DLPCritBaseline or
 * DLPCritLiveData whose threshold member holds this object's ObjectID, and each setter works by
 * changing that member on the criterion side. Two links target the same DLPCritBaseline class
 * through its AbsoluteThreshold and RelativeThreshold members, so one config can serve as either
 * kind of threshold. The schema is built lazily, like the other entity classes.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
  public class DLPThresholdConfig : SellenorDBEntityTC
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool  m_blnActive;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_lngErrorThreshold;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_lngWarningThreshold;
    private static SellenorRFLSchema  _schema;
    /// <summary>
    /// Only the three value members get schema elements backed by fields. The pure relation
    /// elements carry the opposite member name and an empty final argument, and are tagged as
    /// generated.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dlpthrcfg", nameof (DLPThresholdConfig), "urn:schemas:group-ag:content-classes:dlpthresholdconfig", nameof (DLPThresholdConfig), typeof (DLPThresholdConfig).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "dlpthrcfg";
          _schema.Tags["language"] = "lss";
          DLPThresholdConfig.MemberSchema.Active = _schema.AddSchemaElement(typeof (bool), nameof (Active), 0L);
          DLPThresholdConfig.MemberSchema.ErrorThreshold = _schema.AddSchemaElement(typeof (long), nameof (ErrorThreshold), 0L);
          DLPThresholdConfig.MemberSchema.WarningThreshold = _schema.AddSchemaElement(typeof (long), nameof (WarningThreshold), 0L);
          // Target schemas are fetched with true, so only their bare objects are made.
          // DLPCritLiveData likewise asks for this schema with true, which keeps the two setups
          // from calling each other in a loop.
          DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs = _schema.AddPureRelationElement("DLPCritBaselineAbs", DLPCritBaseline.GetRFLClassSchema(true), "AbsoluteThreshold", string.Empty);
          DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs.Tags["gemini::generated"] = "true";
          DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs.Tags["gemini::reftype"] = "single";
          DLPThresholdConfig.MemberSchema.DLPCritBaselineAbs.Tags["gemini::reversereftype"] = "single";
          DLPThresholdConfig.MemberSchema.DLPCritBaselineRel = _schema.AddPureRelationElement("DLPCritBaselineRel", DLPCritBaseline.GetRFLClassSchema(true), "RelativeThreshold", string.Empty);
          DLPThresholdConfig.MemberSchema.DLPCritBaselineRel.Tags["gemini::generated"] = "true";
          DLPThresholdConfig.MemberSchema.DLPCritBaselineRel.Tags["gemini::reftype"] = "single";
          DLPThresholdConfig.MemberSchema.DLPCritBaselineRel.Tags["gemini::reversereftype"] = "single";
          // Both this element and DLPCritBaselineAbs name AbsoluteThreshold as the opposite
          // member, but on different classes, so they remain separate links.
          DLPThresholdConfig.MemberSchema.DLPCritLiveData = _schema.AddPureRelationElement("DLPCritLiveData", TC.DLPCritLiveData.GetRFLClassSchema(true), "AbsoluteThreshold", string.Empty);
          DLPThresholdConfig.MemberSchema.DLPCritLiveData.Tags["gemini::generated"] = "true";
          DLPThresholdConfig.MemberSchema.DLPCritLiveData.Tags["gemini::reftype"] = "single";
          DLPThresholdConfig.MemberSchema.DLPCritLiveData.Tags["gemini::reversereftype"] = "single";
          _schema.Complete = true;
        }
      }
    }
    public bool  Active
    {
      get
      {
        return this.m_blnActive;
      }
      set
      {
        // SetChanged is given the previous value while the field still holds it.
        this.SetChanged(DLPThresholdConfig.MemberSchema.Active, this.m_blnActive, value);
        this.m_blnActive = value;
      }
    }
    public long  ErrorThreshold
    {
      get
      {
        return this.m_lngErrorThreshold;
      }
      set
      {
        this.SetChanged(DLPThresholdConfig.MemberSchema.ErrorThreshold, this.m_lngErrorThreshold, value);
        this.m_lngErrorThreshold = value;
      }
    }
    public long  WarningThreshold
    {
      get
      {
        return this.m_lngWarningThreshold;
      }
      set
      {
        this.SetChanged(DLPThresholdConfig.MemberSchema.WarningThreshold, this.m_lngWarningThreshold, value);
        this.m_lngWarningThreshold = value;
      }
    }
    public DLPCritBaseline DLPCritBaselineAbs
    {
      get
      {
        // Searches by the criterion's AbsoluteThreshold element for a reference equal to
        // this.ObjectID, so the result comes from the context, not from a field on this object.
        return (DLPCritBaseline)Contexts.GetInstanceFrom<DLPCritBaseline>(this.DBContext, TC.DLPCritBaseline.MemberSchema.AbsoluteThreshold, this.ObjectID);
      }
      set
      {
        // Example: if config X is linked to baseline A and B is assigned, A.AbsoluteThreshold
        // becomes null and B.AbsoluteThreshold becomes X. Assigning null only detaches A, and
        // assigning A again skips the clearing step.
        DLPCritBaseline gemCurrent = this.DLPCritBaselineAbs;
        // The object casts make these reference comparisons, so any overloaded equality on the
        // entity types is not used.
        if ((object) gemCurrent != null && (object) gemCurrent != (object) value)
          gemCurrent.AbsoluteThreshold = (DLPThresholdConfig) null;
        if ((object) value != null)
          value.AbsoluteThreshold = this;
      }
    }
    public DLPCritBaseline DLPCritBaselineRel
    {
      get
      {
        return (DLPCritBaseline)Contexts.GetInstanceFrom<DLPCritBaseline>(this.DBContext, TC.DLPCritBaseline.MemberSchema.RelativeThreshold, this.ObjectID);
      }
      set
      {
        // Same pattern as DLPCritBaselineAbs, acting on RelativeThreshold instead.
        DLPCritBaseline gemCurrent = this.DLPCritBaselineRel;
        if ((object) gemCurrent != null && (object) gemCurrent != (object) value)
          gemCurrent.RelativeThreshold = (DLPThresholdConfig) null;
        if ((object) value != null)
          value.RelativeThreshold = this;
      }
    }
    public DLPCritLiveData DLPCritLiveData
    {
      get
      {
        return (DLPCritLiveData)Contexts.GetInstanceFrom<DLPCritLiveData>(this.DBContext, TC.DLPCritLiveData.MemberSchema.AbsoluteThreshold, this.ObjectID);
      }
      set
      {
        // Clearing the old criterion before linking the new one keeps two criteria from both
        // referencing this config through the single-to-single relation.
        DLPCritLiveData gemCurrent = this.DLPCritLiveData;
        if ((object) gemCurrent != null && (object) gemCurrent != (object) value)
          gemCurrent.AbsoluteThreshold = (DLPThresholdConfig) null;
        if ((object) value != null)
          value.AbsoluteThreshold = this;
      }
    }
    public DLPThresholdConfig()
    {
      this.m_blnActive = false;
      this.m_lngErrorThreshold = 0L;
      this.m_lngWarningThreshold = 0L;
    }
    /// <summary>
    /// Copies the three stored values; the reverse links need no copying because they are looked up
    /// from other entities.
    /// </summary>
    public DLPThresholdConfig(DLPThresholdConfig  other)
      : base((SellenorDBEntityTC) other)
    {
      this.m_blnActive = other.m_blnActive;
      this.m_lngErrorThreshold = other.m_lngErrorThreshold;
      this.m_lngWarningThreshold = other.m_lngWarningThreshold;
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return DLPThresholdConfig.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      DLPThresholdConfig.InitSchema(ignoreInitialization);
      return DLPThresholdConfig._schema;
    }
    /// <summary>
    /// Returns the static field without running InitSchema.
    /// </summary>
    public override SellenorRFLSchema  Schema
    {
      get
      {
        return DLPThresholdConfig._schema;
      }
    }
    public DLPThresholdConfig  Clone()
    {
      return (DLPThresholdConfig) this.CloneRFL();
    }
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new DLPThresholdConfig(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new DLPThresholdConfig();
    }
    public new class MemberSchema : SellenorDBEntityTC.MemberSchema
    {
      public static SellenorRFLSchemaElement  Active { get; internal set; }
      public static SellenorRFLSchemaElement  ErrorThreshold { get; internal set; }
      public static SellenorRFLSchemaElement  WarningThreshold { get; internal set; }
      public static SellenorRFLSchemaElement  DLPCritBaselineAbs { get; internal set; }
      public static SellenorRFLSchemaElement  DLPCritBaselineRel { get; internal set; }
      public static SellenorRFLSchemaElement  DLPCritLiveData { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
