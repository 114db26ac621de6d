/*
 * Defines a per-day attachment criterion entity: a DLPCritLiveData with a long CritType value and
 * a single reference to a FingerPrintCategory, stored as a numeric object id. Its schema is built
 * lazily as in the other criterion classes. It registers CritType and a Category relation whose
 * opposite collection on the category side is named DLPLDPerDayAttaCrits and tagged as multi.
 * Reading Category resolves the stored id through the entity's DBContext, while both Category
 * setters record the change against the same MemberSchema.Category element.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
  public class DLPCritLDPerDayAtta : DLPCritLiveData
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuCritType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_refCategory;
    private static SellenorRFLSchema  _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dlpcritldpda", nameof (DLPCritLDPerDayAtta), "urn:schemas:group-ag:content-classes:dlpcritldperdayatta", nameof (DLPCritLDPerDayAtta), typeof (DLPCritLDPerDayAtta).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          _schema.Parent = DLPCritLiveData.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "dlpcritldpda";
          _schema.Tags["language"] = "lss";
          DLPCritLDPerDayAtta.MemberSchema.CritType = _schema.AddSchemaElement(typeof (long), nameof (CritType), 0L);
          DLPCritLDPerDayAtta.MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaPerDayAtta";
          // The category schema is requested with true, so only its bare object is made here,
          // which avoids starting that class's own schema setup from inside this one.
          DLPCritLDPerDayAtta.MemberSchema.Category = _schema.AddRelationSchemaElement(typeof (FingerPrintCategory), "Category_RefID", FingerPrintCategory.GetRFLClassSchema(true), "DLPLDPerDayAttaCrits");
          DLPCritLDPerDayAtta.MemberSchema.Category.Tags["oppositereferencename"] = "DLPLDPerDayAttaCrits";
          DLPCritLDPerDayAtta.MemberSchema.Category.Tags["LNDEmbedded"] = "true";
          DLPCritLDPerDayAtta.MemberSchema.Category.Tags["gemini::reftype"] = "single";
          DLPCritLDPerDayAtta.MemberSchema.Category.Tags["gemini::reversereftype"] = "multi";
          _schema.Complete = true;
        }
      }
    }
    public long  CritType
    {
      get
      {
        return this.m_enuCritType;
      }
      set
      {
        this.SetChanged(DLPCritLDPerDayAtta.MemberSchema.CritType, this.m_enuCritType, value);
        this.m_enuCritType = value;
      }
    }
    public FingerPrintCategory  Category
    {
      get
      {
        return Contexts.GetInstance<FingerPrintCategory>(this.DBContext, this.m_refCategory);
      }
      set
      {
        // The entity is reduced to its object id and only the id is kept; the object itself is
        // fetched again on every get.
        long  id = Contexts.GetObjectID((SellenorDBEntity) value);
        this.SetChanged(DLPCritLDPerDayAtta.MemberSchema.Category, this.m_refCategory, id);
        this.m_refCategory = id;
      }
    }
    public long  Category_RefID
    {
      get
      {
        return this.m_refCategory;
      }
      set
      {
        // Sets the raw id without loading the entity, and shares the change-tracking element with
        // Category, so either path marks the same member as changed.
        this.SetChanged(DLPCritLDPerDayAtta.MemberSchema.Category, this.m_refCategory, value);
        this.m_refCategory = value;
      }
    }
    public DLPCritLDPerDayAtta()
    {
      this.m_enuCritType = 0L;
      this.m_refCategory = 0L;
    }
    public DLPCritLDPerDayAtta(DLPCritLDPerDayAtta  other)
      : base((DLPCritLiveData) other)
    {
      this.m_enuCritType = other.m_enuCritType;
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return DLPCritLDPerDayAtta.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      DLPCritLDPerDayAtta.InitSchema(ignoreInitialization);
      return DLPCritLDPerDayAtta._schema;
    }
    /// <summary>
    /// Returns the static field as is, without triggering InitSchema.
    /// </summary>
    public override SellenorRFLSchema  Schema
    {
      get
      {
        return DLPCritLDPerDayAtta._schema;
      }
    }
    public DLPCritLDPerDayAtta  Clone()
    {
      return (DLPCritLDPerDayAtta) this.CloneRFL();
    }
    /// <summary>
    /// Clone calls this override, so the copy constructor decides which values a clone carries.
    /// </summary>
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new DLPCritLDPerDayAtta(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new DLPCritLDPerDayAtta();
    }
    public new class MemberSchema : DLPCritLiveData.MemberSchema
    {
      public static SellenorRFLSchemaElement  CritType { get; internal set; }
      public static SellenorRFLSchemaElement  Category { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
