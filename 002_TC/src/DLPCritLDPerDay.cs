/*
 * Defines a per-day live-data criterion entity that adds one long CritType value to
 * DLPCritLiveData and registers it in a lazily built reflection schema. The static schema is
 * created on first use through GetRFLClassSchema or ClassSchema. Only a call with
 * ignoreInitialization false fills it in: it chains to the parent schema first and then stores the
 * CritType element in MemberSchema. CritType's setter needs that element for change tracking.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
  public class DLPCritLDPerDay : DLPCritLiveData
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_enuCritType;
    private static SellenorRFLSchema  _schema;
    /// <summary>
    /// Works in two stages. The bare schema object is made once, whatever the flag. The parent
    /// link, tags and elements are added only when the flag is false and Complete is still unset,
    /// so repeated calls do no further work.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dlpcritldpd", nameof (DLPCritLDPerDay), "urn:schemas:group-ag:content-classes:dlpcritldperday", nameof (DLPCritLDPerDay), typeof (DLPCritLDPerDay).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          // The parent is requested with false, so the whole base chain is built before this
          // schema adds its own element.
          _schema.Parent = DLPCritLiveData.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "dlpcritldpd";
          _schema.Tags["language"] = "lss";
          DLPCritLDPerDay.MemberSchema.CritType = _schema.AddSchemaElement(typeof (long), nameof (CritType), 0L);
          DLPCritLDPerDay.MemberSchema.CritType.Tags["gemini::enumtypename"] = "DLPCriteriaPerDay";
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
        // SetChanged must see the old value, so it runs before the field is overwritten.
        this.SetChanged(DLPCritLDPerDay.MemberSchema.CritType, this.m_enuCritType, value);
        this.m_enuCritType = value;
      }
    }
    public DLPCritLDPerDay()
    {
      this.m_enuCritType = 0L;
    }
    public DLPCritLDPerDay(DLPCritLDPerDay  other)
      : base((DLPCritLiveData) other)
    {
      this.m_enuCritType = other.m_enuCritType;
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return DLPCritLDPerDay.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      DLPCritLDPerDay.InitSchema(ignoreInitialization);
      return DLPCritLDPerDay._schema;
    }
    /// <summary>
    /// Reads the static field without building it, so it depends on an earlier ClassSchema or
    /// GetRFLClassSchema call.
    /// </summary>
    public override SellenorRFLSchema  Schema
    {
      get
      {
        return DLPCritLDPerDay._schema;
      }
    }
    public DLPCritLDPerDay  Clone()
    {
      return (DLPCritLDPerDay) this.CloneRFL();
    }
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new DLPCritLDPerDay(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new DLPCritLDPerDay();
    }
    public new class MemberSchema : DLPCritLiveData.MemberSchema
    {
      public static SellenorRFLSchemaElement  CritType { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
