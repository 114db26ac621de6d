/*
 * Gives FPSlamaAtta a single link to a JobWDVirusSandbox, exposed as WDVirusSandboxJob. Unlike the
 * other FPSlamaAtta subtypes in this document, the job points back through its
 * SandboxAttachmentFilter member rather than AttachmentFilter. The schema is built lazily and
 * completed once, and the resulting relation element is kept in MemberSchema.WDVirusSandboxJob.
 * The property works through the job object only, so this class stores no fields of its own.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaWDSandbox : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_WDVirusSandboxJobElement = null;
      public  static SellenorRFLSchemaElement WDVirusSandboxJob { get { return m_WDVirusSandboxJobElement;}  internal set { m_WDVirusSandboxJobElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattawdsb", @"FPSlamaAttaWDSandbox",@"urn:schemas:group-ag:content-classes:fpslamaattawdsandbox",@"FPSlamaAttaWDSandbox",typeof(FPSlamaAttaWDSandbox).Namespace );

      // Passing true skips everything below and returns the schema object as created.
      if ( ignoreInitialization || _schema.Complete ) return;

      // This runs before the relation is added, so the parent's members are already in place when
      // this schema's own element is named.
      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattawdsb";
            
      // The reverse member is SandboxAttachmentFilter; the getter and setter below must use the
      // same member to match this element.
      MemberSchema.WDVirusSandboxJob = _schema.AddPureRelationElement( @"WDVirusSandboxJob", JobWDVirusSandbox.GetRFLClassSchema(true), "SandboxAttachmentFilter",  string.Empty );
      MemberSchema.WDVirusSandboxJob.Tags["gemini::generated"] = "true";
      MemberSchema.WDVirusSandboxJob.Tags["gemini::reftype"] = "single";
      MemberSchema.WDVirusSandboxJob.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// The getter finds the sandbox job whose SandboxAttachmentFilter holds this ObjectID. The
    /// setter clears that member on a different previous job, then sets it on the new value;
    /// assigning the current job changes nothing.
    /// </summary>
    public JobWDVirusSandbox WDVirusSandboxJob { get { return Contexts.GetInstanceFrom<JobWDVirusSandbox>(DBContext,JobWDVirusSandbox.MemberSchema.SandboxAttachmentFilter,ObjectID); } set { var oval = WDVirusSandboxJob; if ( oval != value && oval != null ) oval.SandboxAttachmentFilter = null; if ( value != null ) value.SandboxAttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaWDSandbox(): base() {}
    /// <summary>
    /// Has no fields of its own to copy; the link stays with the job.
    /// </summary>
    public FPSlamaAttaWDSandbox( FPSlamaAttaWDSandbox other) : base( other ) 
    {
          
          
    }
    #endregion

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
    public override SellenorRFLSchema Schema 
    {
      get { return _schema; }
    }
    /// <summary>
    /// Returns the result of CloneRFL cast to this type, so the copy goes through the copy
    /// constructor.
    /// </summary>
    public  new FPSlamaAttaWDSandbox Clone() { return (FPSlamaAttaWDSandbox)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaWDSandbox(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaWDSandbox(); }
  }
}
