/*
 * Defines an FPSlamaAtta subtype for the Gemini mapping whose only addition is a one-to-one link
 * to a JobSharePoint. The link is stored on the job's AttachmentFilter member, not in this object.
 * InitSchema builds the class schema lazily when ClassSchema or GetRFLClassSchema is called, and
 * leaves the relation element in the static MemberSchema.SPJob. The SPJob property then reads and
 * rewrites the link through the job object. CreateRFL is handed to the schema as its factory, and
 * cloning goes through the copy constructor.
 */
using MelvoRa.Gemini;

namespace TC
{
  public class     FPSlamaAttaSP : FPSlamaAtta
  {
    public new class MemberSchema : FPSlamaAtta.MemberSchema
    {
      private static  SellenorRFLSchemaElement m_SPJobElement = null;
      public  static SellenorRFLSchemaElement SPJob { get { return m_SPJobElement;}  internal set { m_SPJobElement = value;}} 
    }
    private static SellenorRFLSchema _schema = null;
    
    private static void InitSchema(bool ignoreInitialization)
    {
      if ( _schema==null )
        _schema = SellenorRFLSchema.Create(new  SellenorRFLSchema.GeminiFactory( CreateRFL), @"slfpattasp", @"FPSlamaAttaSP",@"urn:schemas:group-ag:content-classes:fpslamaattasp",@"FPSlamaAttaSP",typeof(FPSlamaAttaSP).Namespace );

      // With ignoreInitialization set, the schema object is returned unfilled. This method asks
      // for JobSharePoint's schema the same way. Once Complete is true, every later call stops
      // here.
      if ( ignoreInitialization || _schema.Complete ) return;

      _schema.Parent = FPSlamaAtta.GetRFLClassSchema(false);  //< Call 'GetRFLClassSchema' to ensure parent schema is valid! Avoids name clashes!
            
      _schema.Tags["classkey"] = @"slfpattasp";
      _schema.Tags["language"] = @"lss";
                     
      // No column is added on this side; the element names AttachmentFilter on the JobSharePoint
      // schema as the member that points back here.
      MemberSchema.SPJob = _schema.AddPureRelationElement( @"SPJob", JobSharePoint.GetRFLClassSchema(true), "AttachmentFilter",  string.Empty );
      MemberSchema.SPJob.Tags["gemini::generated"] = "true";
      MemberSchema.SPJob.Tags["gemini::reftype"] = "single";
      MemberSchema.SPJob.Tags["gemini::reversereftype"] = "single";
      
      _schema.Complete = true;
    }
    /// <summary>
    /// Worked case: if job A points here and job B is assigned, A.AttachmentFilter becomes null and
    /// B.AttachmentFilter becomes this. Assigning A again skips the clearing. Assigning null only
    /// clears A.
    /// </summary>
    public JobSharePoint SPJob { get { return Contexts.GetInstanceFrom<JobSharePoint>(DBContext,JobSharePoint.MemberSchema.AttachmentFilter,ObjectID); } set { var oval = SPJob; if ( oval != value && oval != null ) oval.AttachmentFilter = null; if ( value != null ) value.AttachmentFilter = this; } }

    


    #region Constructors
    public FPSlamaAttaSP(): base() {}
    public FPSlamaAttaSP( FPSlamaAttaSP other) : base( other ) 
    {
          
          
    }
    #endregion

    public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
    static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
    /// <summary>
    /// Returns the static field as it stands, so it depends on InitSchema having run earlier, for
    /// example through ClassSchema.
    /// </summary>
    public override SellenorRFLSchema Schema 
    {
      get { return _schema; }
    }
    /// <summary>
    /// Hides the base Clone only to give a typed result; the runtime type comes from the CloneRFL
    /// override.
    /// </summary>
    public  new FPSlamaAttaSP Clone() { return (FPSlamaAttaSP)CloneRFL(); }

    public override SellenorReflection CloneRFL( ) { return new FPSlamaAttaSP(this); }

    private static SellenorReflection CreateRFL() { return new FPSlamaAttaSP(); }
  }
}
