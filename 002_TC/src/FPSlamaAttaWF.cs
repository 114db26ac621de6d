/*
 * Extends FPSlamaAtta with a single link to a JobConnectWorkflow, exposed as ConnectWFJob and
 * stored on the job's AttachmentFilter. The schema is created lazily and filled once: its parent
 * is the completed FPSlamaAtta schema, it gets the classkey and language tags, and the relation
 * element is kept in MemberSchema.ConnectWFJob. CreateRFL is the factory the schema uses to make
 * blank instances. CloneRFL and Clone copy through the copy constructor.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaWF : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_ConnectWFJobElement = null;
      public  static SellenorRFLSchemaElement ConnectWFJob { get { return m_ConnectWFJobElement;}  internal set { m_ConnectWFJobElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattawf", @"FPSlamaAttaWF",@"urn:schemas:group-ag:content-classes:fpslamaattawf",@"FPSlamaAttaWF",typeof(FPSlamaAttaWF).Namespace );

      // Filling is skipped when only the bare schema object is wanted or when Complete shows it
      // was already done.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattawf";
      _schema.Tags["language"] = @"lss";
                     
      // The related schema is requested with ignoreInitialization true, so only its schema object
      // is needed here, not its finished member list.
      MemberSchema.ConnectWFJob = _schema.AddPureRelationElement( @"ConnectWFJob", JobConnectWorkflow.GetRFLClassSchema(true), "AttachmentFilter",  string.Empty );
      MemberSchema.ConnectWFJob.Tags["gemini::generated"] = "true";
      MemberSchema.ConnectWFJob.Tags["gemini::reftype"] = "single";
      MemberSchema.ConnectWFJob.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// The getter looks up the workflow job whose AttachmentFilter is this ObjectID. The setter
    /// unlinks a different previous job before linking the new value, so the old and new job never
    /// both point here.
    /// </summary>
    public JobConnectWorkflow ConnectWFJob { get { return Contexts.GetInstanceFrom<JobConnectWorkflow>(DBContext,JobConnectWorkflow.MemberSchema.AttachmentFilter,ObjectID); } set { var oval = ConnectWFJob; if ( oval != value && oval != null ) oval.AttachmentFilter = null; if ( value != null ) value.AttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaWF(): base() {}
    /// <summary>
    /// No own members to copy; the workflow link belongs to the job.
    /// </summary>
    public FPSlamaAttaWF( FPSlamaAttaWF other) : base( other ) 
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
    /// Hides the base Clone to return this type; the result comes from CloneRFL.
    /// </summary>
    public  new FPSlamaAttaWF Clone() { return (FPSlamaAttaWF)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaWF(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaWF(); }
  }
}
