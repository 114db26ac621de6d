/*
 * Defines an AI classifier entity that extends EPAi with an owned reference to a NamedPrompt,
 * stored as an object id. It also has a reverse collection of JobDlpAi entities whose Classifier
 * member points at it. The collection has no backing field: reads query Contexts by the Classifier
 * element and this ObjectID. Writes go through Contexts.MaintainInstances, which changes the jobs'
 * side of the link. Its schema is built lazily with EPAi's schema as parent.
 */
using MelvoRa.Gemini;
using System.Collections.Generic;
using System.Diagnostics;
namespace TC
{
  public class EPAiClassifier : EPAi
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private long  m_refDefaultPrompt;
    private static SellenorRFLSchema  _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
      if (_schema == null)
        _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "epaiclassifier", nameof (EPAiClassifier), "urn:schemas:group-ag:content-classes:epaiclassifier", nameof (EPAiClassifier), typeof (EPAiClassifier).Namespace);
      if (!ignoreInitialization)
      {
        if (!_schema.Complete)
        {
          _schema.Parent = EPAi.GetRFLClassSchema(false);
          _schema.Tags["classkey"] = "epaiclassifier";
          // The prompt relation is tagged as containment with single references both ways, and
          // names AiClassifier as the member on the prompt side.
          EPAiClassifier.MemberSchema.DefaultPrompt = _schema.AddRelationSchemaElement(typeof (NamedPrompt), "DefaultPrompt_RefID", NamedPrompt.GetRFLClassSchema(true), "AiClassifier");
          EPAiClassifier.MemberSchema.DefaultPrompt.Tags["gemini::containment"] = "true";
          EPAiClassifier.MemberSchema.DefaultPrompt.Tags["gemini::reftype"] = "single";
          EPAiClassifier.MemberSchema.DefaultPrompt.Tags["gemini::reversereftype"] = "single";
          // A pure relation element: nothing is stored in this entity. The opposite member
          // Classifier on JobDlpAi holds the link, which is tagged multi here and single on the
          // job side.
          EPAiClassifier.MemberSchema.JobDlpAi = _schema.AddPureRelationElement("JobDlpAi", TC.JobDlpAi.GetRFLClassSchema(true), "Classifier", string.Empty);
          EPAiClassifier.MemberSchema.JobDlpAi.Tags["gemini::generated"] = "true";
          EPAiClassifier.MemberSchema.JobDlpAi.Tags["gemini::reftype"] = "multi";
          EPAiClassifier.MemberSchema.JobDlpAi.Tags["gemini::reversereftype"] = "single";
          _schema.Complete = true;
        }
      }
    }
    public NamedPrompt  DefaultPrompt
    {
      get
      {
        return Contexts.GetInstance<NamedPrompt>(this.DBContext, this.m_refDefaultPrompt);
      }
      set
      {
        // The prompt is kept only as its object id, so reading DefaultPrompt looks the entity up
        // through DBContext each time.
        long  id = Contexts.GetObjectID((SellenorDBEntity) value);
        this.SetChanged(EPAiClassifier.MemberSchema.DefaultPrompt, this.m_refDefaultPrompt, id);
        this.m_refDefaultPrompt = id;
      }
    }
    public long  DefaultPrompt_RefID
    {
      get
      {
        return this.m_refDefaultPrompt;
      }
      set
      {
        // Same schema element as DefaultPrompt, so setting the raw id and setting the entity are
        // tracked as one member change.
        this.SetChanged(EPAiClassifier.MemberSchema.DefaultPrompt, this.m_refDefaultPrompt, value);
        this.m_refDefaultPrompt = value;
      }
    }
    public SellenorDBCollection<JobDlpAi>  JobDlpAi
    {
      get
      {
        // Each read runs the lookup afresh against the JobDlpAi schema's Classifier element.
        return Contexts.GetInstances<JobDlpAi>(this.DBContext, (SellenorRFLSchemaElement) TC.JobDlpAi.MemberSchema.Classifier, this.ObjectID);
      }
      set
      {
        // Assigning goes through Set mode. JobDlpAiAdd and JobDlpAiRemove below use the Add and
        // Remove modes.
        Contexts.MaintainInstances<JobDlpAi>(this.DBContext, value, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Classifier, this.ObjectID, Contexts.MaintenanceMode.Set);
      }
    }
    public void  JobDlpAiAdd(SellenorDBCollection<JobDlpAi> others)
    {
      // The type is written as TC.JobDlpAi because, inside this class, the bare name JobDlpAi
      // finds the collection property, whose type is not JobDlpAi.
      Contexts.MaintainInstances<JobDlpAi>(this.DBContext, others, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Classifier, this.ObjectID, Contexts.MaintenanceMode.Add);
    }
    public void  JobDlpAiRemove(SellenorDBCollection<JobDlpAi> others)
    {
      Contexts.MaintainInstances<JobDlpAi>(this.DBContext, others, TC.JobDlpAi.GetRFLClassSchema(true), TC.JobDlpAi.MemberSchema.Classifier, this.ObjectID, Contexts.MaintenanceMode.Remove);
    }
    public EPAiClassifier()
    {
      this.m_refDefaultPrompt = 0L;
    }
    public EPAiClassifier(EPAiClassifier  other)
      : base((EPAi) other)
    {
    }
    public static SellenorRFLSchema  ClassSchema
    {
      get
      {
        return EPAiClassifier.GetRFLClassSchema(false);
      }
    }
    public static new SellenorRFLSchema  GetRFLClassSchema(bool  ignoreInitialization)
    {
      EPAiClassifier.InitSchema(ignoreInitialization);
      return EPAiClassifier._schema;
    }
    public override SellenorRFLSchema  Schema
    {
      get
      {
        return EPAiClassifier._schema;
      }
    }
    public EPAiClassifier  Clone()
    {
      return (EPAiClassifier) this.CloneRFL();
    }
    /// <summary>
    /// Clone casts the result of this override back to EPAiClassifier, which holds because it
    /// always constructs that type.
    /// </summary>
    public override SellenorReflection  CloneRFL()
    {
      return (SellenorReflection) new EPAiClassifier(this);
    }
    private static SellenorReflection  CreateRFL()
    {
      return (SellenorReflection) new EPAiClassifier();
    }
    public new class MemberSchema : EPAi.MemberSchema
    {
      public static SellenorRFLSchemaElement  DefaultPrompt { get; internal set; }
      public static SellenorRFLSchemaElement  JobDlpAi { get; internal set; }
      public MemberSchema()
      {
      }
    }
  }
}
