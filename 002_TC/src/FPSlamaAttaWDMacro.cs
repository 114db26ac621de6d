/*
 * Adds to FPSlamaAtta a single link to a JobWDCleanMacro, whose AttachmentFilter member points
 * back at this object. The static schema is created on first use and filled in at most once,
 * guarded by its Complete flag. The relation element is published through
 * MemberSchema.JobCleanMacro so the JobCleanMacro property and other code can refer to it. Unlike
 * some sibling classes, no language tag is set here. CreateRFL lets the schema build blank
 * instances.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaWDMacro : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_JobCleanMacroElement = null;
      public  static SellenorRFLSchemaElement JobCleanMacro { get { return m_JobCleanMacroElement;}  internal set { m_JobCleanMacroElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattawdmac", @"FPSlamaAttaWDMacro",@"urn:schemas:group-ag:content-classes:fpslamaattawdmacro",@"FPSlamaAttaWDMacro",typeof(FPSlamaAttaWDMacro).Namespace );

      // ignoreInitialization returns a bare, unfilled schema object so related classes can refer
      // to it while building their own schemas.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattawdmac";
            
      // A pure relation adds no storage to this class; it names the AttachmentFilter member of
      // JobWDCleanMacro that carries the reference.
      MemberSchema.JobCleanMacro = _schema.AddPureRelationElement( @"JobCleanMacro", JobWDCleanMacro.GetRFLClassSchema(true), "AttachmentFilter",  string.Empty );
      MemberSchema.JobCleanMacro.Tags["gemini::generated"] = "true";
      MemberSchema.JobCleanMacro.Tags["gemini::reftype"] = "single";
      MemberSchema.JobCleanMacro.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// The getter looks up the macro job by this ObjectID through its AttachmentFilter. The setter
    /// detaches the previous job only when it differs from the new value, then attaches the new
    /// one; null just detaches.
    /// </summary>
    public JobWDCleanMacro JobCleanMacro { get { return Contexts.GetInstanceFrom<JobWDCleanMacro>(DBContext,JobWDCleanMacro.MemberSchema.AttachmentFilter,ObjectID); } set { var oval = JobCleanMacro; if ( oval != value && oval != null ) oval.AttachmentFilter = null; if ( value != null ) value.AttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaWDMacro(): base() {}
    /// <summary>
    /// Nothing extra to copy: the only member of this class lives on the job side.
    /// </summary>
    public FPSlamaAttaWDMacro( FPSlamaAttaWDMacro other) : base( other ) 
    {
          
          
    }
    #endregion

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
    public override SellenorRFLSchema Schema 
    {
      get { return _schema; }
    }
    public  new FPSlamaAttaWDMacro Clone() { return (FPSlamaAttaWDMacro)CloneRFL(); }

    /// <summary>
    /// Virtual copy hook used by Clone, so a copy made through a base reference keeps this runtime
    /// type.
    /// </summary>
    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaWDMacro(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaWDMacro(); }
  }
}
