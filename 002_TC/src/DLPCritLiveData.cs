/*
 * Defines the live-data criterion base entity, extending DLPCritBase with a single owned reference
 * to a DLPThresholdConfig kept as a numeric object id. The lazily built schema registers that
 * reference as AbsoluteThreshold, tagged as containment with single references in both directions.
 * It names DLPCritLiveData as the member on the config side. DLPThresholdConfig declares the
 * matching reverse member, and the two schemas refer to each other.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
  public class DLPCritLiveData : DLPCritBase
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_refAbsoluteThreshold;
    private static SellenorRFLSchema  _schema;
    /// <summary>
    /// With the flag false, Parent is set through DLPCritBase.GetRFLClassSchema(false) first, so
    /// the base chain is complete before this schema's own element is added.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "dlpcritld", nameof (DLPCritLiveData), "urn:schemas:group-ag:content-classes:dlpcritlivedata", nameof (DLPCritLiveData), typeof (DLPCritLiveData).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          _schema.Parent = DLPCritBase.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "dlpcritld";
          _schema.Tags["language"] = "lss";
          // The config schema is taken with true because DLPThresholdConfig in turn asks for this
          // schema with true. If both sides passed false, building one would start building the
          // other before Complete is set, and the two would keep re-entering each other.
          DLPCritLiveData.MemberSchema.AbsoluteThreshold = _schema.AddRelationSchemaElement(typeof (DLPThresholdConfig), "AbsoluteThreshold_RefID", DLPThresholdConfig.GetRFLClassSchema(true), "DLPCritLiveData");
          DLPCritLiveData.MemberSchema.AbsoluteThreshold.Tags["oppositereferencename"] = "DLPCritLiveData";
          DLPCritLiveData.MemberSchema.AbsoluteThreshold.Tags["LNDEmbedded"] = "true";
          DLPCritLiveData.MemberSchema.AbsoluteThreshold.Tags["gemini::containment"] = "true";
          DLPCritLiveData.MemberSchema.AbsoluteThreshold.Tags["gemini::reftype"] = "single";
          DLPCritLiveData.MemberSchema.AbsoluteThreshold.Tags["gemini::reversereftype"] = "single";
          _schema.Complete = true;
        }
      }
    }
    public DLPThresholdConfig  AbsoluteThreshold
    {
      get
      {
        return Contexts.GetInstance<DLPThresholdConfig>(this.DBContext, this.m_refAbsoluteThreshold);
      }
      set
      {
        // Only the id of the assigned config is stored; the getter resolves it through DBContext
        // on each read.
        long  id = Contexts.GetObjectID((SellenorDBEntity) value);
        this.SetChanged(DLPCritLiveData.MemberSchema.AbsoluteThreshold, this.m_refAbsoluteThreshold, id);
        this.m_refAbsoluteThreshold = id;
      }
    }
    public long  AbsoluteThreshold_RefID
    {
      get
      {
        return this.m_refAbsoluteThreshold;
      }
      set
      {
        // Uses the same schema element as AbsoluteThreshold, so setting the id directly and
        // setting the entity are tracked as one member.
        this.SetChanged(DLPCritLiveData.MemberSchema.AbsoluteThreshold, this.m_refAbsoluteThreshold, value);
        this.m_refAbsoluteThreshold = value;
      }
    }
    public DLPCritLiveData()
    {
      this.m_refAbsoluteThreshold = 0L;
    }
    public DLPCritLiveData(DLPCritLiveData  other)
      : base((DLPCritBase) other)
    {
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return DLPCritLiveData.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      DLPCritLiveData.InitSchema(ignoreInitialization);
      return DLPCritLiveData._schema;
    }
    public override SellenorRFLSchema  Schema
    {
      get
      {
        // Reads the static field without running InitSchema, so the class schema must have been
        // built earlier.
        return DLPCritLiveData._schema;
      }
    }
    public DLPCritLiveData  Clone()
    {
      return (DLPCritLiveData) this.CloneRFL();
    }
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new DLPCritLiveData(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new DLPCritLiveData();
    }
    public new class MemberSchema : DLPCritBase.MemberSchema
    {
      public static SellenorRFLSchemaElement  AbsoluteThreshold { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
