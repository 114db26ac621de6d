/*
 * Defines an external-program entity that adds a single string ApiKey member to ExternalProgram.
 * Its schema is created lazily. When built fully, it links to ExternalProgram's schema as parent
 * and registers ApiKey as a string element; unlike the criterion classes, it sets no language tag.
 */
using MelvoRa.Gemini;
using System.Diagnostics;
namespace TC
{
  public class EPAi : ExternalProgram
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private string  m_wstrApiKey;
    private static SellenorRFLSchema  _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epai", nameof (EPAi), "urn:schemas:group-ag:content-classes:epai", nameof (EPAi), typeof (EPAi).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          _schema.Parent = ExternalProgram.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "epai";
          EPAi.MemberSchema.ApiKey = _schema.AddSchemaElement(typeof (string), nameof (ApiKey), 0L);
          _schema.Complete = true;
        }
      }
    }
    public string  ApiKey
    {
      get
      {
        return this.m_wstrApiKey;
      }
      set
      {
        // The old value is passed to SetChanged before the field is replaced.
        this.SetChanged(EPAi.MemberSchema.ApiKey, this.m_wstrApiKey, value);
        this.m_wstrApiKey = value;
      }
    }
    public EPAi()
    {
      // New instances start with an empty string rather than null.
      this.m_wstrApiKey = "";
    }
    public EPAi(EPAi  other)
      : base((ExternalProgram) other)
    {
      this.m_wstrApiKey = other.m_wstrApiKey;
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return EPAi.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      EPAi.InitSchema(ignoreInitialization);
      return EPAi._schema;
    }
    /// <summary>
    /// Reads the static field directly; no schema setup happens here.
    /// </summary>
    public override SellenorRFLSchema  Schema
    {
      get
      {
        return EPAi._schema;
      }
    }
    public EPAi  Clone()
    {
      return (EPAi) this.CloneRFL();
    }
    /// <summary>
    /// Clone relies on this override, and subclasses such as EPAiClassifier override it again to
    /// return their own type.
    /// </summary>
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new EPAi(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new EPAi();
    }
    public new class MemberSchema : ExternalProgram.MemberSchema
    {
      public static SellenorRFLSchemaElement  ApiKey { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
